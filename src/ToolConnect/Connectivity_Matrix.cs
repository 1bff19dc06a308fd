/*
 * Builds a thresholded connectivity matrix for each set from a correlation result already on disk.
 * The constructor lays out the inputs. read_inputs copies them into fields before any set is
 * computed, and log_parameters echoes those fields. compute_set then uses them to find one set's
 * correlation folder and pass its electrodes and settings to add_on_function.Connectivity_Matrix.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ToolConnect
{
    /// <summary>
    /// Compute/Thresh CM: for every set, finds the chosen correlation result (CC time domain, CC or
    /// PC frequency domain) and has add_on_function.Connectivity_Matrix write the thresholded
    /// matrix <Method>_TCM_n=<n>.txt beside the CM files: links below mean + n std of the nonzero
    /// weights are cut.
    /// </summary>
    public class Connectivity_Matrix : Compute_window
    {
        private TextBox textBox2;
        private TextBox textBox3;
        private TextBox textBox4;
        private TextBox textBox5;
        private TextBox textBox6;
        private ComboBox comboBox1;
        private double window;
        private int max_range;
        private double n_dev;
        private int result;

        public Connectivity_Matrix()
        {
            this.Text = "Compute/Thresh CM";
            tag = "TCM";
            textBox2 = add_input("Frequency Sampling (Hz)", "10000");
            textBox3 = add_input("Bin (ms)", "1");
            textBox4 = add_input("Correlation window (ms)", "50");
            textBox5 = add_input("Max range to search for the peak (bin)", "10");
            textBox6 = add_input("n (standard deviations)", "1");
            comboBox1 = add_input("Correlation result", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            comboBox1.Items.AddRange(correlation_results);
            comboBox1.SelectedIndex = 0;
            add_compute_controls();
        }

        protected override void read_inputs()
        {
            freq = double.Parse(textBox2.Text);
            bintime = double.Parse(textBox3.Text);
            window = double.Parse(textBox4.Text);
            max_range = int.Parse(textBox5.Text);
            n_dev = double.Parse(textBox6.Text);
            // The selection is read through Invoke, which runs the lambda on the thread that owns
            // the combo box.
            result = (int)this.Invoke((Func<int>)(() => comboBox1.SelectedIndex));
        }

        protected override string[] log_parameters()
        {
            return new[] { "Bin size (ms)\t\t\t\t" + bintime, "Sampling Frequency (Hz)\t\t\t" + freq, "Correlation window (ms)\t\t\t" + window,
                           "Max range (bin)\t\t\t\t" + max_range, "Correlation result\t\t\t" + correlation_results[result], "n (standard deviations)\t\t\t" + n_dev };
        }

        protected override void compute_set(string address, int N)
        {
            // The folder name depends on the chosen result, sampling rate, bin and window, so
            // these must match the run that produced the correlation; if the folder is absent, the
            // set is skipped after a warning.
            string crosscorrfolder = correlation_folder(address, result, freq, bintime, window);
            if (!Directory.Exists(crosscorrfolder))
            {
                this.Invoke((Action)(() => MessageBox.Show("No correlation result in " + crosscorrfolder, "Correlation folder not found", MessageBoxButtons.OK, MessageBoxIcon.Warning)));
                return;
            }
            LibraryRalmetec.add_on_function aux = new LibraryRalmetec.add_on_function();
            string name;
            int[] idy = aux.correlation_file_electrodes(crosscorrfolder, out name);
            id_el = aux.electrode_numbers(Directory.GetFiles(address));
            // For each electrode that has a correlation file, this gives its position among the
            // set's electrode numbers in id_el, as found by aux.find.
            int[] nonsilent = idy.Select(id => aux.find(id_el, id)).ToArray();
            // The window goes over in bins, e.g. 50 ms / 1 ms = 50; result index 2 selects PC, and
            // indices 0 and 1 select CC.
            aux.Connectivity_Matrix(idy, crosscorrfolder, name, idy.Length, (float)(window / bintime), N, result == 2 ? "PC" : "CC", nonsilent, n_dev, max_range, bintime);
            progress(1, 1);
        }
    }
}
