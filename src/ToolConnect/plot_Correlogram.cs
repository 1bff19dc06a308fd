/*
 * Plots one correlogram from a correlation result written by an earlier run. The button handler
 * rebuilds the correlation folder from the sampling rate, bin, window and result type. It maps the
 * two electrode numbers to their positions in that folder's electrode list and reads the pair's
 * block of 2L+1 values from the r file of the lower position. It then draws that block as a line
 * over lags -L..L times the bin.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ToolConnect
{
    /// <summary>
    /// Plots the correlation function of one pair of electrodes of a set against the lag in ms,
    /// read from the r files of a correlation result (CC time domain, CC or PC frequency domain).
    /// </summary>
    public class plot_Correlogram : Analysis_window
    {
        private TextBox textBox2;
        private TextBox textBox3;
        private TextBox textBox4;
        private ComboBox comboBox2;
        private ComboBox comboBox1;
        private TextBox textBox5;
        private TextBox textBox6;
        private Button button1;
        private Chart chart1;

        public plot_Correlogram()
        {
            this.Text = "Plot Correlogram";
            textBox2 = add_input("Frequency Sampling (Hz)", "10000");
            textBox3 = add_input("Bin (ms)", "1");
            textBox4 = add_input("Correlation window (ms)", "50");
            comboBox2 = add_input("Correlation result", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            comboBox2.Items.AddRange(correlation_results);
            comboBox2.SelectedIndex = 0;
            comboBox1 = add_input("Set", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            comboBox1.DropDown += (sender, e) => fill_sets(comboBox1);
            textBox5 = add_input("First electrode", "");
            textBox6 = add_input("Second electrode", "");
            button1 = add_input("", new Button { Text = "PLOT", BackColor = System.Drawing.SystemColors.ButtonFace });
            button1.Click += new System.EventHandler(this.button1_Click);
            chart1 = new Chart { Location = new System.Drawing.Point(240, 28), Size = new System.Drawing.Size(740, 580) };
            chart1.ChartAreas.Add(new ChartArea("ChartArea1"));
            chart1.ChartAreas[0].AxisX.Title = "lag (ms)";
            this.Controls.Add(chart1);
            this.Load += (sender, e) => fill_sets(comboBox1);
        }

        //PLOT
        private void button1_Click(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex < 0)
            {
                MessageBox.Show("Select the electrodes in the interface on the bottom left", "Electrodes Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            double bintime = double.Parse(textBox3.Text);
            double window = double.Parse(textBox4.Text);
            // These inputs must equal those of the correlation run because they name the folder;
            // otherwise the folder is not found and nothing is plotted.
            string crosscorrfolder = correlation_folder(sets[comboBox1.SelectedIndex], comboBox2.SelectedIndex, double.Parse(textBox2.Text), bintime, window);
            if (!Directory.Exists(crosscorrfolder))
            {
                MessageBox.Show("No correlation result in " + crosscorrfolder, "Correlation folder not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            LibraryRalmetec.add_on_function aux = new LibraryRalmetec.add_on_function();
            string name;
            int[] idy = aux.correlation_file_electrodes(crosscorrfolder, out name);
            int p1 = aux.find(idy, int.Parse(textBox5.Text));
            int p2 = aux.find(idy, int.Parse(textBox6.Text));
            // find gives -1 for an electrode number that has no correlation file in this set.
            if (p1 == -1 || p2 == -1)
            {
                MessageBox.Show("Electrode " + (p1 == -1 ? textBox5.Text : textBox6.Text) + " is silent or unknown in this set", "Electrode not found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //the block of the pair in the file of the lower electrode: one header line and 2L+1
            //values for each partner from that electrode on; from the second electrode's file the
            //lags are mirrored
            int L = (int)Math.Truncate(window / bintime + 0.5);
            string[] lines = File.ReadAllLines(crosscorrfolder + "/r" + name + "_" + idy[Math.Min(p1, p2)] + ".txt");
            // Each block is 2L + 2 lines long, so for p1 = 3, p2 = 5 and L = 50, the first 2 * 102
            // + 1 = 205 lines of idy[3]'s file are skipped and 101 values are taken; equal
            // positions read the first block.
            double[] corr = lines.Skip(Math.Abs(p2 - p1) * (2 * L + 2) + 1).Take(2 * L + 1)
                                 .Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            // Reversing swaps lag t with -t, so the sign of the lag always refers to the first
            // electrode as entered.
            if (p1 > p2) Array.Reverse(corr);

            // Only the current pair is shown; a new PLOT replaces the earlier curve.
            chart1.Series.Clear();
            Series series = chart1.Series.Add(textBox5.Text + "-" + textBox6.Text);
            series.ChartType = SeriesChartType.Line;
            for (int t = -L; t <= L; t++)
                series.Points.AddXY(t * bintime, corr[t + L]);
            chart1.Invalidate();
        }
    }
}
