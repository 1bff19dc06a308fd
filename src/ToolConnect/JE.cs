/*
 * Computes, for every experimental set folder under the experiments chosen in the main window, an
 * N×N matrix of entropies of the delay from a spike of one channel to the next spike of another,
 * and writes it as JE.txt. COMPUTE checks the main window's state, locks the inputs and starts a
 * BackgroundWorker. DoWork reads sampling rate, bin size, minimum firing rate and delay range from
 * this form, and N from the main window. For each set it loads the spike files, bins them, fills
 * the matrix and writes it into a new subfolder, then writes a parameter log beside the experiment
 * folders. Progress reaches the controls through Invoke-based helpers, and RunWorkerCompleted
 * offers Open Results only when the run neither failed nor was cancelled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.Distributions;
using System.Diagnostics;

namespace ToolConnect
{
    public class JE : Form
    {

        /// <summary>
        /// All main-window state read here (loaded folders, electrode selection, channel count,
        /// layout mode, experiment list) comes through this reference, so it must point at the
        /// window that holds the loaded data before Load or COMPUTE run.
        /// </summary>
        public Form_main form = new Form_main();
        /// <summary>
        /// Reassigned to each set folder in turn, so after the run it holds the last set processed,
        /// which is what the log records.
        /// </summary>
        private string address;
        private int num_exp = 0;
        private int num_set = 0;
        /// <summary>
        /// Sum of set folders over all experiments, counted before processing; it is the
        /// denominator of the second progress bar and is never reset.
        /// </summary>
        private int total_number_of_experimental_set = 0;
        /// <summary>
        /// Sorted electrode numbers of the most recently processed set; the log lists these.
        /// </summary>
        private int[] id_el;

        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox END_TIME;
        private System.Windows.Forms.TextBox START_TIME;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.TextBox perc;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button button1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label experiments_progress;
        public System.Windows.Forms.TextBox perc2;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.Label experiments_label;

        private System.ComponentModel.IContainer components = null;

        public JE()
        {
            InitializeComponent();
        }

        //function to change visibility of labels
        public delegate void uplabel(System.Windows.Forms.Label lab, bool state);
        /// <summary>
        /// Invoke runs the call on the thread that owns the control and waits for it, so the worker
        /// thread can call this directly; the three helpers below follow the same pattern.
        /// </summary>
        private void upLabel(System.Windows.Forms.Label lab, bool state)
        {

            if (lab.InvokeRequired)
            {
                lab.Invoke(new uplabel(upLabel), new object[] { lab, state });
            }
            else lab.Visible = state;
        }

        //function to change visibility of buttons
        public delegate void upbutton(System.Windows.Forms.Button button, bool state);
        private void upButton(System.Windows.Forms.Button button, bool state)
        {

            if (button.InvokeRequired)
            {
                button.Invoke(new upbutton(upButton), new object[] { button, state });
            }
            else button.Visible = state;
        }

        //function to update textbox
        public delegate void updateTextbox(string str, System.Windows.Forms.TextBox textbox);
        private void updatetextbox(String newText, System.Windows.Forms.TextBox textbox)
        {
            if (textbox.InvokeRequired)
            {
                textbox.Invoke(new updateTextbox(this.updatetextbox), new object[] { newText, textbox });
            }
            else textbox.Text = newText;
        }

        //function to update value of progressbar
        public delegate void updateprogressbar(int step, System.Windows.Forms.ProgressBar progressbar);
        private void updateProgressbar(int step, System.Windows.Forms.ProgressBar progressbar)
        {
            if (progressbar.InvokeRequired)
            {
                progressbar.Invoke(new updateprogressbar(updateProgressbar), new object[] { step, progressbar });
            }
            else progressbar.Value = step;
        }

        //window set-up
        private void JE_Load(object sender, EventArgs e)
        {
            // Re-applies the main window's current arrangement mode: layout_mode 0 or 3 for full
            // window, 1 for vertical tiling, 2 for horizontal tiling.
            if (form.layout_mode == 0 || form.layout_mode == 3)
            {
                form.fullWindowToolStripMenuItem_CheckedChanged(form, e);
            }
            else if (form.layout_mode == 1)
            {
                form.tileVerticallyToolStripMenuItem_Click(form, e);
            }
            else if (form.layout_mode == 2)
            {
                form.tileHorizzontallyToolStripMenuItem_Click(form, e);
            }
        }

        

        /// <summary>
        /// A click while the worker is busy does nothing; once a run starts COMPUTE is hidden, so
        /// each window starts at most one run.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            // safety check:

            //check if files are loaded in the interface
            if (form.textBox1.Text != "")
            {
                //check if two electrodes are selected in the electrode interface
                if (form.textBox2.Text == "")
                {
                    //check if the string in Textbox2 is empty
                    if (form.correct_folder_selected == 1)
                    {
                        MessageBox.Show("Select at Least two electrodes in the interface on the bottom left", "Electrodes Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        MessageBox.Show("Select a folder containing the recording data in the correct format", "Folder Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }
                else
                {
                    //Check if we need to ask for permission to proceed with an Experimental Set-up Unknown
                    if (form.correct_folder_selected == 2)
                    {
                        if (System.Windows.Forms.MessageBox.Show("The experimental Set-Up is Unknown, do you want to proceed?", "Experimental set-up Unknown", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning).ToString() == "Cancel") return;
                    }


                    if (!(backgroundWorker1.IsBusy))
                    {
                        this.SuspendLayout();
                        perc.Visible = true;
                        label10.Visible = true;
                        progressBar1.Visible = true;
                        label2.Enabled = false;
                        label3.Enabled = false;
                        label6.Visible = true;
                        textBox2.Enabled = false;
                        textBox3.Enabled = false;
                        START_TIME.Visible = true;
                        START_TIME.Enabled = false;
                        END_TIME.Visible = true;
                        END_TIME.Enabled = false;
                        perc.Enabled = false;
                        label12.Visible = true;
                        label11.Visible = true;
                        label7.Enabled = false;
                        label1.Enabled = false;
                        progressBar2.Visible = true;
                        perc2.Visible = true;
                        perc2.Enabled = false;
                        experiments_label.Visible = true;
                        experiments_progress.Visible = true;
                        textBox4.Enabled = false;
                        label11.Enabled = false;
                        label12.Enabled = false;

                        // The start time is shown now and the end time is filled in by
                        // RunWorkerCompleted.
                        DateTime date1 = System.DateTime.Now;
                        START_TIME.Text = date1.ToString();
                        this.ResumeLayout();
                        //start the work...
                        backgroundWorker1.RunWorkerAsync();
                        button1.Visible = false;

                    }
                }
            }
            else
            {
                MessageBox.Show("You must choose a folder data: use Open Files from the menu", "Folder Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //function to compute JE

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Forces en-US on the worker thread so the textbox values parse with '.' as decimal
            // separator and the doubles written to the result files and the log use '.', whatever
            // the user's regional settings.
            System.Globalization.CultureInfo customCulture = new System.Globalization.CultureInfo("en-US");
            System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;


            // N is the main window's channel count and sets the rows of every matrix; this form's
            // own textBox4 is read further down as the delay range.
            int N = int.Parse(form.textBox4.Text);
            address = form.textBox2.Text;
            int tf = 0;
            double freq = Double.Parse(textBox2.Text);

            double[] firing_rate = new double[N];


            double min_rate = Double.Parse(textBox1.Text);

            double bintime;
            // If the bin field does not parse, one sample period is used: at 10000 Hz, 1000/10000
            // = 0.1 ms, which later gives BIN = 1 sample.
            try
            {
                bintime = double.Parse(textBox3.Text);
            }
            catch
            {
                bintime = 1000 / freq;
            }

            // Counts finished sets across all experiments for the second progress bar.
            int stock = 0;

            // First pass only totals the set folders: each experiment's first subdirectory holds
            // one subfolder per set.
            for (num_exp = 0;num_exp< form.number_experiments; num_exp++)
            {
                string experiment = form.experiments2[num_exp];
                 

                    //Search for the subfolder of each experimental set
                    string root = Directory.GetDirectories(experiment)[0];
                    string[] experimental_sets_of_each_experiment = Directory.GetDirectories(root);
                    total_number_of_experimental_set = (experimental_sets_of_each_experiment.Length) + total_number_of_experimental_set;
            }

            for (num_exp = 0; num_exp < form.number_experiments; num_exp++)
            {
               
                string experiment = form.experiments2[num_exp];

                //Search for the subfolder of each experimental set
                string root = Directory.GetDirectories(experiment)[0];
                string[] experimental_sets_of_each_experiment = Directory.GetDirectories(root);
                int count = experimental_sets_of_each_experiment.Length;

                //Sono le root che contengono i dati
                for (num_set = 0; num_set < count; num_set++)
                {

                    // Every file in the set folder is taken as one channel's spike train.
                    address = experimental_sets_of_each_experiment[num_set];

                    //Questa string sono i file
                    string[] T = Directory.GetFiles(address);
                    

                    string[] leggi = new string[T.Length];
                    // The text after the last '_' of each file name, extension removed, must be an
                    // integer electrode number or int.Parse throws and the run fails; for example
                    // name_12.txt gives 12. After sorting, row i of the matrices is the i-th
                    // smallest electrode number.
                    int[] order = new int[leggi.Length];

                    //ordino Data
                    for (int i = 0; i < leggi.Length; i++) order[i] = int.Parse(Path.GetFileNameWithoutExtension(T[i].Substring(T[i].LastIndexOf("_") + 1)));
                    Array.Sort(order);
                    id_el = order;
                    LibraryRalmetec.add_on_function aux = new LibraryRalmetec.add_on_function();
                    for (int i = 0; i < leggi.Length; i++)
                    {
                        // On -1 the file in listing position i is used instead of a matched one.
                        int pos = aux.electrode_find_file_position(T, order[i].ToString());
                        if (pos == -1)
                            leggi[i] = T[i];
                        else
                            leggi[i] = T[pos];
                    }//fine ordino data


                    //leggo file .txt
                    FileStream header_stream = new FileStream(leggi[0], FileMode.Open);
                    StreamReader header_reader = new StreamReader(header_stream);


                    int durata;
                    try
                    {
                        // The first line of the first sorted file is the recording length in
                        // samples and sets the columns of train, so every spike index in every
                        // file must lie in 1..durata.
                        durata = int.Parse(header_reader.ReadLine());
                    }
                    finally
                    {
                        header_reader.Dispose();
                        header_stream.Close();
                    }

                    SparseMatrix train = new SparseMatrix(N, durata);


                    //riempio train
                    // N rows are read from the sorted files, so each set folder must hold at least
                    // N files.
                    for (int i = 0; i < N; i++)
                    {
                        // Each file is read twice: once to count its lines so values can be sized,
                        // then again to parse them.
                        FileStream count_stream = new FileStream(leggi[i], FileMode.Open);
                        StreamReader count_reader = new StreamReader(count_stream);
                        int length_train = 0;
                        while (count_reader.ReadLine() != null)
                            length_train++;

                        count_reader.Dispose();
                        count_stream.Close();

                        FileStream values_stream = new FileStream(leggi[i], FileMode.Open);
                        StreamReader values_reader = new StreamReader(values_stream);
                        int[] values = new int[length_train];
                        try
                        {
                            // Reads length_train-1 lines: values[0] is the header, the rest are
                            // 1-based spike sample indices, hence the -1 when marking train below.
                            for (int j = 0; j < length_train - 1; j++)
                                values[j] = int.Parse(values_reader.ReadLine());
                        }
                        finally
                        {
                            values_stream.Close();
                            values_reader.Dispose();
                        }



                        for (int j = 1; j < length_train - 1; j++)
                            train[i, values[j] - 1] = 1;

                        // Each channel's header overwrites tf, so after the loop it holds the last
                        // channel's value, and it bounds the binning.
                        tf = values[0];

                        // The mean firing rate in spikes/s: the spike count, the line count less
                        // the header and the final empty line, divided by the duration in seconds.
                        // For example, 502 spikes over 600000 samples at 10000 Hz is 502/60 = 8.37
                        // spikes/s.
                        firing_rate[i] = (length_train - 2) / (durata / freq);
                    }//riempio train


                    //creo argomenti utili per i .for
                    int sum_treno = 0;
                    // Channels whose rate reaches min_rate are the active ones; the others end up
                    // with Inf in every pair.
                    for (int i = 0; i < N; i++)
                    {
                        if (firing_rate[i] >= min_rate) sum_treno++;
                    }

                    int[] ind_treno = new int[sum_treno];
                    int[] ind_notreno = new int[N - sum_treno];

                    int stock_i = 0;
                    int stock_j = 0;
                    // ind_treno lists active channel rows in increasing order.
                    for (int i = 0; i < N; i++)
                    {
                        if (firing_rate[i] >= min_rate)
                        {
                            ind_treno[stock_i] = i;
                            stock_i++;
                        }
                        else
                        {
                            ind_notreno[stock_j] = i;
                            stock_j++;
                        }
                    }//fine creo argomenti utili per i .for

                    //BINNING OF THE SPIKE TRAIN
                    int BIN = (int)Math.Truncate((bintime * freq) / 1000);
                    // BIN is samples per bin and length_bin the whole bins that fit in tf,
                    // leftover samples dropped: 0.3 ms at 10000 Hz gives BIN = 3000/1000 = 3, and
                    // tf 600000 gives 200000 bins.
                    int length_bin = (int)Math.Truncate((double)tf / BIN);

                    // Rows of inactive channels are left all zero.
                    SparseMatrix treno_bin = new SparseMatrix(N, length_bin);
                    for (int i = 0; i < N; i++)
                    {
                        //verifico se il neurone è da elimnare
                        if (aux.contains(ind_treno, i))
                        {
                            for (int j = 0; j < length_bin; j++)
                            {
                                double runn = 0;
                                // A bin holds the spike count over samples j*BIN to j*BIN+BIN-1,
                                // so it can exceed 1.
                                for (int ii = j * BIN; ii < j * BIN + BIN; ii++) runn += train[i, ii];
                                treno_bin[i, j] = runn;
                            }
                        }
                    }//fine BINNING


                    //creo cartella res
                    string res;
                    try
                    {
                        // The bin text is cut to three characters: 0.3 gives JE10000Hz-0.3msec and
                        // 0.25 gives 0.2; a shorter text such as 1 makes Substring throw and the
                        // full text is used.
                        res = address + "/JE" + freq.ToString() + "Hz-" + bintime.ToString().Substring(0, 3) + "msec";
                    }
                    catch
                    {
                        res = address + "/JE" + freq.ToString() + "Hz-" + bintime.ToString() + "msec";
                    }

                    Directory.CreateDirectory(res);


                    double[] I = new double[N * N];
                    double S = 0;
                    int stock2 = 0;

                    // Nelem sizes the delay histogram; because the scan stops at Nelem-1, delays 0
                    // to Nelem-2 bins are counted.
                    int Nelem = int.Parse(textBox4.Text);
                    int[] Actual_delay = new int[Nelem];

                    int[] dim;
                    int [] dimtot = new int[2] { N, N };
                 
                    int _ind;
                    int _j;


                    // Cancellation is checked once per pair, so a cancel takes effect within one
                    // pair's work.
                    for (int aux_index = 0; aux_index < N * N; aux_index++)
                    {

                        if (backgroundWorker1.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // The linear index is passed 1-based; the two returned entries are used as
                        // the channel pair.
                        dim = aux.ind2sub(dimtot, aux_index + 1);
                        _ind = dim[0];
                        _j = dim[1];



                        if (aux.contains(ind_treno, _j) && aux.contains(ind_treno, _ind))
                        {
                            S = 0;
                            stock2 = 0;
                            if (_j != _ind)
                            {
                                for (int i = 0; i < Nelem; i++) Actual_delay[i] = 0;

                                for (int i = 0; i < length_bin; i++)
                                {
                                    if (treno_bin[_j, i] != 0)
                                    {
                                        // The scan starts in the same bin as the spike of _j, so a
                                        // simultaneous spike of _ind counts as delay 0.
                                        int flag2 = i;
                                        int Found_j = 0;
                                        while (flag2 < length_bin && treno_bin[_ind, flag2] == 0 && Found_j <(Nelem-1))
                                        {
                                            Found_j++;
                                            flag2++;
                                        }

                                        // Found_j == Nelem-1 means no spike of _ind lay in the
                                        // window, and flag2 == length_bin that the train ended
                                        // before one did, so the event is left out of both the
                                        // histogram and stock2. With Nelem 10, delays 0..8 are
                                        // counted.
                                        if (Found_j != Nelem - 1 && flag2 < length_bin)
                                        {
                                            Actual_delay[Found_j]++;
                                            stock2++;
                                        }
                                    }
                                }

                                for (int i = 0; i < Nelem; i++)
                                {
                                    // Shannon entropy in bits of the delay distribution with p =
                                    // count/stock2: 4 events split 2 at delay 0 and 2 at delay 1
                                    // give 1 bit, all at one delay give 0. When no event was
                                    // counted every entry is zero and S stays 0.
                                    if (Actual_delay[i] != 0) S = S- ((double)Actual_delay[i] / stock2 * Math.Log((double)Actual_delay[i] / stock2, 2.0));
                                }

                                I[aux_index] = S;
                            }
                        }
                        else
                        {
                            I[aux_index] = Double.PositiveInfinity;
                        }




                        //update progress bar
                        try
                        {
                            // Floored percentage of pairs done: pair 5 of 16 shows 31%. An
                            // exception from Invoke is swallowed and ends the work only when
                            // cancellation was requested.
                            double PerN = (double)(aux_index + 1) / (N * N) * 100d;
                            int pp = (int)Math.Floor(PerN);
                            updateProgressbar(pp, progressBar1);
                            updatetextbox(pp.ToString() + '%', perc);
                        }
                        catch
                        {
                            //stop condition
                            if (backgroundWorker1.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }

                    }



                    //scrivo JE su file txt

                    FileStream je_stream = new FileStream(res + "\\JE.txt", FileMode.Create);
                    // Row i of JE.txt holds I[i*N] to I[i*N+N-1], each followed by a tab, with Inf
                    // for pairs involving an inactive channel.
                    StreamWriter writer = new StreamWriter(je_stream);

                    for (int i = 0; i < N; i++)
                    {
                        for (int j = i * N; j < (i * N) + N; j++)
                        {
                            if (I[j] == double.PositiveInfinity)
                                writer.Write("Inf" + '\t');
                            else
                                writer.Write((I[j].ToString() + '\t').Replace(",", "."));
                        }
                        writer.WriteLine();
                    }

                    writer.Dispose();
                    je_stream.Close();

                    //end
                    stock++;

                    try
                    {
                        // The bar gets the floored value while the text shows the unrounded one: 1
                        // of 3 sets gives a bar of 33 and a text with many decimals.
                        double PerN = (double)stock / total_number_of_experimental_set * 100d;
                        int pp = (int)Math.Floor(PerN);
                        updateProgressbar(pp, progressBar2);
                        updatetextbox(PerN.ToString() + '%', perc2);
                    }
                    catch
                    {
                        //stop condition
                        if (backgroundWorker1.CancellationPending)
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }


            //scrivo log con i parametri

            string pre = Directory.GetParent(form.experiments2[0]).ToString();
            Directory.CreateDirectory(pre);

            // The log goes into the parent of the first experiment folder, the folder Open Results
            // opens; only the last set's folder and electrode numbers are logged.
            FileStream log_file = new FileStream(pre + "\\Log_JE.txt", FileMode.Create);
            StreamWriter log = new StreamWriter(log_file);

            log.WriteLine("Parameters used in the correlation analysis");
            log.WriteLine();
            try
            {
                // The bin is cut to three characters the same way as the result folder name.
                log.WriteLine(("Bin size (ms)" + '\t' + '\t' + '\t' + '\t' + bintime.ToString().Substring(0, 3)));
            }
            catch
            {
                log.WriteLine(("Bin size (ms)" + '\t' + '\t' + '\t' + '\t' + bintime.ToString()));
            }

            log.WriteLine("Sampling Frequency (Hz)" + '\t' + '\t' + '\t' + freq.ToString());
            log.WriteLine("minimum mean firing rate (spike/s)" + '\t' + min_rate.ToString());
            log.WriteLine("peak_train_folder" + '\t' + '\t' + '\t' + address);
            log.WriteLine("Electrodes Selected" + '\n');
            for (int ii = 0; ii < id_el.Length; ii++)
            {
                log.WriteLine(id_el[ii].ToString() + '\n');
            }
            
            
            log.Dispose();
            log_file.Close();
        }

        //the window cannot be moved
        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_MOVE = 0xF010;
            const int WM_NCLBUTTONDOWN = 0x00A1;
            const int HTCAPTION = 2;
            // Dropping the system-menu Move command and left clicks on the title bar keeps the
            // window from being dragged; every other message goes to the base handler.
            if (m.Msg == WM_SYSCOMMAND && m.WParam.ToInt32() == SC_MOVE)
                return;
            if (m.Msg == WM_NCLBUTTONDOWN && m.WParam.ToInt32() == HTCAPTION)
                return;
            base.WndProc(ref m);
        }

        //message shown when the work is finished
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DateTime date2 = System.DateTime.Now;
            // BackgroundWorker raises this event on the thread that started it, so the controls
            // could be set directly here.
            this.updatetextbox(date2.ToString(), END_TIME);
            upLabel(label6, false);
            // A run that failed or was cancelled wrote no complete results: the failure is shown,
            // and neither "Work Finished!" nor Open Results.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, "Computation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (e.Error != null || e.Cancelled) return;
            upLabel(label14, true);
            upButton(button2, true);
        }

        private void JE_FormClosed(object sender, FormClosedEventArgs e)
        {
            base.Dispose();
            // A running worker is asked to stop; DoWork notices at its next pair or progress
            // update. The main window's layout mode is then reapplied and that window activated.
            if (backgroundWorker1.IsBusy)
                backgroundWorker1.CancelAsync();
            if (form.layout_mode == 0 || form.layout_mode == 3)
            {
                form.fullWindowToolStripMenuItem_CheckedChanged(form, e);
            }
            else if (form.layout_mode == 1)
            {
                form.tileVerticallyToolStripMenuItem_Click(form, e);
            }
            else if (form.layout_mode == 2)
            {
                form.tileHorizzontallyToolStripMenuItem_Click(form, e);
            }
            form.Activate();
        }

        private void JE_Resize(object sender, EventArgs e)
        {
            this.ResumeLayout();
        }


        private void button2_Click(object sender, EventArgs e)
        {
            //Open results folder
            // Opens the folder that holds Log_JE.txt.
            string pre = Directory.GetParent(form.experiments2[0]).ToString();
            // Starting a folder path hands it to the shell, which opens it in a file browser.
            Process.Start(pre);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Run-time panels (progress bars, percentages, times, status labels, Open Results) start
        /// hidden and are shown by COMPUTE or on completion. Defaults are 10000 Hz, 0.3 ms bin, 0.1
        /// spikes/s and 10 delay bins, and the fixed tool-window border has no minimize or maximize
        /// boxes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JE));
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.END_TIME = new System.Windows.Forms.TextBox();
            this.START_TIME = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.perc = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button1 = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.experiments_progress = new System.Windows.Forms.Label();
            this.perc2 = new System.Windows.Forms.TextBox();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.experiments_label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label12.Location = new System.Drawing.Point(11, 514);
            this.label12.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 17);
            this.label12.TabIndex = 104;
            this.label12.Text = "End time ";
            this.label12.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label11.Location = new System.Drawing.Point(11, 423);
            this.label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(171, 17);
            this.label11.TabIndex = 103;
            this.label11.Text = "Start time of the Algorithm";
            this.label11.Visible = false;
            // 
            // END_TIME
            // 
            this.END_TIME.Location = new System.Drawing.Point(12, 545);
            this.END_TIME.Margin = new System.Windows.Forms.Padding(4);
            this.END_TIME.Name = "END_TIME";
            this.END_TIME.Size = new System.Drawing.Size(167, 22);
            this.END_TIME.TabIndex = 102;
            this.END_TIME.Visible = false;
            // 
            // START_TIME
            // 
            this.START_TIME.Location = new System.Drawing.Point(15, 455);
            this.START_TIME.Margin = new System.Windows.Forms.Padding(4);
            this.START_TIME.Name = "START_TIME";
            this.START_TIME.Size = new System.Drawing.Size(168, 22);
            this.START_TIME.TabIndex = 101;
            this.START_TIME.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label3.Location = new System.Drawing.Point(12, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(168, 17);
            this.label3.TabIndex = 100;
            this.label3.Text = "Frequency Sampling (Hz)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label2.Location = new System.Drawing.Point(12, 94);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 17);
            this.label2.TabIndex = 99;
            this.label2.Text = "Bin (ms)";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(15, 114);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(165, 22);
            this.textBox3.TabIndex = 98;
            this.textBox3.Text = "0.3";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(12, 48);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(168, 22);
            this.textBox2.TabIndex = 97;
            this.textBox2.Text = "10000";
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(865, 300);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(157, 25);
            this.button2.TabIndex = 110;
            this.button2.Text = "Open Results";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.SaddleBrown;
            this.label6.Location = new System.Drawing.Point(849, 164);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(195, 17);
            this.label6.TabIndex = 109;
            this.label6.Text = "Processing Single Experiment";
            this.label6.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Yellow;
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(899, 251);
            this.label14.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(101, 17);
            this.label14.TabIndex = 108;
            this.label14.Text = "Work Finished!";
            this.label14.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Orchid;
            this.label10.Location = new System.Drawing.Point(1401, 166);
            this.label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 17);
            this.label10.TabIndex = 107;
            this.label10.Text = "Progress";
            this.label10.Visible = false;
            // 
            // perc
            // 
            this.perc.Location = new System.Drawing.Point(1402, 196);
            this.perc.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.perc.Name = "perc";
            this.perc.Size = new System.Drawing.Size(64, 22);
            this.perc.TabIndex = 106;
            this.perc.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(520, 196);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(816, 22);
            this.progressBar1.TabIndex = 105;
            this.progressBar1.Visible = false;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(15, 345);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(169, 41);
            this.button1.TabIndex = 111;
            this.button1.Text = "COMPUTE";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label7.Location = new System.Drawing.Point(12, 164);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(229, 17);
            this.label7.TabIndex = 113;
            this.label7.Text = "Minimum Mean Firing Rate(spike/s)";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(15, 196);
            this.textBox1.Margin = new System.Windows.Forms.Padding(4);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(168, 22);
            this.textBox1.TabIndex = 112;
            this.textBox1.Text = "0.1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label1.Location = new System.Drawing.Point(13, 251);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(237, 17);
            this.label1.TabIndex = 115;
            this.label1.Text = "Max range to search for the cISI(bin)";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(16, 283);
            this.textBox4.Margin = new System.Windows.Forms.Padding(4);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(168, 22);
            this.textBox4.TabIndex = 114;
            this.textBox4.Text = "10";
            // 
            // experiments_progress
            // 
            this.experiments_progress.AutoSize = true;
            this.experiments_progress.BackColor = System.Drawing.Color.Orchid;
            this.experiments_progress.Location = new System.Drawing.Point(1403, 388);
            this.experiments_progress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.experiments_progress.Name = "experiments_progress";
            this.experiments_progress.Size = new System.Drawing.Size(65, 17);
            this.experiments_progress.TabIndex = 119;
            this.experiments_progress.Text = "Progress";
            this.experiments_progress.Visible = false;
            // 
            // perc2
            // 
            this.perc2.Location = new System.Drawing.Point(1404, 418);
            this.perc2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.perc2.Name = "perc2";
            this.perc2.Size = new System.Drawing.Size(64, 22);
            this.perc2.TabIndex = 118;
            this.perc2.Visible = false;
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(520, 418);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(816, 22);
            this.progressBar2.TabIndex = 117;
            this.progressBar2.Visible = false;
            // 
            // experiments_label
            // 
            this.experiments_label.AutoSize = true;
            this.experiments_label.BackColor = System.Drawing.Color.SaddleBrown;
            this.experiments_label.Location = new System.Drawing.Point(886, 378);
            this.experiments_label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.experiments_label.Name = "experiments_label";
            this.experiments_label.Size = new System.Drawing.Size(124, 17);
            this.experiments_label.TabIndex = 116;
            this.experiments_label.Text = "Total experiments ";
            this.experiments_label.Visible = false;
            // 
            // JE
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(1543, 723);
            this.Controls.Add(this.experiments_progress);
            this.Controls.Add(this.perc2);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.experiments_label);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.perc);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.END_TIME);
            this.Controls.Add(this.START_TIME);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JE";
            this.Text = "JE";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.JE_FormClosed);
            this.Load += new System.EventHandler(this.JE_Load);
            this.Resize += new System.EventHandler(this.JE_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }


    }
}
