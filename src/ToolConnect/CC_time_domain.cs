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
    public class CC_time_domain : Compute_window
    {
        private TextBox textBox2;
        private TextBox textBox3;
        private TextBox textBox1;
        private TextBox textBox4;
        private TextBox textBox5;
        private double lgth_train;
        private double window;
        private int max_range;

        public CC_time_domain()
        {
            this.Text = "CC Time Domain";
            tag = "CCTD";
            textBox2 = add_input("Frequency Sampling (Hz)", "10000");
            textBox3 = add_input("Bin (ms)", "1");
            textBox1 = add_input("Minimum Mean Firing Rate(spike/s)", "0.1");
            textBox4 = add_input("Correlation window (ms)", "50");
            textBox5 = add_input("Max range to search for the peak (bin)", "10");
            add_compute_controls();
        }

        protected override void read_inputs()
        {
            freq = double.Parse(textBox2.Text);
            bintime = double.Parse(textBox3.Text);
            lgth_train = double.Parse(textBox1.Text);
            window = double.Parse(textBox4.Text);
            max_range = int.Parse(textBox5.Text);
        }

        protected override string[] log_parameters()
        {
            return new[] { "Bin size (ms)\t\t\t\t" + bintime, "Sampling Frequency (Hz)\t\t\t" + freq, "minimum mean firing rate (spike/s)\t" + lgth_train,
                           "Correlation window (ms)\t\t\t" + window, "Max range (bin)\t\t\t\t" + max_range };
        }

        protected override void compute_set(string address, int N)
        {
            LibraryRalmetec.add_on_function aux = new LibraryRalmetec.add_on_function();
            int[] nonsilent;
            double[][] train = aux.read_binned_trains(address, N, freq, bintime, lgth_train, out id_el, out nonsilent);
            int[] idy = nonsilent.Select(i => id_el[i]).ToArray();
            float L = (float)(window / bintime);
            int lags = (int)Math.Truncate(L + 0.5);
            string name = Path.GetFileName(address);
            string crosscorrfolder = results_folder(address) + "/CC" + window + "msec";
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
