using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ToolConnect
{
    /// <summary>
    /// What every analysis window shares with JE: the main window it belongs to, its inputs laid
    /// out in one column on the left, the main window's layout re-applied when it opens or closes,
    /// and no moving.
    /// </summary>
    public class Analysis_window : Form
    {
        public Form_main form;
        //y of the next input
        protected int next_y = 28;

        public Analysis_window()
        {
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Load += new System.EventHandler(this.relayout);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Analysis_window_FormClosed);
        }

        //adds one input under the previous one, with its caption above it
        protected T add_input<T>(string caption, T control) where T : Control
        {
            Label label = new Label();
            label.AutoSize = true;
            label.BackColor = System.Drawing.SystemColors.ControlLightLight;
            label.Location = new System.Drawing.Point(12, next_y);
            label.Text = caption;
            control.Location = new System.Drawing.Point(15, next_y + 20);
            control.Size = new System.Drawing.Size(200, 22);
            this.Controls.Add(label);
            this.Controls.Add(control);
            next_y += 56;
            return control;
        }

        protected TextBox add_input(string caption, string text)
        {
            return add_input(caption, new TextBox { Text = text });
        }

        //<set>/<tag><fs>Hz-<bin>msec: the bin keeps its first three characters, as JE names its folder
        protected static string results_folder(string address, string tag, double freq, double bintime)
        {
            string b = bintime.ToString();
            return address + "/" + tag + freq.ToString() + "Hz-" + (b.Length > 3 ? b.Substring(0, 3) : b) + "msec";
        }

        //the correlation results that CC_time_domain and CC_PC_frequency_Domain write
        protected static readonly object[] correlation_results = { "CC time domain", "CC frequency domain", "PC frequency domain" };

        //folder of correlation result i of a set: <set>/<CCTD|CCPCFD><fs>Hz-<bin>msec/<CC|PC><window>msec
        protected static string correlation_folder(string address, int result, double freq, double bintime, double window)
        {
            return results_folder(address, result == 0 ? "CCTD" : "CCPCFD", freq, bintime) + "/" + (result == 2 ? "PC" : "CC") + window + "msec";
        }

        //the sets copied by Selection Completed: every batch folder of the first subfolder of each
        //chosen experiment, listed in comboBox by their path under the results root
        protected string[] sets = new string[0];

        protected string[] copied_sets()
        {
            return form.experiments2.Take(form.number_experiments)
                .SelectMany(experiment => Directory.GetDirectories(Directory.GetDirectories(experiment)[0]))
                .OrderBy(s => s, StringComparer.OrdinalIgnoreCase).ToArray();
        }

        protected void fill_sets(ComboBox comboBox)
        {
            comboBox.Items.Clear();
            if (form.experiments2 == null) return;
            string root = Directory.GetParent(form.experiments2[0]).ToString();
            sets = copied_sets();
            foreach (string set in sets)
                comboBox.Items.Add(set.Substring(root.Length + 1));
            if (sets.Length > 0) comboBox.SelectedIndex = 0;
        }

        // Re-applies the main window's current arrangement mode, as its Resize does.
        private void relayout(object sender, EventArgs e)
        {
            form.Form_main_Resize(form, e);
        }

        protected virtual void Analysis_window_FormClosed(object sender, FormClosedEventArgs e)
        {
            relayout(sender, e);
        }

        //the window cannot be moved
        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_MOVE = 0xF010;
            const int WM_NCLBUTTONDOWN = 0x00A1;
            const int HTCAPTION = 2;
            if (m.Msg == WM_SYSCOMMAND && m.WParam.ToInt32() == SC_MOVE)
                return;
            if (m.Msg == WM_NCLBUTTONDOWN && m.WParam.ToInt32() == HTCAPTION)
                return;
            base.WndProc(ref m);
        }
    }
}
