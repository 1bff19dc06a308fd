using System;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Windows.Forms;
using MathNet.Numerics.IntegralTransforms;
using MathNet.Numerics.LinearAlgebra;

namespace ToolConnect
{
    /// <summary>
    /// Cross- and partial correlation through the frequency domain: for every set, the
    /// cross-spectral matrix of the active binned trains averaged over segments of Nfft bins; its
    /// inverse gives the partial spectra. Both go back to the time domain, lags -L..L, into r files
    /// in two correlation folders, and add_on_function.Connectivity_Matrix writes the CC and PC
    /// matrices beside them.
    /// </summary>
    public class CC_PC_frequency_Domain : Correlation_window
    {
        public CC_PC_frequency_Domain()
        {
            this.Text = "CC/PC Frequency Domain";
            tag = "CCPCFD";
        }

        protected override void compute_set(string address, int N)
        {
            LibraryRalmetec.add_on_function aux = new LibraryRalmetec.add_on_function();
            int[] nonsilent;
            double[][] train = aux.read_binned_trains(address, N, freq, bintime, min_rate, out id_el, out nonsilent);
            int[] idy = nonsilent.Select(i => id_el[i]).ToArray();
            int nchNS = idy.Length;
            int Nfft = 1;
            while (Nfft < 2 * (2 * lags + 1)) Nfft *= 2;

            //cross-spectral matrix S(f) = mean over segments of conj(X_a(f)) X_b(f), mean removed
            int length_bin = train[0].Length;
            int segments = (length_bin + Nfft - 1) / Nfft;
            Matrix<Complex>[] S = new Matrix<Complex>[Nfft];
            for (int f = 0; f < Nfft; f++) S[f] = Matrix<Complex>.Build.Dense(nchNS, nchNS);
            double[][] x = nonsilent.Select(i => { double m = train[i].Average(); return train[i].Select(v => v - m).ToArray(); }).ToArray();
            for (int s = 0; s < segments; s++)
            {
                Complex[][] X = new Complex[nchNS][];
                for (int a = 0; a < nchNS; a++)
                {
                    X[a] = aux.Compute_on_Npoints(new ArraySegment<double>(x[a], s * Nfft, Math.Min(Nfft, length_bin - s * Nfft)).ToArray(), Nfft).Select(v => new Complex(v, 0)).ToArray();
                    Fourier.Forward(X[a], FourierOptions.Matlab);
                }
                for (int f = 0; f < Nfft; f++)
                    for (int a = 0; a < nchNS; a++)
                        for (int b = 0; b < nchNS; b++)
                            S[f][a, b] += Complex.Conjugate(X[a][f]) * X[b][f] / segments;
                progress(s + 1, segments + Nfft);
            }

            //partial spectra -G_ab / sqrt(G_aa G_bb), G = S^-1; with fewer segments than electrodes
            //S(f) has rank below its size and only the pseudo-inverse exists
            Matrix<Complex>[] P = new Matrix<Complex>[Nfft];
            for (int f = 0; f < Nfft; f++)
            {
                Matrix<Complex> G = segments < nchNS ? aux.PinvPast(S[f]) : aux.Inverse(S[f]);
                P[f] = Matrix<Complex>.Build.Dense(nchNS, nchNS, (a, b) => a == b ? Complex.One : -G[a, b] / Complex.Sqrt(G[a, a] * G[b, b]));
                progress(segments + f + 1, segments + Nfft);
            }

            string name = Path.GetFileName(address);
            string cc_folder = correlation_folder(address, 1, freq, bintime, window);
            string pc_folder = correlation_folder(address, 2, freq, bintime, window);
            Func<Matrix<Complex>[], int, int, double[]> to_lags = (M, a, b) =>
            {
                Complex[] c = M.Select(m => m[a, b]).ToArray();
                Fourier.Inverse(c, FourierOptions.Matlab);
                return Enumerable.Range(-lags, 2 * lags + 1).Select(t => c[(t + Nfft) % Nfft].Real).ToArray();
            };
            double[] zero = Enumerable.Range(0, nchNS).Select(a => to_lags(S, a, a)[lags]).ToArray();
            aux.write_correlation_files(cc_folder, name, idy, (a, b) => to_lags(S, a, b).Select(v => v / Math.Sqrt(zero[a] * zero[b])).ToArray());
            aux.write_correlation_files(pc_folder, name, idy, (a, b) => to_lags(P, a, b));
            aux.Connectivity_Matrix(idy, cc_folder, name, nchNS, L, N, "CC", nonsilent, max_range, bintime);
            aux.Connectivity_Matrix(idy, pc_folder, name, nchNS, L, N, "PC", nonsilent, max_range, bintime);
        }
    }
}
