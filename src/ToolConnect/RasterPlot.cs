/*
 * Draws a spike raster for a single set on demand rather than computing over all sets. The set
 * list is filled when the window loads and again whenever the list drops down, so it follows the
 * current selection. PLOT passes the chosen set, rate threshold, sampling rate, time span and
 * marker settings to add_on_function.plot_raster. That method draws into chart1 and returns the
 * mean and standard deviation shown below the inputs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace ToolConnect
{
    /// <summary>
    /// Raster plot of one set of the selection: PLOT draws the spikes of every electrode at or
    /// above the minimum mean firing rate between start and end time, one row per electrode, and
    /// shows the mean and standard deviation of those electrodes' rates.
    /// </summary>
    public class RasterPlot : Analysis_window
    {
        private ComboBox comboBox1;
        private TextBox textBox2;
        private TextBox textBox1;
        private TextBox START_TIME;
        private TextBox END_TIME;
        private ComboBox comboBox2;
        private ComboBox comboBox3;
        private Button button3;
        private Button button1;
        private TextBox mean;
        private TextBox std;
        private Chart chart1;

        public RasterPlot()
        {
            this.Text = "Raster Plot";
            comboBox1 = add_input("Set", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            comboBox1.DropDown += (sender, e) => fill_sets(comboBox1);
            textBox2 = add_input("Frequency Sampling (Hz)", "10000");
            textBox1 = add_input("Minimum Mean Firing Rate(spike/s)", "0.1");
            START_TIME = add_input("Start time (s)", "0");
            END_TIME = add_input("End time (ms)", "1000");
            comboBox2 = add_input("Marker style", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            comboBox2.Items.AddRange(new object[] { "Circle", "Square", "Triangle", "Star" });
            comboBox2.SelectedIndex = 0;
            comboBox3 = add_input("Marker size", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            comboBox3.Items.AddRange(new object[] { "1", "2", "3" });
            // Index 2 makes size 3 the default; the chosen text is parsed to an int when plotting.
            comboBox3.SelectedIndex = 2;
            // The button's own back colour stores the chosen marker colour; button3_Click changes
            // it and PLOT reads it.
            button3 = add_input("Colour", new Button { BackColor = System.Drawing.Color.Blue });
            button3.Click += new System.EventHandler(this.button3_Click);
            button1 = add_input("", new Button { Text = "PLOT", BackColor = System.Drawing.SystemColors.ButtonFace });
            button1.Click += new System.EventHandler(this.button1_Click);
            // These two boxes are read-only outputs, disabled so they only display what PLOT
            // returns.
            mean = add_input("Mean firing rate (spike/s)", new TextBox { Enabled = false });
            std = add_input("Standard deviation (spike/s)", new TextBox { Enabled = false });
            chart1 = new Chart { Location = new System.Drawing.Point(240, 28), Size = new System.Drawing.Size(740, 580) };
            chart1.ChartAreas.Add(new ChartArea("ChartArea1"));
            this.Controls.Add(chart1);
            this.Load += (sender, e) => fill_sets(comboBox1);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog { Color = button3.BackColor };
            if (dialog.ShowDialog() == DialogResult.OK) button3.BackColor = dialog.Color;
        }

        //PLOT
        private void button1_Click(object sender, EventArgs e)
        {
            // sets is indexed by the selected position, so nothing can be plotted until a set is
            // chosen.
            if (comboBox1.SelectedIndex < 0)
            {
                MessageBox.Show("Select the electrodes in the interface on the bottom left", "Electrodes Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            LibraryRalmetec.add_on_function aux = new LibraryRalmetec.add_on_function();
            // End time goes before start time in plot_raster's arguments; text that does not parse
            // throws here, before anything is drawn.
            double[] result = aux.plot_raster(sets[comboBox1.SelectedIndex], float.Parse(textBox1.Text), float.Parse(textBox2.Text), float.Parse(END_TIME.Text), float.Parse(START_TIME.Text), chart1, button3.BackColor, int.Parse(comboBox3.Text), comboBox2.Text);
            // result[0] is the mean and result[1] the standard deviation of the firing rates of
            // the electrodes kept.
            mean.Text = result[0].ToString();
            std.Text = result[1].ToString();
            // Invalidate asks the chart to repaint with the new points.
            chart1.Invalidate();
        }
    }
}
