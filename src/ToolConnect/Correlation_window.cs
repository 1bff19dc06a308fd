using System;
using System.Windows.Forms;

namespace ToolConnect
{
    /// <summary>
    /// The inputs shared by the windows that compute correlation functions, CC Time Domain and
    /// CC/PC Frequency Domain: sampling frequency, bin, minimum mean firing rate, correlation
    /// window and the range in which the peak is looked for.
    /// </summary>
    public class Correlation_window : Compute_window
    {
        protected TextBox textBox2;
        protected TextBox textBox3;
        protected TextBox textBox1;
        protected TextBox textBox4;
        protected TextBox textBox5;
        protected double min_rate;
        protected double window;
        protected int max_range;
        //largest lag in bins, as Compute_Max_correlation_peak takes it, and rounded as it reads it
        protected float L;
        protected int lags;

        public Correlation_window()
        {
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
            min_rate = double.Parse(textBox1.Text);
            window = double.Parse(textBox4.Text);
            max_range = int.Parse(textBox5.Text);
            L = (float)(window / bintime);
            lags = (int)Math.Truncate(L + 0.5);
        }

        protected override string[] log_parameters()
        {
            return new[] { "Bin size (ms)\t\t\t\t" + bintime, "Sampling Frequency (Hz)\t\t\t" + freq, "minimum mean firing rate (spike/s)\t" + min_rate,
                           "Correlation window (ms)\t\t\t" + window, "Max range (bin)\t\t\t\t" + max_range };
        }
    }
}
