namespace ToolConnect
{
    partial class Form_main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_main));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.openFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizzontallyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.crossPartialCorrelationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cCPCFrequencyDomainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cCTimeDomainToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mutualInformationTransferEntropyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jointEntropyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.computeThreshCMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drawCorrelogramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.graphTheoryAnalysisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rasterPlotToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolConnectWELSAREXDramedorVersion100BetaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.temp = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.picture = new System.Windows.Forms.PictureBox();
            this.Lab = new System.Windows.Forms.Label();
            this.check_array = new System.Windows.Forms.Panel();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
            this.check_array.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.FloralWhite;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFilesToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.openWindowToolStripMenuItem,
            this.crossPartialCorrelationToolStripMenuItem,
            this.mutualInformationTransferEntropyToolStripMenuItem,
            this.jointEntropyToolStripMenuItem,
            this.computeThreshCMToolStripMenuItem,
            this.drawCorrelogramToolStripMenuItem,
            this.graphTheoryAnalysisToolStripMenuItem,
            this.rasterPlotToolStripMenuItem,
            this.infoToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.MdiWindowListItem = this.openWindowToolStripMenuItem;
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1443, 28);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // openFilesToolStripMenuItem
            // 
            this.openFilesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchFolderToolStripMenuItem});
            this.openFilesToolStripMenuItem.Name = "openFilesToolStripMenuItem";
            this.openFilesToolStripMenuItem.Size = new System.Drawing.Size(90, 24);
            this.openFilesToolStripMenuItem.Text = "Open Files";
            // 
            // searchFolderToolStripMenuItem
            // 
            this.searchFolderToolStripMenuItem.Name = "searchFolderToolStripMenuItem";
            this.searchFolderToolStripMenuItem.Size = new System.Drawing.Size(174, 26);
            this.searchFolderToolStripMenuItem.Text = "Search Folder";
            this.searchFolderToolStripMenuItem.Click += new System.EventHandler(this.searchFolderToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.CheckOnClick = true;
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tileVerticallyToolStripMenuItem,
            this.tileHorizzontallyToolStripMenuItem,
            this.fullWindowToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // tileVerticallyToolStripMenuItem
            // 
            this.tileVerticallyToolStripMenuItem.CheckOnClick = true;
            this.tileVerticallyToolStripMenuItem.Name = "tileVerticallyToolStripMenuItem";
            this.tileVerticallyToolStripMenuItem.Size = new System.Drawing.Size(193, 26);
            this.tileVerticallyToolStripMenuItem.Text = "Tile Vertically";
            this.tileVerticallyToolStripMenuItem.CheckedChanged += new System.EventHandler(this.tileVerticallyToolStripMenuItem_Click);
            // 
            // tileHorizzontallyToolStripMenuItem
            // 
            this.tileHorizzontallyToolStripMenuItem.CheckOnClick = true;
            this.tileHorizzontallyToolStripMenuItem.Name = "tileHorizzontallyToolStripMenuItem";
            this.tileHorizzontallyToolStripMenuItem.Size = new System.Drawing.Size(193, 26);
            this.tileHorizzontallyToolStripMenuItem.Text = "Tile Horizontally";
            this.tileHorizzontallyToolStripMenuItem.CheckedChanged += new System.EventHandler(this.tileHorizzontallyToolStripMenuItem_Click);
            // 
            // fullWindowToolStripMenuItem
            // 
            this.fullWindowToolStripMenuItem.Checked = true;
            this.fullWindowToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fullWindowToolStripMenuItem.Name = "fullWindowToolStripMenuItem";
            this.fullWindowToolStripMenuItem.ShowShortcutKeys = false;
            this.fullWindowToolStripMenuItem.Size = new System.Drawing.Size(193, 26);
            this.fullWindowToolStripMenuItem.Text = "Full Window";
            this.fullWindowToolStripMenuItem.CheckedChanged += new System.EventHandler(this.fullWindowToolStripMenuItem_CheckedChanged);
            // 
            // openWindowToolStripMenuItem
            // 
            this.openWindowToolStripMenuItem.Name = "openWindowToolStripMenuItem";
            this.openWindowToolStripMenuItem.Size = new System.Drawing.Size(116, 24);
            this.openWindowToolStripMenuItem.Text = "Open Window";
            // 
            // crossPartialCorrelationToolStripMenuItem
            // 
            this.crossPartialCorrelationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cCPCFrequencyDomainToolStripMenuItem,
            this.cCTimeDomainToolStripMenuItem});
            this.crossPartialCorrelationToolStripMenuItem.Name = "crossPartialCorrelationToolStripMenuItem";
            this.crossPartialCorrelationToolStripMenuItem.Size = new System.Drawing.Size(181, 24);
            this.crossPartialCorrelationToolStripMenuItem.Text = "Cross/Partial Correlation";
            // 
            // cCPCFrequencyDomainToolStripMenuItem
            // 
            this.cCPCFrequencyDomainToolStripMenuItem.Name = "cCPCFrequencyDomainToolStripMenuItem";
            this.cCPCFrequencyDomainToolStripMenuItem.Size = new System.Drawing.Size(253, 26);
            this.cCPCFrequencyDomainToolStripMenuItem.Text = "CC/PC Frequency Domain";
            this.cCPCFrequencyDomainToolStripMenuItem.Click += new System.EventHandler(this.cCPCFrequencyDomainToolStripMenuItem_Click);
            // 
            // cCTimeDomainToolStripMenuItem
            // 
            this.cCTimeDomainToolStripMenuItem.Name = "cCTimeDomainToolStripMenuItem";
            this.cCTimeDomainToolStripMenuItem.Size = new System.Drawing.Size(253, 26);
            this.cCTimeDomainToolStripMenuItem.Text = "CC Time Domain";
            this.cCTimeDomainToolStripMenuItem.Click += new System.EventHandler(this.cCTimeDomainToolStripMenuItem_Click);
            // 
            // mutualInformationTransferEntropyToolStripMenuItem
            // 
            this.mutualInformationTransferEntropyToolStripMenuItem.Name = "mutualInformationTransferEntropyToolStripMenuItem";
            this.mutualInformationTransferEntropyToolStripMenuItem.Size = new System.Drawing.Size(128, 24);
            this.mutualInformationTransferEntropyToolStripMenuItem.Text = "Transfer Entropy";
            this.mutualInformationTransferEntropyToolStripMenuItem.Click += new System.EventHandler(this.mutualInformationTransferEntropyToolStripMenuItem_Click);
            // 
            // jointEntropyToolStripMenuItem
            // 
            this.jointEntropyToolStripMenuItem.Name = "jointEntropyToolStripMenuItem";
            this.jointEntropyToolStripMenuItem.Size = new System.Drawing.Size(107, 24);
            this.jointEntropyToolStripMenuItem.Text = "Joint Entropy";
            this.jointEntropyToolStripMenuItem.Click += new System.EventHandler(this.jointEntropyToolStripMenuItem_Click);
            // 
            // computeThreshCMToolStripMenuItem
            // 
            this.computeThreshCMToolStripMenuItem.Name = "computeThreshCMToolStripMenuItem";
            this.computeThreshCMToolStripMenuItem.Size = new System.Drawing.Size(157, 24);
            this.computeThreshCMToolStripMenuItem.Text = "Compute/Thresh CM";
            this.computeThreshCMToolStripMenuItem.Click += new System.EventHandler(this.computeThreshCMToolStripMenuItem_Click);
            // 
            // drawCorrelogramToolStripMenuItem
            // 
            this.drawCorrelogramToolStripMenuItem.Name = "drawCorrelogramToolStripMenuItem";
            this.drawCorrelogramToolStripMenuItem.Size = new System.Drawing.Size(135, 24);
            this.drawCorrelogramToolStripMenuItem.Text = "Plot Correlogram";
            this.drawCorrelogramToolStripMenuItem.Click += new System.EventHandler(this.drawCorrelogramToolStripMenuItem_Click);
            // 
            // graphTheoryAnalysisToolStripMenuItem
            // 
            this.graphTheoryAnalysisToolStripMenuItem.Name = "graphTheoryAnalysisToolStripMenuItem";
            this.graphTheoryAnalysisToolStripMenuItem.Size = new System.Drawing.Size(167, 24);
            this.graphTheoryAnalysisToolStripMenuItem.Text = "Graph Theory Analysis";
            this.graphTheoryAnalysisToolStripMenuItem.Click += new System.EventHandler(this.graphTheoryAnalysisToolStripMenuItem_Click);
            // 
            // rasterPlotToolStripMenuItem
            // 
            this.rasterPlotToolStripMenuItem.Name = "rasterPlotToolStripMenuItem";
            this.rasterPlotToolStripMenuItem.Size = new System.Drawing.Size(92, 24);
            this.rasterPlotToolStripMenuItem.Text = "Raster Plot";
            this.rasterPlotToolStripMenuItem.Click += new System.EventHandler(this.rasterPlotToolStripMenuItem_Click);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolConnectWELSAREXDramedorVersion100BetaToolStripMenuItem});
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(47, 24);
            this.infoToolStripMenuItem.Text = "Info";
            // 
            // toolConnectWELSAREXDramedorVersion100BetaToolStripMenuItem
            // 
            this.toolConnectWELSAREXDramedorVersion100BetaToolStripMenuItem.Name = "toolConnectWELSAREXDramedorVersion100BetaToolStripMenuItem";
            this.toolConnectWELSAREXDramedorVersion100BetaToolStripMenuItem.Size = new System.Drawing.Size(364, 26);
            this.toolConnectWELSAREXDramedorVersion100BetaToolStripMenuItem.Text = "ToolConnect, WELSAREX Dramedor, Version 2.00 beta";
            // 
            // textBox1
            // 
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(682, 105);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(325, 22);
            this.textBox1.TabIndex = 8;
            this.textBox1.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Silver;
            this.label1.Location = new System.Drawing.Point(-3, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(323, 1009);
            this.label1.TabIndex = 12;
            // 
            // temp
            // 
            this.temp.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.temp.Location = new System.Drawing.Point(0, 0);
            this.temp.Name = "temp";
            this.temp.Size = new System.Drawing.Size(150, 34);
            this.temp.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 17);
            this.label2.TabIndex = 13;
            this.label2.Text = "Folder Selected";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(536, 144);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(220, 17);
            this.label3.TabIndex = 14;
            this.label3.Text = "label3";
            this.label3.Visible = false;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(9, 595);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(308, 21);
            this.label5.TabIndex = 20;
            this.label5.Text = " right mouse button to open the selection menu";
            this.label5.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(67, 4);
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(984, 262);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(100, 22);
            this.textBox2.TabIndex = 16;
            this.textBox2.Visible = false;
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(907, 500);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(100, 22);
            this.textBox3.TabIndex = 17;
            this.textBox3.Visible = false;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(730, 327);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(100, 22);
            this.textBox4.TabIndex = 21;
            this.textBox4.Visible = false;
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(246, 117);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(57, 22);
            this.textBox5.TabIndex = 22;
            this.textBox5.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 117);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(155, 17);
            this.label6.TabIndex = 23;
            this.label6.Text = "Number of Experiments";
            this.label6.Visible = false;
            // 
            // textBox6
            // 
            this.textBox6.Enabled = false;
            this.textBox6.Location = new System.Drawing.Point(12, 76);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(302, 22);
            this.textBox6.TabIndex = 24;
            this.textBox6.Visible = false;
            this.textBox6.TextChanged += new System.EventHandler(this.textBox6_TextChanged);
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(30, 486);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(273, 24);
            this.label7.TabIndex = 25;
            this.label7.Text = "Experimental Set-up Unknown  ";
            this.label7.Visible = false;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(103, 526);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(114, 24);
            this.label8.TabIndex = 26;
            this.label8.Text = "Analysis Allowed";
            this.label8.Visible = false;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Silver;
            this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
            this.label4.Location = new System.Drawing.Point(-3, 177);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(323, 300);
            this.label4.TabIndex = 15;
            // 
            // picture
            // 
            this.picture.Location = new System.Drawing.Point(34, 37);
            this.picture.Name = "picture";
            this.picture.Size = new System.Drawing.Size(236, 210);
            this.picture.TabIndex = 2;
            this.picture.TabStop = false;
            this.picture.Visible = false;
            // 
            // Lab
            // 
            this.Lab.AutoSize = true;
            this.Lab.BackColor = System.Drawing.Color.LightCoral;
            this.Lab.Location = new System.Drawing.Point(145, 138);
            this.Lab.Name = "Lab";
            this.Lab.Size = new System.Drawing.Size(46, 17);
            this.Lab.TabIndex = 1;
            this.Lab.Text = "label9";
            this.Lab.Visible = false;
            // 
            // check_array
            // 
            this.check_array.BackColor = System.Drawing.SystemColors.ControlLight;
            this.check_array.Controls.Add(this.Lab);
            this.check_array.Controls.Add(this.picture);
            this.check_array.Location = new System.Drawing.Point(0, 646);
            this.check_array.Name = "check_array";
            this.check_array.Size = new System.Drawing.Size(318, 278);
            this.check_array.TabIndex = 27;
            this.check_array.Visible = false;
            // 
            // Form_main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1443, 899);
            this.Controls.Add(this.check_array);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBox6);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBox5);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form_main";
            this.Text = "ToolConnect";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_main_FormClosed);
            this.Load += new System.EventHandler(this.Form_main_Load);
            this.Resize += new System.EventHandler(this.Form_main_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
            this.check_array.ResumeLayout(false);
            this.check_array.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem openFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem computeThreshCMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolConnectWELSAREXDramedorVersion100BetaToolStripMenuItem;
        public System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripMenuItem searchFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem crossPartialCorrelationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mutualInformationTransferEntropyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem jointEntropyToolStripMenuItem;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileHorizzontallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileVerticallyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fullWindowToolStripMenuItem;

        public System.Windows.Forms.TextBox textBox2;
        public  System.Windows.Forms.TextBox textBox3;
        public System.Windows.Forms.TextBox textBox4;
        public System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStripMenuItem cCPCFrequencyDomainToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cCTimeDomainToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem drawCorrelogramToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem graphTheoryAnalysisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rasterPlotToolStripMenuItem;
        private System.Windows.Forms.PictureBox picture;
        private System.Windows.Forms.Label Lab;
        private System.Windows.Forms.Panel check_array;
    }
}
