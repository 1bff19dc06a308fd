using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ToolConnect
{
    /// <summary>
    /// The COMPUTE part of the analysis windows, as JE has it: the same checks before starting, a
    /// background worker that runs compute_set on every set of every chosen experiment, progress
    /// per set and over all sets, start and end time, the log of the parameters in the results
    /// root and Open Results.
    /// </summary>
    public class Compute_window : Analysis_window
    {
        //prefix of the results folder of each set and of the log, Log_<tag>.txt
        protected string tag;
        protected double freq;
        protected double bintime;
        //sorted electrode numbers of the last set, for the log
        protected int[] id_el = new int[0];
        private string address;
        private int total_number_of_experimental_set;
        private int stock;

        protected Button button1;
        protected Button button2;
        protected BackgroundWorker backgroundWorker1;
        private ProgressBar progressBar1;
        private ProgressBar progressBar2;
        private TextBox perc;
        private TextBox perc2;
        private TextBox START_TIME;
        private TextBox END_TIME;
        private Label label14;

        //parses the inputs, on the worker thread
        protected virtual void read_inputs() { }

        //the work on one set folder; N is the number of electrodes of the selection
        protected virtual void compute_set(string address, int N) { }

        //lines "name<tab>value" of the log
        protected virtual string[] log_parameters() { return new string[0]; }

        //<set>/<tag><fs>Hz-<bin>msec, named as JE names its folder
        protected string results_folder(string address)
        {
            return results_folder(address, tag, freq, bintime);
        }

        //progress inside the current set
        protected void progress(int done, int total)
        {
            int pp = (int)Math.Floor((double)done / total * 100d);
            this.Invoke((Action)(() => { progressBar1.Value = pp; perc.Text = pp.ToString() + '%'; }));
        }

        //adds COMPUTE and the progress controls; called once the inputs are in place
        protected void add_compute_controls()
        {
            int y = next_y + 10;
            next_y += 60;
            button1 = new Button { Text = "COMPUTE", Location = new System.Drawing.Point(15, y), Size = new System.Drawing.Size(169, 41), BackColor = System.Drawing.SystemColors.ButtonFace };
            button1.Click += new System.EventHandler(this.button1_Click);
            button2 = new Button { Text = "Open Results", Location = new System.Drawing.Point(400, 160), Size = new System.Drawing.Size(157, 25), Visible = false };
            button2.Click += new System.EventHandler(this.button2_Click);
            label14 = new Label { Text = "Work Finished!", AutoSize = true, BackColor = System.Drawing.Color.Yellow, ForeColor = System.Drawing.Color.Red, Location = new System.Drawing.Point(420, 130), Visible = false };
            progressBar1 = new ProgressBar { Location = new System.Drawing.Point(260, 48), Size = new System.Drawing.Size(440, 22), Visible = false };
            perc = new TextBox { Location = new System.Drawing.Point(710, 48), Size = new System.Drawing.Size(64, 22), Visible = false, Enabled = false };
            progressBar2 = new ProgressBar { Location = new System.Drawing.Point(260, 94), Size = new System.Drawing.Size(440, 22), Visible = false };
            perc2 = new TextBox { Location = new System.Drawing.Point(710, 94), Size = new System.Drawing.Size(64, 22), Visible = false, Enabled = false };
            START_TIME = add_input("Start time of the Algorithm", new TextBox { Visible = false, Enabled = false });
            END_TIME = add_input("End time", new TextBox { Visible = false, Enabled = false });
            this.Controls.AddRange(new Control[] { button1, button2, label14, progressBar1, perc, progressBar2, perc2 });
            this.Controls.Add(new Label { Text = "Processing Single Experiment", AutoSize = true, Location = new System.Drawing.Point(260, 28) });
            this.Controls.Add(new Label { Text = "Total experiments", AutoSize = true, Location = new System.Drawing.Point(260, 74) });
            backgroundWorker1 = new BackgroundWorker { WorkerSupportsCancellation = true };
            backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            //check if files are loaded in the interface
            if (form.textBox1.Text == "")
            {
                MessageBox.Show("You must choose a folder data: use Open Files from the menu", "Folder Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //check if two electrodes are selected in the electrode interface
            if (form.textBox2.Text == "")
            {
                if (form.correct_folder_selected == 1)
                    MessageBox.Show("Select at Least two electrodes in the interface on the bottom left", "Electrodes Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show("Select a folder containing the recording data in the correct format", "Folder Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //Check if we need to ask for permission to proceed with an Experimental Set-up Unknown
            if (form.correct_folder_selected == 2)
            {
                if (MessageBox.Show("The experimental Set-Up is Unknown, do you want to proceed?", "Experimental set-up Unknown", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning).ToString() == "Cancel") return;
            }
            if (!(backgroundWorker1.IsBusy))
            {
                foreach (Control c in this.Controls)
                    if (c is TextBox || c is ComboBox || c is CheckBox) c.Enabled = false;
                progressBar1.Visible = perc.Visible = progressBar2.Visible = perc2.Visible = true;
                START_TIME.Visible = END_TIME.Visible = true;
                START_TIME.Text = System.DateTime.Now.ToString();
                //start the work...
                backgroundWorker1.RunWorkerAsync();
                button1.Visible = false;
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // en-US, as in JE: '.' is the decimal point of the inputs and of the files written.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            read_inputs();
            int N = int.Parse(form.textBox4.Text);
            total_number_of_experimental_set = 0;
            for (int num_exp = 0; num_exp < form.number_experiments; num_exp++)
                total_number_of_experimental_set += Directory.GetDirectories(Directory.GetDirectories(form.experiments2[num_exp])[0]).Length;

            stock = 0;
            for (int num_exp = 0; num_exp < form.number_experiments; num_exp++)
            {
                string root = Directory.GetDirectories(form.experiments2[num_exp])[0];
                foreach (string set in Directory.GetDirectories(root))
                {
                    if (backgroundWorker1.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    address = set;
                    compute_set(address, N);
                    stock++;
                    double PerN = (double)stock / total_number_of_experimental_set * 100d;
                    this.Invoke((Action)(() => { progressBar2.Value = (int)Math.Floor(PerN); perc2.Text = PerN.ToString() + '%'; }));
                }
            }

            //scrivo log con i parametri
            string pre = Directory.GetParent(form.experiments2[0]).ToString();
            StreamWriter log = new StreamWriter(pre + "/Log_" + tag + ".txt");
            log.WriteLine("Parameters used in the " + this.Text + " analysis");
            log.WriteLine();
            foreach (string line in log_parameters()) log.WriteLine(line);
            log.WriteLine("peak_train_folder" + '\t' + '\t' + '\t' + address);
            log.WriteLine("Electrodes Selected");
            foreach (int id in id_el) log.WriteLine(id.ToString());
            log.Dispose();
        }

        //message shown when the work is finished
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            END_TIME.Text = System.DateTime.Now.ToString();
            // as in JE: a failed or cancelled run shows no "Work Finished!" nor Open Results
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, "Computation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (e.Error != null || e.Cancelled) return;
            label14.Visible = true;
            button2.Visible = true;
        }

        protected override void Analysis_window_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (backgroundWorker1.IsBusy)
                backgroundWorker1.CancelAsync();
            base.Analysis_window_FormClosed(sender, e);
        }

        //Open results folder: the folder that holds the log
        private void button2_Click(object sender, EventArgs e)
        {
            Process.Start(Directory.GetParent(form.experiments2[0]).ToString());
        }
    }
}
