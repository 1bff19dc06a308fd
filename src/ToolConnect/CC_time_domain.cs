using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ToolConnect
{
    /// <summary>
    /// Cross-correlation in the time domain: for every set, the cross-correlation function of
    /// every pair of active electrodes, lags -L..L, goes into r files in a correlation folder, and
    /// add_on_function.Connectivity_Matrix writes the CC connectivity and delay matrices beside it.
    /// </summary>
    public class CC_time_domain : Correlation_window
    {
        public CC_time_domain()
        {
            this.Text = "CC Time Domain";
            tag = "CCTD";
        }

        protected override void compute_set(string address, int N)
        {
            LibraryRalmetec.add_on_function aux = new LibraryRalmetec.add_on_function();
            int[] nonsilent;
            double[][] train = aux.read_binned_trains(address, N, freq, bintime, min_rate, out id_el, out nonsilent);
            int[] idy = nonsilent.Select(i => id_el[i]).ToArray();
            string name = Path.GetFileName(address);
            string crosscorrfolder = correlation_folder(address, 0, freq, bintime, window);
            int pairs = 0;
            aux.write_correlation_files(crosscorrfolder, name, idy, (ap, bp) =>
            {
                progress(++pairs, idy.Length * (idy.Length + 1) / 2);
                return cross_correlation(train[nonsilent[ap]], train[nonsilent[bp]], lags);
            });
            aux.Connectivity_Matrix(idy, crosscorrfolder, name, idy.Length, L, N, "CC", nonsilent, max_range, bintime);
        }

        //C_ab(t) = sum_k a(k) b(k+t) / sqrt(Na Nb), t = -L..L: a peak at a positive lag means that b
        //fires after a
        private static double[] cross_correlation(double[] a, double[] b, int L)
        {
            double[] c = new double[2 * L + 1];
            double norm = Math.Sqrt(a.Sum() * b.Sum());
            for (int k = 0; k < a.Length; k++)
                if (a[k] != 0)
                    for (int t = Math.Max(-L, -k); t <= L && k + t < b.Length; t++)
                        c[t + L] += a[k] * b[k + t];
            return c.Select(v => v / norm).ToArray();
        }
    }
}
