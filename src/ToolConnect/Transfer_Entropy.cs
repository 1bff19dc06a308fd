/*
 * Computes transfer entropy between every ordered pair of active electrodes in each set.
 * compute_set reads the binned trains and turns them into 0/1 values. For each delay it builds
 * shifted copies of every train, feeds each pair to transfer_entropy, keeps the largest value per
 * pair, and finally writes the N x N matrix. transfer_entropy estimates the joint and marginal
 * probabilities by counting with add_on_function and sums the entropy terms.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ToolConnect
{
    /// <summary>
    /// Delayed transfer entropy between the binary binned trains of every pair of active
    /// electrodes, the largest over delays 1..D, written per set to TE.txt as JE writes JE.txt:
    /// row = source, column = target.
    /// </summary>
    public class Transfer_Entropy : Compute_window
    {
        private TextBox textBox2;
        private TextBox textBox3;
        private TextBox textBox1;
        private TextBox textBox4;
        private double min_rate;
        private int max_delay;

        public Transfer_Entropy()
        {
            this.Text = "Transfer Entropy";
            tag = "TE";
            textBox2 = add_input("Frequency Sampling (Hz)", "10000");
            textBox3 = add_input("Bin (ms)", "1");
            textBox1 = add_input("Minimum Mean Firing Rate(spike/s)", "0.1");
            textBox4 = add_input("Largest delay (bin)", "5");
            add_compute_controls();
        }

        protected override void read_inputs()
        {
            freq = double.Parse(textBox2.Text);
            bintime = double.Parse(textBox3.Text);
            min_rate = double.Parse(textBox1.Text);
            max_delay = int.Parse(textBox4.Text);
        }

        protected override string[] log_parameters()
        {
            return new[] { "Bin size (ms)\t\t\t\t" + bintime, "Sampling Frequency (Hz)\t\t\t" + freq, "minimum mean firing rate (spike/s)\t" + min_rate,
                           "Largest delay (bin)\t\t\t" + max_delay };
        }

        protected override void compute_set(string address, int N)
        {
            LibraryRalmetec.add_on_function aux = new LibraryRalmetec.add_on_function();
            int[] active;
            // Gives one binned train per electrode and fills id_el and active, the indices of
            // electrodes at or above the minimum rate.
            double[][] train = aux.read_binned_trains(address, N, freq, bintime, min_rate, out id_el, out active);
            //1 where a bin holds a spike
            float[][] binary = train.Select(t => t.Select(v => v != 0 ? 1f : 0f).ToArray()).ToArray();
            // M is the bin count of the first train and is used for every train.
            int M = binary[0].Length;

            double[,] TE = new double[N, N];
            for (int d = 1; d <= max_delay; d++)
            {
                //shifted copies: x1 = x(t+1), x0 = x(t), y0 = y(t+1-d), for t = d-1 .. M-2
                float[][] X1 = binary.Select(x => x.Skip(d).ToArray()).ToArray();
                // E.g. with M = 10 and d = 2: X1 = x[2..9], X0 = x[1..8] and Y0 = y[0..7], all of
                // length M - d = 8, so entry 0 pairs x(2), x(1) and y(0).
                float[][] X0 = binary.Select(x => x.Skip(d - 1).Take(M - d).ToArray()).ToArray();
                float[][] Y0 = binary.Select(y => y.Take(M - d).ToArray()).ToArray();
                foreach (int x in active)
                    foreach (int y in active)
                        if (x != y)
                            TE[y, x] = Math.Max(TE[y, x], transfer_entropy(aux, X1[x], X0[x], Y0[y]));
                progress(d, max_delay);
            }

            //scrivo TE su file txt, come JE.txt
            Directory.CreateDirectory(results_folder(address));
            StreamWriter writer = new StreamWriter(results_folder(address) + "/TE.txt");
            for (int i = 0; i < N; i++)
            {
                for (int j = 0; j < N; j++)
                {
                    // Rows and columns of inactive electrodes get Inf; the diagonal of active
                    // electrodes stays 0 because x != y skips it.
                    if (!(active.Contains(i) && active.Contains(j)))
                        writer.Write("Inf" + '\t');
                    else
                        writer.Write((TE[i, j].ToString() + '\t').Replace(",", "."));
                }
                writer.WriteLine();
            }
            writer.Dispose();
        }

        //TE = sum p(x1,x0,y0) log2[p(x1,x0,y0) p(x0) / (p(x0,y0) p(x1,x0))], indices [x1, x0, y0]
        private static double transfer_entropy(LibraryRalmetec.add_on_function aux, float[] X1, float[] X0, float[] Y0)
        {
            const string all = "0:end";
            // Every copy has the same length, so n is the common denominator that turns counts
            // into probabilities.
            float n = X0.Length;
            float[,,] p = new float[2, 2, 2];
            p[0, 0, 0] = aux.sum_zero_first_zero_second_vector_zero_third_vector(X1, X0, Y0, all) / n;
            p[1, 0, 0] = aux.sum_one_first_zero_second_vector_zero_third_vector(X1, X0, Y0, all) / n;
            p[0, 1, 0] = aux.sum_zero_first_one_second_vector_zero_third_vector(X1, X0, Y0, all) / n;
            p[0, 0, 1] = aux.sum_zero_first_zero_second_vector_one_third_vector(X1, X0, Y0, all) / n;
            p[1, 1, 0] = aux.sum_one_first_one_second_vector_zero_third_vector(X1, X0, Y0, all) / n;
            p[0, 1, 1] = aux.sum_zero_first_one_second_vector_one_third_vector(X1, X0, Y0, all) / n;
            p[1, 0, 1] = aux.sum_one_first_zero_second_vector_one_third_vector(X1, X0, Y0, all) / n;
            p[1, 1, 1] = aux.sum_one_first_one_second_vector_one_third_vector(X1, X0, Y0, all) / n;
            float[] p_x0 = { aux.zero_sum(X0, all) / n, aux.sum(X0, all) / n };
            // p_x0y0[a, b] is p(x0 = a, y0 = b) and p_x1x0[a, b] is p(x1 = a, x0 = b); p_x0 is
            // indexed by the value of x0.
            float[,] p_x0y0 = { { aux.zero_sum_two_vectors(X0, Y0, all) / n, aux.sum_zero_first_one_second_vector(X0, Y0, all) / n },
                                { aux.sum_one_first_zero_second_vector(X0, Y0, all) / n, aux.sum_two_vectors(X0, Y0, all) / n } };
            float[,] p_x1x0 = { { aux.zero_sum_two_vectors(X1, X0, all) / n, aux.sum_zero_first_one_second_vector(X1, X0, all) / n },
                                { aux.sum_one_first_zero_second_vector(X1, X0, all) / n, aux.sum_two_vectors(X1, X0, all) / n } };
            //marginals laid out as 2x2x2: p(x0) on the second index, p(x0,y0) on the last two,
            //p(x1,x0) on the first two
            float[,,] P_x0 = aux.repmat_3D_input_1D(p_x0);
            float[,,] P_x0y0 = aux.repmat_2_3D_input_2D(p_x0y0);
            float[,,] P_x1x0 = aux.repmat_3D_input_2D(p_x1x0);
            double te = 0;
            for (int i = 0; i < 2; i++)
                for (int j = 0; j < 2; j++)
                    for (int k = 0; k < 2; k++)
                        if (p[i, j, k] > 0)
                            te += p[i, j, k] * Math.Log((double)p[i, j, k] * P_x0[i, j, k] / ((double)P_x0y0[i, j, k] * P_x1x0[i, j, k]), 2);
            return te;
        }
    }
}
