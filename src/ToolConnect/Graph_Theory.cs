/*
 * Computes graph measures of one connectivity matrix per set. The user browses to a matrix in one
 * set, and read_inputs turns that path into one relative to its set. compute_set joins that
 * relative path to each set's folder, so every set must hold a matrix of the same name at the same
 * place. It then parses the N x N matrix, hands it to statistic_computing, and writes the checked
 * averages it returns to Graph_Theory.txt beside the matrix.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MathNet.Numerics.LinearAlgebra.Double;

namespace ToolConnect
{
    /// <summary>
    /// Graph theory measures of a connectivity matrix: the user picks one matrix file in one set,
    /// the file at the same place in every set is read and given to
    /// add_on_function.statistic_computing, which writes Degree.txt and Path_Length.txt beside it;
    /// the chosen averages go beside them in Graph_Theory.txt.
    /// </summary>
    public class Graph_Theory : Compute_window
    {
        private TextBox textBox1;
        private Button button3;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private CheckBox checkBox5;
        //place of the matrix file under its set
        private string relative;

        public Graph_Theory()
        {
            this.Text = "Graph Theory Analysis";
            tag = "GT";
            textBox1 = add_input("Matrix file (in one set)", "");
            button3 = add_input("", new Button { Text = "Browse...", BackColor = System.Drawing.SystemColors.ButtonFace });
            button3.Click += new System.EventHandler(this.button3_Click);
            checkBox1 = add_input("", new CheckBox { Text = "Clustering coefficient", Checked = true });
            checkBox2 = add_input("", new CheckBox { Text = "Path length", Checked = true });
            checkBox3 = add_input("", new CheckBox { Text = "Number of links", Checked = true });
            checkBox4 = add_input("", new CheckBox { Text = "Number of active neurons", Checked = true });
            checkBox5 = add_input("", new CheckBox { Text = "Degree", Checked = true });
            add_compute_controls();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = "Matrix (*.txt)|*.txt" };
            // When experiments are loaded, the dialog opens in the folder that holds the first
            // experiment.
            if (form.experiments2 != null) dialog.InitialDirectory = Directory.GetParent(form.experiments2[0]).ToString();
            if (dialog.ShowDialog() == DialogResult.OK) textBox1.Text = dialog.FileName;
        }

        protected override void read_inputs()
        {
            string file = Path.GetFullPath(textBox1.Text);
            // The separator is appended so that a set named set1 does not match a file under
            // set10; First throws if the file lies under none of the sets.
            string set = copied_sets().First(s => file.StartsWith(s + Path.DirectorySeparatorChar));
            // E.g. the set /data/set1 and the file /data/set1/CC/TCM.txt give CC/TCM.txt.
            relative = file.Substring(set.Length + 1);
        }

        protected override string[] log_parameters()
        {
            return new[] { "Matrix file\t\t\t\t" + relative }
                .Concat(new[] { checkBox1, checkBox2, checkBox3, checkBox4, checkBox5 }.Where(c => c.Checked).Select(c => c.Text)).ToArray();
        }

        protected override void compute_set(string address, int N)
        {
            LibraryRalmetec.add_on_function aux = new LibraryRalmetec.add_on_function();
            string file = Path.Combine(address, relative);
            id_el = aux.electrode_numbers(Directory.GetFiles(address));
            //N x N, tab separated
            SparseMatrix TCM = new SparseMatrix(N, N);
            string[] lines = File.ReadAllLines(file);
            for (int i = 0; i < N; i++)
            {
                // Empty entries are dropped, so a trailing tab at the end of a line adds no
                // column; only the first N lines and N values per line are read, and a shorter
                // file throws.
                string[] values = lines[i].Split(new[] { '\t' }, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < N; j++) TCM[i, j] = double.Parse(values[j]);
            }
            // functionals is read below at index 0 for clustering coefficient, 1 for path length,
            // 2 for number of links and 3 for active neurons, each only when its box is checked.
            double[] functionals = aux.statistic_computing(file, TCM, N, checkBox1.Checked, checkBox2.Checked, checkBox4.Checked, checkBox3.Checked, checkBox5.Checked);

            // The file is created afresh in the matrix's folder for each set, replacing any
            // earlier one.
            StreamWriter writer = new StreamWriter(Directory.GetParent(file) + "/Graph_Theory.txt");
            if (checkBox1.Checked) writer.WriteLine("Clustering coefficient\t" + functionals[0]);
            if (checkBox2.Checked) writer.WriteLine("Path length\t" + functionals[1]);
            if (checkBox3.Checked) writer.WriteLine("Number of links\t" + functionals[2]);
            if (checkBox4.Checked) writer.WriteLine("Number of active neurons\t" + functionals[3]);
            writer.Dispose();
            progress(1, 1);
        }
    }
}
