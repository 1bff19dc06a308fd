/*
 * Lets the user narrow form.experiments before a load goes on, and reports the outcome through
 * form's fields: either a shorter experiments list with its count, or
 * not_confirm_experiment_selection set to 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ToolConnect
{
    /// <summary>
    /// Modal dialog shown while a folder loads: one check box per experiment folder, all checked
    /// at start. OK narrows the main window's experiments to the checked ones; Cancel or closing
    /// the dialog sets not_confirm_experiment_selection, which abandons the load.
    /// </summary>
    public class Select_experiments : Form
    {
        public Form_main form;
        private CheckedListBox checkedListBox1;
        private Button button1;
        private Button button2;
        private Label label1;

        public Select_experiments()
        {
            InitializeComponent();
        }

        private void Select_experiments_Load(object sender, EventArgs e)
        {
            foreach (string experiment in form.experiments)
                checkedListBox1.Items.Add(Path.GetFileName(experiment), true);
        }

        //OK: keep the checked experiments
        private void button1_Click(object sender, EventArgs e)
        {
            // CheckedIndices come in list order, and the items were added in the order of
            // form.experiments, so each index maps back to its folder and the original order is
            // kept.
            form.experiments = checkedListBox1.CheckedIndices.Cast<int>().Select(i => form.experiments[i]).ToArray();
            form.number_experiments = form.experiments.Length;
            // Setting DialogResult closes the modal dialog, so FormClosed then sees OK.
            DialogResult = DialogResult.OK;
        }

        //Cancel or closing the window abandons the load
        private void Select_experiments_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                form.not_confirm_experiment_selection = 1;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Text = "Select the experiments to analyze";
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Location = new System.Drawing.Point(12, 35);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(300, 200);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(156, 245);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 28);
            this.button1.Text = "OK";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(237, 245);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 28);
            this.button2.Text = "Cancel";
            // 
            // Select_experiments
            // 
            this.AcceptButton = this.button1;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(324, 285);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Select_experiments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Experiments";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Select_experiments_FormClosed);
            this.Load += new System.EventHandler(this.Select_experiments_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
