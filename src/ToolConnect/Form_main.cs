/*
 * Lets the user pick a root data folder, choose electrodes or grid points on one of several array
 * layouts, and copy the matching files into a time-stamped results tree; each analysis window
 * opened from the menu receives a reference to this form. Picking a folder writes textBox6, and
 * its TextChanged handler counts the files under root, first subfolder, its first subfolder and
 * that one's first subfolder, runs the Select_experiments dialog, then by that count builds a
 * checkbox grid or a 64 by 64 pixel grid, or copies every file at once. The Selection Completed
 * context item copies the chosen files for every batch and records the results folders in
 * experiments2. New Selection closes the analysis windows, reopens fresh ones of three types and
 * deletes the copies through delete_all. Layout handlers place MDI children in the area to the
 * right of a grey strip one fifth of the load-time width wide.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MathNet.Numerics;
using Control = System.Windows.Forms.Control;
using MathNet.Numerics.IntegralTransforms;
using System.Text.RegularExpressions;
using System.Numerics;

namespace ToolConnect
{
    public partial class Form_main : Form
    {
        /// <summary>
        /// Floating hover tag that shows the Name of the checkbox under the cursor. It is added to
        /// check_array while the cursor is near a box and removed otherwise, and a Controls.Clear
        /// on a new folder also removes it until it is added back.
        /// </summary>
        TextBox temp;

        /// <summary>
        /// Reference image for the pixel grid: 64 by 64 cells at a 3 px pitch, with only pixel (3x,
        /// 3y) of each cell painted black. A grid point counts as selected only where selected_grid
        /// differs from this bitmap.
        /// </summary>
        Bitmap empty_grid = new Bitmap(192, 192);
        /// <summary>
        /// 0 when the selection is made with checkboxes, 1 when it is made on the pixel grid;
        /// Tool_Click_1, Tool_Click_2 and Tool_Click_3 branch on it.
        /// </summary>
        int flag_is_APS;

        /// <summary>
        /// Row and column, 1-based, of the pixel-grid cell under the cursor, shown in Lab.
        /// </summary>
        int pos1;
        int pos2;
        /// <summary>
        /// Scratch point holding the top-left corner of rect while dragging on the pixel grid.
        /// </summary>
        Point pos;
        /// <summary>
        /// Working copy of empty_grid with chosen electrodes painted light blue.
        /// </summary>
        Bitmap selected_grid;
        /// <summary>
        /// Experiment folders directly under the chosen root, sorted without regard to case so the
        /// dialog and both copy loops walk them in the same order.
        /// </summary>
        public string[] experiments;
        /// <summary>
        /// Experiment folders found under the results root after a copy; delete_all walks these,
        /// and it stays null until a copy has run.
        /// </summary>
        public string[] experiments2;
        /// <summary>
        /// Count of entries in experiments; the copy loops and delete_all iterate this many times,
        /// and it is set to 0 when reading the experiments fails.
        /// </summary>
        public int number_experiments;
        /// <summary>
        /// 0 full window, 1 tiled vertically, 2 tiled horizontally; 3 is the starting value, which
        /// Form_main_Resize treats like 0.
        /// </summary>
        public int layout_mode = 3;
        /// <summary>
        /// Set to 1 once the four context items are added and their handlers attached, so choosing
        /// another folder does not add four more items or attach the handlers a second time.
        /// </summary>
        private int already_selected = 0;
        /// <summary>
        /// Public flag read after the experiment dialog closes; a value of 1 abandons the chosen
        /// folder before any grid is built.
        /// </summary>
        public int not_confirm_experiment_selection = 0;
        /// <summary>
        /// Current drag rectangle, shared by the checkbox panel and the pixel grid.
        /// </summary>
        Rectangle rect = new Rectangle();
        /// <summary>
        /// 0 when no usable layout was built, 1 when a grid waits for a selection, 2 when all files
        /// were copied without a grid.
        /// </summary>
        public int correct_folder_selected = 0;
        /// <summary>
        /// Form size captured in Form_main_Load; all strip and child-window sizes are computed from
        /// these values, not from the current size.
        /// </summary>
        int initial_width;
        private int initial_height = 0;
        /// <summary>
        /// Checkboxes of the current grid, allocated with one slot per grid position, so positions
        /// that get no box stay null.
        /// </summary>
        private CheckBox[] button;
        /// <summary>
        /// Items of the right-click menu on check_array: select all, deselect all, selection
        /// completed and new selection, in that order, which the code addresses by index 0 to 3.
        /// </summary>
        ToolStripMenuItem toolStripMenuItem1 = new ToolStripMenuItem();
        ToolStripMenuItem toolStripMenuItem2 = new ToolStripMenuItem();
        ToolStripMenuItem toolStripMenuItem3 = new ToolStripMenuItem();
        ToolStripMenuItem toolStripMenuItem4 = new ToolStripMenuItem();
        /// <summary>
        /// True while the left button is held down for a drag on either the panel or the picture.
        /// </summary>
        bool isDown = false;
        /// <summary>
        /// Cursor position where the current drag began.
        /// </summary>
        int initialX = 0;
        int initialY = 0;
        /// <summary>
        /// Pen and brush reused by picture_Paint on every repaint during a pixel-grid drag.
        /// </summary>
        Pen selection_pen = new Pen(Color.Black, 2);
        SolidBrush brush1 = new SolidBrush(Color.LightPink);
        // Font of the hover tag, made once rather than on every mouse move.
        Font hover_font = new Font("Microsoft Sans Serif", 10.1F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        /// <summary>
        /// Root folder path as typed into textBox6. The results root is this string with "_Results"
        /// and a time stamp appended, so it sits beside the root: a root ending in "run" gives a
        /// sibling folder whose name starts "run_Results".
        /// </summary>
        string main_folder;
        /// <summary>
        /// Results root of the latest copy, rebuilt for every batch from main_folder and one time
        /// stamp.
        /// </summary>
        string parent_new;
        /// <summary>
        /// Graphics used only inside check_array_Paint, created and disposed on each paint.
        /// </summary>
        Graphics formGraphics;

        /// <summary>
        /// Only builds the designer controls; sizes that depend on the screen are set later in
        /// Form_main_Load.
        /// </summary>
        public Form_main()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Deletes the copied files before ending the application, so the results folders are left
        /// without files; Application.Exit also closes any MDI children still open.
        /// </summary>
        private void Form_main_FormClosed(object sender, FormClosedEventArgs e)
        {
            delete_all();
            Application.Exit();
        }

        /// <summary>
        /// Runs whenever the folder path in textBox6 changes. It checks the folder shape, asks
        /// which experiments to use, then by the file count of the first plate folder builds a
        /// checkbox grid or the pixel grid in check_array, or copies everything at once.
        /// Tool_Click_3 later relies on textBox3, experiments, number_experiments, main_folder and
        /// flag_is_APS as set here.
        /// </summary>
        private void textBox6_TextChanged(object sender, EventArgs e)
        {
           
            // Cancelling the experiment dialog sets the text back to empty, which enters this
            // handler again; that call does nothing here.
            if(textBox6.Text != "")
            {
               
                // Removes the previous grid, including picture and Lab, which the pixel branch
                // adds back.
                check_array.Controls.Clear();
                label7.Visible = false;
                not_confirm_experiment_selection = 0;
                correct_folder_selected = 0;
                // j and k size check_array: its top is at half the load-time height and its width
                // is one fifth of the load-time width.
                int j = initial_height;
                int k = initial_width;
                check_array.TabIndex = 2;
                label2.Visible = true;
                label3.Text = "Select the electrodes to analyze";
                int i=0;
                string title1 = textBox6.Text;
                main_folder = title1;
                string dirs, dirs2, dirs3;
                string[] files;
               
               
                // Each level takes only its first subfolder, so an empty level throws, is caught,
                // and the user is warned before anything changes on disk.
                try
                {
                    dirs = Directory.GetDirectories(title1)[0];//get the path of Group A
                    dirs2 = Directory.GetDirectories(dirs)[0];//get the path of Batch A
                    dirs3 = Directory.GetDirectories(dirs2)[0];//get the path of Plate A
                    files = Directory.GetFiles(dirs3);//files are all the files contains in each batches
                    // Sorted by name, as Windows lists them, so positions pick the same electrodes
                    // on every system.
                    Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                }
                catch
                {
                    MessageBox.Show("The folder selected does not respect the input format requirements", "Input format not correct" , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Centres label3 horizontally in the left strip, ten pixels below the middle. With
                // a load-time width of 1600 the strip is 320 wide, and a 220 px label gets x = 50.
                label3.Location = new Point((int) Math.Round((initial_width/5.0-label3.Size.Width)/2.0), (int) (Math.Round(initial_height/2.0) + 10));
                label5.Location = new Point((int)Math.Round((initial_width / 5.0 - label5.Size.Width) / 2.0), (int)(Math.Round(initial_height / 2.0) + 50));

                textBox5.Visible = false;
                label6.Visible = false;
                label5.Visible = false;
                label3.Visible = false;

                // The file count of the first plate folder alone chooses the layout; Tool_Click_3
                // reads it back from textBox3 for every batch.
                int k_channels = files.Length;

                textBox3.Text = k_channels.ToString();

                textBox1.Text = dirs3;

                

                // A failure anywhere in this block, including after the dialog, leaves
                // number_experiments at 0, so the copy loops that follow run no times.
                try//get experiments type
                {
                    experiments = Directory.GetDirectories(title1);
                    Array.Sort(experiments, StringComparer.OrdinalIgnoreCase);
                    number_experiments = experiments.Length;
                    // The dialog is modal and receives this form, so control returns here only
                    // after it closes.
                    Select_experiments b = new Select_experiments();
                    b.form = this;
                    b.Activate();
                    b.ShowDialog();
                    string dirs4 = Directory.GetDirectories(experiments[0])[0];
                    string dirs5 = Directory.GetDirectories(dirs4)[0];
                    textBox1.Text = dirs5;
                    // Clearing textBox6 re-enters this handler, which stops at the empty-text
                    // check; the return here skips the grid building.
                    if (not_confirm_experiment_selection == 1)
                    {
                        textBox6.Visible = false;
                        textBox6.Text = "";
                        return;
                    }

                }
                catch
                {
                    correct_folder_selected = 0;
                    number_experiments = 0;

                }


                

                // Runs only for the first folder; later folders reuse the same items and handlers.
                if (already_selected == 0)
                {
                    toolStripMenuItem1.Text = "Select all the electrodes";
                    toolStripMenuItem2.Text = "Deselect all";
                    toolStripMenuItem3.Text = "Selection Completed";
                    toolStripMenuItem4.Text = "New Selection";
                    contextMenuStrip1.Items.Add(toolStripMenuItem1);
                    contextMenuStrip1.Items.Add(toolStripMenuItem2);
                    contextMenuStrip1.Items.Add(toolStripMenuItem3);
                    contextMenuStrip1.Items.Add(toolStripMenuItem4);
                    // New Selection stays hidden until Tool_Click_3 has copied a selection.
                    contextMenuStrip1.Items[3].Visible = false;
                    check_array.ContextMenuStrip = contextMenuStrip1;
                    toolStripMenuItem1.Click += new System.EventHandler(this.Tool_Click_1);
                    toolStripMenuItem2.Click += new System.EventHandler(this.Tool_Click_2);
                    toolStripMenuItem3.Click += new System.EventHandler(this.Tool_Click_3);
                    toolStripMenuItem4.Click += new System.EventHandler(this.Tool_Click_4);
                    already_selected = 1;
                }

                              
               
                

                // The file count picks the grid. 60 files sit on 8x8 with the four corners empty,
                // and 120 sit on 12x12 with 24 cut positions. 252 sit on 16x16 with four corners
                // empty, and 240 sit on 16x16 with 16 positions empty. 4095 sit on a 64x64 pixel
                // grid whose first cell has no file, and 4 sit on a 2x2 grid. A count that does not
                // resolve to 4, 64, 144, 256 or 4096 reaches the final else, which copies every
                // file without a grid.
                switch (k_channels)
                {
                    case 60:
                        i = 64;
                        break;
                    case 120:
                        i = 144;
                        break;
                    case 252: //case for MEA256
                        i = 256;
                        break;
                    case 240: //other case for MEA256
                        i = 256;
                        break;
                    case 4095:
                        i = 4096;
                        break;
                    case 4:
                        i = 4;
                        break;
                    default:
                        i = k_channels;
                        break;
                }

                // Checkbox layouts detach the pixel-grid handlers, so a pixel grid used for an
                // earlier folder stops reacting; removing a handler that was never attached does
                // nothing.
                if (i == 4 || i == 64 || i==144 || i==256)
                {

                    flag_is_APS = 0;

                    picture.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
                    picture.MouseClick -= new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);
                    picture.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.picture_MouseDown);
                    picture.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.Picture_MouseUp);
                    picture.MouseEnter -= new System.EventHandler(this.pictureBox1_MouseEnter);
                    picture.MouseLeave -= new System.EventHandler(this.picture_MouseLeave);
                    picture.Paint -= new PaintEventHandler(this.picture_Paint);

                    
                    

                    check_array.Visible = true;
                    // Puts the panel in the lower half of the left strip. With a load-time size of
                    // 1600 by 900 it sits at y 450 and measures 320 by 450.
                    check_array.Location = new Point(0, (int)Math.Round(j / 2.0));
                    check_array.Size = new Size((int)Math.Round(k / 5.0,MidpointRounding.AwayFromZero), (int) Math.Round(j / 2.0,MidpointRounding.AwayFromZero));
                    check_array.BackColor = System.Drawing.Color.Silver;
                    check_array.MouseDown += new MouseEventHandler(this.check_array_MouseDown);
                    check_array.MouseMove += new MouseEventHandler(this.check_array_MouseMove);
                    check_array.MouseUp += new MouseEventHandler(this.check_array_MouseUp);
                    check_array.Paint += new PaintEventHandler(this.check_array_Paint);
                    
                    // Sized to the full grid, 64, 144 or 256, while only 60, 120, 240 or 252 boxes
                    // are created; the selection handlers enumerate check_array.Controls, not this
                    // array.
                    button = new CheckBox[i];
                    // The hover tag is styled and added hidden here; check_array_MouseMove moves
                    // it and sets its text.
                    temp.BackColor = Color.LightBlue;
                    temp.Font = new Font("Microsoft Sans Serif", 6.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    temp.Location = new Point(589, 391);
                    temp.Name = "temp";
                    temp.Size = new Size(22, 19);
                    temp.TabIndex = 14;
                    temp.Visible = false;
                    check_array.Controls.Add(temp);

                }


                // 2 by 2 grid at a 60 px pitch named "1" to "4". With a panel width of 320, the 8
                // px boxes sit at x 122 and 182, and border starts the two rows 60 px above and
                // below a centre line.
                if (i == 4)
                {

                    int m = 0;
                    int r = 0;
                    int border = (int) Math.Round((check_array.Size.Height - 120.0) / 2.0);

                    label3.Location = new Point((int)Math.Round((initial_width / 5.0 - label3.Size.Width) / 2.0), (int)(Math.Round(initial_height / 2.0) + 30));
                    label5.Location = new Point((int)Math.Round((initial_width / 5.0 - label5.Size.Width) / 2.0), (int)(Math.Round(initial_height / 2.0) + 70));


                    for (int p = 0; p < 2; p++)
                    {
                        for (int u = 0; u < 2; u++)
                        {
                            this.button[r] = new CheckBox();
                            this.button[r].Size = new Size(8, 8);
                            this.button[r].Location = new Point(m * 60 + (int)Math.Round((check_array.Size.Width - 60 - 2 * this.button[r].Size.Width) / 2.0), border);
                            this.button[r].Name = (r + 1).ToString();
                            this.button[r].Appearance = Appearance.Button;
                            this.button[r].FlatStyle = FlatStyle.Flat;
                            this.button[r].FlatAppearance.BorderSize = 1;
                            this.button[r].BackColor = Color.Black;
                            this.button[r].FlatAppearance.CheckedBackColor = Color.Red;
                            this.button[r].CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
                            check_array.Controls.Add(this.button[r]);
                            check_array.BringToFront();
                            r++;
                            m++;
                        }
                        m = 0;
                        border += 60;
                    }
                    
                    correct_folder_selected = 1;
                    label3.BringToFront();
                    label5.BringToFront();
                }

                else if (i == 64)
                {

                    // 8 by 8 grid at a 20 px pitch centred in a 160 px square. Skipped corners
                    // still advance m, so gaps stay in place; r counts only created boxes and ends
                    // at 60. With a panel width of 320, column u sits at x 80 + 20u.
                    int m = 0;
                    int r = 0;
                    int border = (int)Math.Round((check_array.Size.Height - 160.0) / 2.0);
                    
                    for (int p = 0; p < 8; p++)
                    {
                        for (int u = 0; u < 8; u++)
                        {
                            if ((p == 0 && (u == 0 || u == 7)) || (p == 7 && (u == 0 || u == 7)))
                            {
                                m++;
                            }
                            else
                            {
                                this.button[r] = new CheckBox();
                                this.button[r].Location = new Point(m * 20 + (int)Math.Round((check_array.Size.Width - 160) / 2.0), border);
                                this.button[r].Size = new Size(4, 4);
                                // When the file names in these two slots carry these digits, each
                                // box is named by column digit then row digit, so column 2 row 1
                                // gives "21". Otherwise boxes are numbered 1 to 60 in row order,
                                // skipping corners. The test is the one the copy step makes, so
                                // both read the names the same way. files[59] exists here because
                                // this branch is reached only with 60 files.
                                if (files[59].Contains("87") && files[49].Contains("74"))
                                {
                                    this.button[r].Name = (u + 1).ToString() + (p + 1).ToString();
                                }
                                else
                                {
                                    this.button[r].Name = (r + 1).ToString();
                                }
                                
                                this.button[r].Appearance = Appearance.Button;
                                this.button[r].FlatStyle = FlatStyle.Flat;
                                this.button[r].FlatAppearance.BorderSize = 1;
                                this.button[r].BackColor = Color.Black;
                                this.button[r].CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
                                check_array.Controls.Add(this.button[r]);
                                check_array.BringToFront();
                                r++;
                                m++;
                            }
                        }
                        m = 0;
                        border += 20;
                        
                    }

                    correct_folder_selected = 1;
                    label3.BringToFront();
                    label5.BringToFront();
                }
                else if (i == 144)
                {

                    // 12 by 12 grid at a 20 px pitch in a 240 px square. Rows 0 and 11 lose six
                    // positions, rows 1 and 10 lose four and rows 2 and 9 lose two, 24 in all,
                    // leaving 120 boxes named 1 to 120 in row order.
                    label3.Location = new Point((int)Math.Round((initial_width / 5.0 - label3.Size.Width) / 2.0), (int)(Math.Round(initial_height / 2.0)));
                    label5.Location = new Point((int)Math.Round((initial_width / 5.0 - label5.Size.Width) / 2.0), (int)(Math.Round(initial_height / 2.0) + 30));
                    int m = 0;
                    int r = 0;
                    int border = (int)Math.Round((check_array.Size.Height - 240.0) / 2.0);

                    for (int p = 0; p < 12; p++)
                    {
                        for (int u = 0; u < 12; u++)
                        {
                            if ((p == 0 && (u == 0 || u == 1 || u == 2 || u == 9 || u == 10 || u == 11)) || (p == 1 && (u == 0 || u == 1|| u==10 ||u==11)) ||(p==2 && (u==0 || u ==11)) || (p == 11 && (u == 0 || u == 1 || u == 2 || u == 9 || u == 10 || u == 11)) ||(p == 10 && (u == 0 || u == 1 || u == 10 || u == 11)) ||(p == 9 && (u == 0 || u == 11)))
                            {
                                m++;
                            }
                            else
                            {
                                this.button[r] = new CheckBox();
                                this.button[r].Location = new Point(m * 20 + (int)Math.Round((check_array.Size.Width - 240.0) / 2.0), border);
                                this.button[r].Size = new Size(4, 4);
                                this.button[r].Name = (r + 1).ToString();
                                this.button[r].Appearance = Appearance.Button;
                                this.button[r].FlatStyle = FlatStyle.Flat;
                                this.button[r].FlatAppearance.BorderSize = 1;
                                this.button[r].BackColor = Color.Black;
                                this.button[r].CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
                                check_array.Controls.Add(this.button[r]);
                                check_array.BringToFront();
                                r++;
                                m++;
                            }
                        }
                        m = 0;
                        border += 20;
                        
                    }

                    correct_folder_selected = 1;
                    label3.BringToFront();
                    label5.BringToFront();
                }
                else if (i == 256 && k_channels == 240)
                {

                    // 16 by 16 grid at an 18 px pitch. Rows 0 and 15 lose their three outer
                    // positions at each end and rows 1 and 14 lose their first and last, which
                    // removes 16 and leaves 240 boxes named in row order.
                    label3.Location = new Point((int)Math.Round((initial_width / 5.0 - label3.Size.Width) / 2.0), (int)(Math.Round(initial_height / 2.0) - 30));
                    label5.Location = new Point((int)Math.Round((initial_width / 5.0 - label5.Size.Width) / 2.0), (int) Math.Round(initial_height / 2.0) + 10);

                    int m = 0;
                    int r = 0;
                    int border = (int)Math.Round((check_array.Size.Height - 288.0) / 2.0);

                    for (int p = 0; p < 16; p++)
                    {
                        for (int u = 0; u < 16; u++)
                        {
                            if ((p == 0 && (u == 0 || u == 1 || u == 2 || u == 13 || u == 14 || u == 15)) || (p == 1 && (u == 0 || u == 15)) || (p == 15 && (u == 0 || u == 1 || u == 2 || u == 13 || u == 14 || u == 15)) || (p == 14 && (u == 0 || u == 15)))
                            {
                                m++;
                            }
                            else
                            {
                                this.button[r] = new CheckBox();
                                this.button[r].Location = new Point(m * 18 + (int)Math.Round((check_array.Size.Width - 288.0) / 2.0), border);
                                this.button[r].Size = new Size(4, 4);
                                this.button[r].Name = (r + 1).ToString();
                                this.button[r].Appearance = Appearance.Button;
                                this.button[r].FlatStyle = FlatStyle.Flat;
                                this.button[r].FlatAppearance.BorderSize = 1;
                                this.button[r].BackColor = Color.Black;
                                this.button[r].CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
                                check_array.Controls.Add(this.button[r]);
                                check_array.BringToFront();
                                r++;
                                m++;
                            }
                        }
                        m = 0;
                        border += 18;

                    }

                    correct_folder_selected = 1;
                    label3.BringToFront();
                    label5.BringToFront();

                }
                else if (i == 256 && k_channels == 252)
                {
                    // Same 16 by 16 grid at an 18 px pitch, but only the four corners are skipped,
                    // leaving 252 boxes named 1 to 252 in row order.
                    label3.Location = new Point((int)Math.Round((initial_width / 5.0 - label3.Size.Width) / 2.0), (int)(Math.Round(initial_height / 2.0) - 30));
                    label5.Location = new Point((int)Math.Round((initial_width / 5.0 - label5.Size.Width) / 2.0), (int)Math.Round(initial_height / 2.0) + 10);

                   
                    int m = 0;
                    int r = 0;
                    int border = (int)Math.Round((check_array.Size.Height - 288.0) / 2.0);

                    for (int p = 0; p < 16; p++)
                    {
                        for (int u = 0; u < 16; u++)
                        {
                            if ((p == 0 && (u == 0 || u == 15)) || (p == 15 && (u == 0 || u == 15)))
                            {
                                m++;
                            }
                            else
                            {
                                this.button[r] = new CheckBox();
                                this.button[r].Location = new Point(m * 18 + (int)Math.Round((check_array.Size.Width - 288.0) / 2.0), border);
                                this.button[r].Size = new Size(4, 4);
                                this.button[r].Name = (r + 1).ToString();
                                this.button[r].Appearance = Appearance.Button;
                                this.button[r].FlatStyle = FlatStyle.Flat;
                                this.button[r].FlatAppearance.BorderSize = 1;
                                this.button[r].BackColor = Color.Black;
                                this.button[r].CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
                                check_array.Controls.Add(this.button[r]);
                                check_array.BringToFront();
                                r++;
                                m++;
                            }
                        }
                        m = 0;
                        border += 18;

                    }

                    correct_folder_selected = 1;
                    label3.BringToFront();
                    label5.BringToFront();

                }
                else if (i == 4096)
                {
                    // Pixel-grid mode: the panel's own drag handlers are detached so that dragging
                    // toggles no boxes, and picture and Lab, removed by the earlier
                    // Controls.Clear, are added back.
                    flag_is_APS = 1;
                    

                    check_array.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.check_array_MouseDown);

                    check_array.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.check_array_MouseMove);

                    check_array.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.check_array_MouseUp);

                    check_array.Paint -= new PaintEventHandler(this.check_array_Paint);

                    check_array.Visible = true;

                    check_array.Controls.Add(this.picture);

                    check_array.Controls.Add(this.Lab);

                    check_array.BringToFront();

                    picture.BringToFront();

                    Lab.BringToFront();

                    picture.Visible = true;

                    Lab.Visible = true;

                    
                    // Marks one pixel per cell, at the 3 px pitch; 64 cells times 3 equals the 192
                    // px width of the bitmap.
                    for (int x = 0; x < 64; x++)
                    {
                        for (int y = 0; y < 64; y++)
                        {
                            empty_grid.SetPixel(x * 3, y * 3, Color.Black);
                        }
                    }

                    check_array.BackColor = System.Drawing.Color.Silver;

                    // The picture is one pixel smaller than the bitmap on each side, 191 by 191.
                    picture.Size = new Size(empty_grid.Width - 1, empty_grid.Height - 1);

                    picture.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);

                    picture.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);

                    picture.MouseDown += new MouseEventHandler(this.picture_MouseDown);

                    picture.MouseUp += new MouseEventHandler(this.Picture_MouseUp);

                    picture.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);

                    picture.MouseLeave += new System.EventHandler(this.picture_MouseLeave);

                    picture.Paint += new PaintEventHandler(this.picture_Paint);

                    // selected_grid begins equal to empty_grid. Selections are painted only into
                    // selected_grid, and the copy step treats any differing grid pixel as chosen.
                    selected_grid = new Bitmap(empty_grid);


                    picture.BackgroundImage = empty_grid;
                    // The panel keeps a 31 px margin around the picture, 222 by 222 here.
                    check_array.Size = new Size(picture.Size.Width + 31, picture.Size.Height + 31);

                    // Centres the panel in the left strip and in the lower half of the current
                    // form height. With a height of 900 and a 222 px panel, y = round((450 - 222)
                    // / 2) + 450 = 564.
                    check_array.Location = new Point((int)Math.Round((label1.Width - check_array.Size.Width) / 2.0), (int)Math.Round(((this.Height / 2.0) - check_array.Size.Height) / 2.0) + (int)Math.Round(this.Height / 2.0));
                    Lab.Visible = false;

                    // Centres the 192 px bitmap in the 222 px panel, at offset 15.
                    picture.Location = new Point((check_array.Size.Width - empty_grid.Width) / 2, (check_array.Size.Height - empty_grid.Height) / 2);
                    
                    correct_folder_selected = 1;
                    label3.BringToFront();
                    label5.BringToFront();
                }
                else
                {
                    // An unknown layout: every file of every batch is copied at once, and label7
                    // and label8 are shown in place of a grid.
                    correct_folder_selected = 2;
                    label7.Visible = true;
                    label8.Visible = true;
                    // One stamp for the whole copy, so every batch lands under one results root.
                    string date_number = System.DateTime.Now.ToString();
                    date_number = date_number.Replace(":", "-");
                    date_number = date_number.Replace("/", "-");
                    date_number = date_number.Replace(" ", "_");
                    date_number = date_number.Substring(0, date_number.Length - 3);//drop last 3 characters which are seconds
                    // Walks experiment, then its first group, then every batch, the same path that
                    // Tool_Click_3 follows.
                    for (int f = 0; f < number_experiments; f++)
                    {
                        string experiment = experiments[f];
                        string group = Directory.GetDirectories(experiment)[0];
                        string[] batches = Directory.GetDirectories(group);
                        int numBatchesTotal = batches.Length;
                        for (int i1 = 0; i1 < numBatchesTotal; i1++)
                        {
                            string batch = batches[i1];
                            string[] plates = Directory.GetFiles(batch);
                            // b keeps its leading separator, as do the experiment and group pieces
                            // below, so plain concatenation yields results root, experiment,
                            // group, batch.
                            string b = batch.Substring(batch.LastIndexOf(Path.DirectorySeparatorChar));
                            parent_new = (main_folder + "_Results" + date_number);
                            string dire = (parent_new) +
                                         experiment.Substring(experiment.LastIndexOf(Path.DirectorySeparatorChar)) +
                                         group.Substring(group.LastIndexOf(Path.DirectorySeparatorChar)) +
                                         b;
                            // CreateDirectory also makes the missing parent folders, so the
                            // results root appears with the first batch.
                            Directory.CreateDirectory(dire);
                            textBox2.Text = dire;


                            for (int f1 = 0; f1 < plates.Length; f1++) //copy all the files in the folder dire
                            {

                                string file_to_copy = dire + plates[f1].Substring(plates[f1].LastIndexOf(Path.DirectorySeparatorChar));
                                // Overwrites a file with the same name in the target folder.
                                File.Copy(plates[f1], file_to_copy, true);
                            }

                            // Going up three levels from the batch folder reaches the results
                            // root; experiments2 is read again after each batch and gives the same
                            // list each time.
                            string copied_group = Directory.GetParent(dire).ToString();

                            
                            string copied_experiment = Directory.GetParent(copied_group).ToString();

                            
                            string results_root = Directory.GetParent(copied_experiment).ToString();

                            experiments2 = Directory.GetDirectories(results_root);

                            
                            string[] m = Directory.GetFiles(dire);

                            // Holds the file count of the most recently copied batch folder only.
                            textBox4.Text = m.Length.ToString();
                        }
                        
                    }

                }


                
                // The count is written in every case but shown only when a grid was built.
                textBox5.Text = number_experiments.ToString();
                if(correct_folder_selected == 1)
                {
                    textBox5.Visible = true;
                    label6.Visible = true;
                    textBox5.Enabled = false;
                    label5.Visible = true;
                    label3.Visible = true;

                }
                
            }

            

        }

       

        /// <summary>
        /// Setting textBox6.Text hands the chosen path to textBox6_TextChanged, which does the rest
        /// of the work.
        /// </summary>
        private void searchFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {


            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            // The dialog result is compared by its name; Cancel leaves the current folder and grid
            // as they are.
            if (folderDlg.ShowDialog().ToString() == "Cancel") return;
            if (folderDlg.SelectedPath != "")
            {
                textBox6.Text = folderDlg.SelectedPath;
                textBox6.Visible = true;
            }
        }

        //>>RASTER PLOT 
        #region Raster Plot



        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            // Lab, which shows the cell coordinates, is visible only while the cursor is over the
            // picture.
            Lab.Visible = true;
        }

        /// <summary>
        /// During a drag, rect runs from the press point by the signed offset to the cursor, so a
        /// drag up or to the left gives a negative size, which picture_Paint does not draw. The tag
        /// then shows row,col: e.X = 10 and e.Y = 4 give "2,4".
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDown)
            {
                int currentEndX = e.X - initialX;
                int currentEndY = e.Y - initialY;

                // Set rectangle's position and size
                pos.X = initialX;
                pos.Y = initialY;
                rect.Location = pos;
                rect.Width = currentEndX;
                rect.Height = currentEndY;
                // Repaints the picture, whose Paint handler draws the rectangle.
                picture.Refresh();


            }

            pos1 = e.Y / 3+1;
            pos2 = e.X / 3+1;
            Lab.Text = pos1.ToString() + "," + pos2.ToString();
            Lab.Location = e.Location;

        }

        private void picture_MouseLeave(object sender, EventArgs e)
        {
            Lab.Visible = false;
        }

        /// <summary>
        /// Colours every grid point from the cell at or left of the start up to the drag end. With
        /// initialX = 7 and width 8, k takes 6, 9 and 12. Points past 191 are skipped because a
        /// drag can leave the picture; a drag with negative width colours nothing.
        /// </summary>
        private void Picture_MouseUp(object sender, MouseEventArgs e)
        {
            isDown = false;
            if (rect.Width != 0)
            {
                for (int k = 3 * (initialX / 3); k < initialX + rect.Width; k += 3)
                {
                    for (int j = 3 * (initialY / 3); j < initialY + rect.Height; j += 3)
                    {
                        if (j < 192 && k < 192)
                            selected_grid.SetPixel(k, j, Color.LightBlue);
                    }
                }
                picture.BackgroundImage = selected_grid;
            }
        }

        /// <summary>
        /// Draws the pink rectangle over the grid only while dragging; after release it disappears
        /// on the next repaint.
        /// </summary>
        private void picture_Paint(object sender, PaintEventArgs e)
        {
            if (isDown)
            {
                // Draw a rectangle displaying the current selection
                if (rect.Width > 0)
                {
                    e.Graphics.DrawRectangle(selection_pen, rect);
                    e.Graphics.FillRectangle(brush1, rect);
                }

            }
        }

        /// <summary>
        /// Only the left button starts a drag, so a right click that opens the context menu leaves
        /// isDown false.
        /// </summary>
        private void picture_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isDown = true;
                initialX = e.X;
                initialY = e.Y;
            }
        }

        /// <summary>
        /// MouseClick follows MouseUp when the button is released over the picture. A drag is
        /// therefore kept only when Shift is held as it ends; a plain click or drag resets
        /// selected_grid to the empty grid.
        /// </summary>
        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // Shift-click adds the single cell under the cursor, snapped to its 3 px grid point.
            if(ModifierKeys == Keys.Shift)
           {
               selected_grid.SetPixel(3 * (e.X / 3), 3 * (e.Y / 3), Color.LightBlue);
               picture.BackgroundImage = selected_grid;
               this.Refresh();
            }
            else
            {
                // selected_grid is replaced with a fresh copy rather than cleared, so the next
                // selection again starts equal to empty_grid.
                picture.BackgroundImage = empty_grid;
                selected_grid = new Bitmap(empty_grid);
                this.Refresh();
            }
            
        }

        #endregion


        //>>MEA SELECTION1
        #region MEA Selection
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

            // Turns the border red when a box is checked and black when it is not. The local temp
            // hides the hover-tag field of the same name inside this method.
            CheckBox temp = sender as CheckBox;

            if (temp.Checked)
                temp.FlatAppearance.BorderColor = Color.Red;

            else
                temp.FlatAppearance.BorderColor = Color.Black;
        }


        private void check_array_MouseDown(object sender, MouseEventArgs e)
        {

            // Clearing every Tag lets each box toggle once in the drag that starts here; this runs
            // for any button.
            foreach (CheckBox i in check_array.Controls.OfType<CheckBox>())
            {
                i.Tag = null;
            }


            // Any button other than the left one returns before the start point is recorded.
            if (e.Button == MouseButtons.Left)
            {
                isDown = true;
            }
            else
                return;
            initialX = e.X;
            initialY = e.Y;
        }

        /// <summary>
        /// While dragging, rect is normalised with Min and Abs, so dragging in any direction gives
        /// a positive size. Each box the rectangle touches flips once and is tagged, so a box
        /// already checked is unchecked by sweeping over it. When not dragging, the nearby box's
        /// name is shown as a hover tag.
        /// </summary>
        private void check_array_MouseMove(object sender, MouseEventArgs e)
        {
            if (isDown)
            {
                rect = new Rectangle(Math.Min(e.X, initialX),
                                    Math.Min(e.Y, initialY),
                                    Math.Abs(e.X - initialX),
                                    Math.Abs(e.Y - initialY));
                // Repaints the form, which raises check_array_Paint to draw the rectangle.
                this.Refresh();

                if (e.Button == MouseButtons.Left)
                {
                    if (!rect.IsEmpty)
                    {
                        for (int j = 0; j < check_array.Controls.Count; j++)
                        {
                            Control c = check_array.Controls[j];

                            if (c != null && c.GetType() == typeof(CheckBox))
                            {
                                CheckBox tmpCheckbox = c as CheckBox;

                                Rectangle r = new Rectangle(tmpCheckbox.Location.X, tmpCheckbox.Location.Y,
                                                            tmpCheckbox.Size.Width,
                                                            tmpCheckbox.Size.Height);

                                if (rect.IntersectsWith(r))
                                {
                                    if (tmpCheckbox.Tag == null)
                                    {
                                        tmpCheckbox.Checked = !tmpCheckbox.Checked;
                                        tmpCheckbox.Tag = true;
                                    }

                                }

                            }
                        }

                    }



                }

            }
            else
            {

                //put label in the right proximity of button
                Point cc = check_array.PointToClient(Cursor.Position);
                Control c2;
                // Boxes are only 4 px across, so the 3 by 3 pixels around the cursor are probed
                // and the first box found is used.
                int[] ix = {-1,0,1}; int[] iy = {-1,0,1};

                for (int s = 0; s < 3; s++)
                {
                    for (int y = 0; y < 3; y++)
                    {
                        c2 = check_array.GetChildAtPoint(new Point(cc.X + ix[y], cc.Y + iy[s]));

                        if (c2 != null && c2.GetType() == typeof(CheckBox))
                        {
                            // The tag sits 40 px up and to the left of the cursor so it does not
                            // cover the box.
                            temp.Location = new Point(cc.X - 40, cc.Y - 40);
                            temp.BackColor = Color.LightBlue;
                            temp.Text = c2.Name;
                            temp.Font = hover_font;
                            temp.Size = new Size(30, 25);
                            check_array.Controls.Add(temp);
                            temp.Visible = true;
                            temp.BringToFront();
                            this.Refresh();
                            return;

                        }
                    }
                }

                // No box near the cursor, so the tag is taken off the panel.
                check_array.Controls.Remove(temp);
            }
        }

        /// <summary>
        /// Draws through a Graphics created from check_array rather than e.Graphics, filling the
        /// rectangle in blue with an aquamarine border; the pen and brush are disposed by the using
        /// blocks.
        /// </summary>
        private void check_array_Paint(object sender, PaintEventArgs e)
        {
            if (isDown)
            {
                // Draw a rectangle displaying the current selection
                using (Pen selectionPen = new Pen(Color.Aquamarine, 2))
                using (SolidBrush brush = new SolidBrush(Color.Blue))
                {

                    formGraphics = check_array.CreateGraphics();

                    formGraphics.DrawRectangle(selectionPen, rect);

                    formGraphics.FillRectangle(brush, rect);
                    formGraphics.Dispose();

                }
               
            }
        }

        /// <summary>
        /// With isDown false, the repaint draws no rectangle, which removes the one drawn during
        /// the drag.
        /// </summary>
        private void check_array_MouseUp(object sender, MouseEventArgs e)
        {
            isDown = false;
            this.Refresh();
        }

        #endregion




        #region Form "events handling"
        /// <summary>
        /// Captures the form size once; every later layout uses these two values. The grey label1
        /// fills the left fifth at full height, label4 sits 60 px below textBox6, and label7 and
        /// label8 are centred under label4.
        /// </summary>
        private void Form_main_Load(object sender, EventArgs e)
        {
            initial_height = this.Height;
            initial_width = this.Width;
            label4.Size = new Size((int) Math.Round((initial_width / 5.0),MidpointRounding.AwayFromZero), 300);
            label4.Location = new Point(0, textBox6.Location.Y + 60);
            label1.Size = new Size((int) Math.Round((initial_width / 5.0), MidpointRounding.AwayFromZero), (initial_height));
            label1.Location = new Point(0, 0);
            label7.Location = new Point((int) Math.Round((label1.Width-label7.Size.Width)/2.0), label4.Location.Y + label4.Height + 10);
            label8.Location = new Point((int)Math.Round((label1.Width - label8.Size.Width) / 2.0), label4.Location.Y + label4.Height + 30);

            label1.SendToBack();

            // Making the form an MDI container adds an MdiClient control; the first one found is
            // passed to MyNativeMDIclient.
            this.IsMdiContainer = true;
            foreach (Control control in this.Controls)
            {
                if (control is MdiClient)
                {
                    MdiClient client = (MdiClient)control;
                    MyNativeMDIclient win = new MyNativeMDIclient(client);
                    break;
                }
            }


        }
        #endregion


        #region For contextMenuStrip1
        /// <summary>
        /// Select all. In checkbox mode it checks every box on the panel; in pixel mode it paints
        /// every grid point, including cell (0,0), which the copy step leaves out.
        /// </summary>
        private void Tool_Click_1(object sender, EventArgs e)
        {
            if (flag_is_APS == 0)
            {
                foreach (CheckBox i in check_array.Controls.OfType<CheckBox>())
                    i.Checked = true;
            }
            else
            {
                selected_grid = new Bitmap(empty_grid);

                for (int j = 0; j < 192; j += 3)
                {
                    for (int k = 0; k < 192; k += 3)
                    {
                        selected_grid.SetPixel(j, k, Color.LightBlue);

                    }
                }
                picture.BackgroundImage = selected_grid;

            }

        }

        /// <summary>
        /// Deselect all, in either mode; pixel mode resets selected_grid to a fresh copy of
        /// empty_grid.
        /// </summary>
        private void Tool_Click_2(object sender, EventArgs e)
        {
            if (flag_is_APS == 0)
            {
                foreach (CheckBox i in check_array.Controls.OfType<CheckBox>())
                    i.Checked = false;
            }
            else
            {
                picture.BackgroundImage = empty_grid;
                selected_grid = new Bitmap(empty_grid);
                picture.Refresh();
            }
           
        }

        /// <summary>
        /// Copies the selected files of every batch of every chosen experiment into one results
        /// tree, then locks the selection until New Selection. In checkbox mode fewer than two
        /// checked boxes stop it before anything is written; the pixel mode has no such check.
        /// </summary>
        private void Tool_Click_3(object sender, EventArgs e)//Selection Completed
        {

            int count = 0;
            int[] tmp = new int[60];
            string date_number;

            if (flag_is_APS == 0)
            {
                foreach (CheckBox i in check_array.Controls.OfType<CheckBox>())
                {

                    if (i.Checked == true)
                        count++;
                }
                if (count == 1)
                {
                    MessageBox.Show("You must select at least two electrodes", "Electrodes Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (count == 0)
                {
                    MessageBox.Show("No electrodes selected", "Electrodes Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Builds the 60 names of the 8 by 8 grid as column digit then row digit, skipping
                // corners, and sorts them. The column-1 entries 12 to 17 come first, so index 0
                // holds 12, and the order runs column by column.
                int g = 0;
                for (int j = 0; j < 8; j++)
                {
                    for (int k = 0; k < 8; k++)
                    {
                        if ((j == 0 && (k == 0 || k == 7)) || (j == 7 && (k == 0 || k == 7))) { }
                        else
                        {
                            tmp[g] = Int32.Parse((k + 1).ToString() + (j + 1).ToString());
                            g++;
                        }
                    }
                }
               Array.Sort(tmp);


            }


            //create a new folder which will store the selected files
            date_number = System.DateTime.Now.ToString();
            date_number = date_number.Replace(":", "-");
            date_number = date_number.Replace("/", "-");
            date_number = date_number.Replace(" ", "_");
            date_number = date_number.Substring(0, date_number.Length - 3);
            for (int f = 0; f < number_experiments; f++)
            {
                string experiment = experiments[f];
                string group = Directory.GetDirectories(experiment)[0];
                string[] batches = Directory.GetDirectories(group);
                int numBatchesTotal = batches.Length;
                for (int i1 = 0; i1 < numBatchesTotal; i1++)
                {
                    string batch = batches[i1];
                    string[] plates = Directory.GetFiles(batch);
                    // Sorted the same way as in textBox6_TextChanged, so a box position picks the
                    // same file in both places.
                    Array.Sort(plates, StringComparer.OrdinalIgnoreCase);
                    int k_channels = int.Parse(textBox3.Text);
                    string b = batch.Substring(batch.LastIndexOf(Path.DirectorySeparatorChar));
                    parent_new = (main_folder + "_Results" + date_number);

                    string dire = (parent_new) +
                                 experiment.Substring(experiment.LastIndexOf(Path.DirectorySeparatorChar)) +
                                 group.Substring(group.LastIndexOf(Path.DirectorySeparatorChar)) +
                                 b;


                    Directory.CreateDirectory(dire);
                    textBox2.Text = dire;

                    LibraryRalmetec.add_on_function aux = new LibraryRalmetec.add_on_function();
                    if (flag_is_APS == 0)
                    {
                        foreach (CheckBox i in check_array.Controls.OfType<CheckBox>())
                        {
                            if (i.Checked == true)
                            {
                                // A box name minus one is the file index: box "5" takes plates[4].
                                // For 60 files named with these digits, the index is instead the
                                // result of aux.find on the sorted name table and the box name.
                                int k = Int32.Parse(i.Name) - 1;
                                if ((k_channels == 60 && (plates[59].Contains("87") && plates[49].Contains("74"))))
                                    k = aux.find(tmp, k + 1);
                                string file_to_copy = dire + plates[k].Substring(plates[k].LastIndexOf(Path.DirectorySeparatorChar));
                                File.Copy(plates[k], file_to_copy, true);
                            }
                        }
                    }
                    else
                    {

                        for (int x = 0; x < 64; x++)
                        {
                            for (int y = 0; y < 64; y++)
                            {
                                // A pixel counts as selected when selected_grid differs from
                                // empty_grid at that grid point, so selected_grid must start as a
                                // copy of empty_grid. Cell (0,0) is excluded, and cell (x,y) maps
                                // to file x + 64*y - 1. For example, (1,0) is
                                // plates[0], (0,1) is plates[63] and (63,63) is plates[4094],
                                // which matches 4095 files on a 64 by 64 grid.
                                if ((selected_grid.GetPixel(x * 3, y * 3) != empty_grid.GetPixel(x * 3, y * 3)) && (x != 0 || y != 0))
                                {
                                    string file_to_copy = dire + plates[x + 64 * y - 1].Substring(plates[x + 64 * y - 1].LastIndexOf(Path.DirectorySeparatorChar));
                                    File.Copy(plates[x + 64 * y - 1], file_to_copy, true);

                                }
                            }

                        }
                    }

                    // Three levels up from the batch folder is the results root, whose experiment
                    // folders delete_all will later empty.
                    string copied_group = Directory.GetParent(dire).ToString();

                    string copied_experiment = Directory.GetParent(copied_group).ToString();

                    string results_root = Directory.GetParent(copied_experiment).ToString();

                    experiments2 = Directory.GetDirectories(results_root);

                    string[] m = Directory.GetFiles(dire);

                    // Shows the file count of the last batch folder written.
                    textBox4.Text = m.Length.ToString();
                }


            }



            // Disables select all, deselect all and selection completed, and shows New Selection,
            // so the copy cannot be repeated until the selection is reset.
            contextMenuStrip1.Items[0].Enabled = false;
            contextMenuStrip1.Items[1].Enabled = false;
            contextMenuStrip1.Items[2].Enabled = false;
            contextMenuStrip1.Items[3].Visible = true;


        }

        /// <summary>
        /// After confirmation, closes every analysis window and shows a fresh window for each
        /// closed one of the three types created here, each given this form. It then deselects
        /// everything, restores the context items and deletes the copied files.
        /// </summary>
        private void Tool_Click_4(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to change your selection? \n All the active algorithm will be stopped", "Confirm new selection", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning).ToString() == "Cancel")
                return;

            ToolConnect.CC_PC_frequency_Domain C2 = new CC_PC_frequency_Domain();
            ToolConnect.Transfer_Entropy mi = new Transfer_Entropy();
            ToolConnect.JE je = new JE();
            // A window of another type is only closed, not reopened.
            foreach (Form form in this.MdiChildren)
            {
                form.Close();
                if (form.GetType() == C2.GetType())
                {
                    C2.form = this;
                    C2.MdiParent = this;
                    C2.Activate();
                    C2.Show();

                }

                if (form.GetType() == mi.GetType())
                {
                    mi.form = this;
                    mi.MdiParent = this;
                    mi.Activate();
                    mi.Show();

                    
                }


                if (form.GetType() == je.GetType())
                {
                    je.form = this;
                    je.MdiParent = this;
                    je.Activate();
                    je.Show();

                    
                }

            }

            // Clears the checkboxes or the pixel grid through the deselect-all handler.
            Tool_Click_2(sender, e);
            contextMenuStrip1.Items[0].Enabled = true;
            contextMenuStrip1.Items[1].Enabled = true;
            contextMenuStrip1.Items[2].Enabled = true;
            contextMenuStrip1.Items[3].Visible = false;

            textBox2.Text = "";

            // Removes the copied files of the previous selection.
            delete_all();//delete filtered data when I do a new selection

        }

        #endregion
        #region Resizing event handling

        /// <summary>
        /// Deletes every file in each batch folder of the first group of the first
        /// number_experiments entries of experiments2; the folders themselves are kept. Nothing
        /// happens before the first copy, while experiments2 is still null.
        /// </summary>
        private void delete_all()
        {
            if (experiments2 != null)
            {

                for (int f = 0; f < number_experiments; f++)
                {
                    string experiment = experiments2[f];
                    string group = Directory.GetDirectories(experiment)[0];
                    string[] batches = Directory.GetDirectories(group);
                    int numBatchesTotal = batches.Length;
                    for (int i1 = 0; i1 < numBatchesTotal; i1++)
                    {
                        string batch = batches[i1];
                        string[] plates = Directory.GetFiles(batch);
                        for (int f2 = 0; f2 < plates.Length; f2++) File.Delete(plates[f2]);

                    }
                }
            }

        }



        /// <summary>
        /// Wired to CheckedChanged and also called by Form_main_Resize. Turning off CheckOnClick on
        /// itself stops a second click from unchecking the active layout, while the other two items
        /// get it back. Clearing their Checked raises their handlers, which do nothing when
        /// unchecked.
        /// </summary>
        public void tileVerticallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.tileVerticallyToolStripMenuItem.CheckOnClick = false;
            if (this.tileVerticallyToolStripMenuItem.Checked)
            {
                // Example with a load-time size of 1600 by 900: area_width is 1280 - 25 = 1255
                // and area_height is 900 - 72 = 828, and children start at x 320, right of the
                // left strip. Three children get 418 px each, at x 320, 738 and 1156.
                int area_width = (int)Math.Round((initial_width * 4 / 5.0)) - 25;
                int area_height = initial_height - 45 - 27;
                int yy = 0;

                int count = 0;
                int xx = (int) Math.Round((initial_width/5.0));



                // Counts the children first because each one's width depends on the total; the
                // switch covers one to six children, and any more are shown without being moved.
                foreach (Form childForm in MdiChildren)
                {
                    childForm.SuspendLayout();
                    count++;

                }



                foreach (Form childForm in MdiChildren)
                {
                    switch (count)
                    {
                        case 1:
                            childForm.Width = area_width;
                            childForm.Height = area_height;
                            childForm.Location = new Point((int)Math.Round(initial_width / 5.0), 0);
                            childForm.Show();
                            break;
                        case 2:
                            childForm.Width = area_width / 2;
                            childForm.Height = area_height;
                            childForm.Location = new Point(xx, yy);
                            // Each child starts where the previous one ends, so the children fill
                            // the area left to right.
                            xx = childForm.Location.X + childForm.Size.Width;
                            break;
                        case 3:
                            childForm.Width = area_width / 3;
                            childForm.Height = area_height;
                            childForm.Location = new Point(xx, yy);
                            xx = childForm.Location.X + childForm.Size.Width;
                            break;
                        case 4:
                            childForm.Width = area_width / 4;
                            childForm.Height = area_height;
                            childForm.Location = new Point(xx, yy);
                            xx = childForm.Location.X + childForm.Size.Width;
                            break;
                        case 5:
                            childForm.Width = area_width / 5;
                            childForm.Height = area_height;
                            childForm.Location = new Point(xx, yy);
                            xx = childForm.Location.X + childForm.Size.Width;
                            break;
                        case 6:
                            childForm.Width = area_width / 6;
                            childForm.Height = area_height;
                            childForm.Location = new Point(xx, yy);
                            xx = childForm.Location.X + childForm.Size.Width;
                            break;
                    }

                   

                    childForm.Show();
                    childForm.AutoScroll = true;
                    childForm.ResumeLayout();
                }

                this.layout_mode = 1;
                this.fullWindowToolStripMenuItem.Checked = false;
                this.tileHorizzontallyToolStripMenuItem.Checked = false;

                this.tileHorizzontallyToolStripMenuItem.CheckOnClick = true;
                this.fullWindowToolStripMenuItem.CheckOnClick = true;



            }
        }

        /// <summary>
        /// Same rules as tileVerticallyToolStripMenuItem_Click, but the children are stacked top to
        /// bottom at the full area width.
        /// </summary>
        public void tileHorizzontallyToolStripMenuItem_Click(object sender, EventArgs e)
        {


            if (this.tileHorizzontallyToolStripMenuItem.Checked)
            {

                int area_width = (int)Math.Round((initial_width * 4 / 5.0)) - 25;
                int area_height = initial_height - 45 - 27;
                int xx= (int) Math.Round((initial_width / 5.0));
                tileHorizzontallyToolStripMenuItem.CheckOnClick = false;
                int count = 0;
                int yy = 0;

                foreach (Form childForm in MdiChildren)
                {
                    count++;
                    childForm.SuspendLayout();

                }

                foreach (Form childForm in MdiChildren)
                {
                    switch (count)
                    {
                        case 1:
                            childForm.Width = area_width;
                            childForm.Height = area_height;
                            childForm.Location = new Point((int)Math.Round(initial_width / 5.0), 0);
                            childForm.Show();
                            break;
                        case 2:
                            // Same sizes as the vertical tiling but stacked, so with three
                            // children each is area_height / 3 high.
                            childForm.Height = area_height / 2;
                            childForm.Width = area_width;
                            childForm.Location = new Point(xx, yy);
                            yy = childForm.Location.Y + childForm.Size.Height;
                            break;
                        case 3:
                            childForm.Height = area_height / 3;
                            childForm.Width = area_width;
                            childForm.Location = new Point(xx, yy);
                            yy = childForm.Location.Y + childForm.Size.Height;
                            break;
                        case 4:
                            childForm.Height = area_height / 4;
                            childForm.Width = area_width;
                            childForm.Location = new Point(xx, yy);
                            yy = childForm.Location.Y + childForm.Size.Height;
                            break;
                        case 5:
                            childForm.Height = area_height / 5;
                            childForm.Width = area_width;
                            childForm.Location = new Point(xx, yy);
                            yy = childForm.Location.Y + childForm.Size.Height;
                            break;
                        case 6:
                            childForm.Height = area_height / 6;
                            childForm.Width = area_width;
                            childForm.Location = new Point(xx, yy);
                            yy = childForm.Location.Y + childForm.Size.Height;
                            break;
                    }

                    childForm.Show();
                    childForm.AutoScroll = true;
                    childForm.ResumeLayout();
                }

                // Uncheck the other two items and let them be clicked again.
                this.layout_mode = 2;
                this.fullWindowToolStripMenuItem.Checked = false;
                this.tileVerticallyToolStripMenuItem.Checked = false;

                this.fullWindowToolStripMenuItem.CheckOnClick = true;
                this.tileVerticallyToolStripMenuItem.CheckOnClick = true;
            }


        }


        /// <summary>
        /// Gives every child the whole area right of the strip, all at the same position, so they
        /// overlap.
        /// </summary>
        public void fullWindowToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (fullWindowToolStripMenuItem.Checked == true)
            {
                this.fullWindowToolStripMenuItem.CheckOnClick = false;
                foreach (Form childForm in MdiChildren)
                {
                    childForm.AutoScroll = true;
                    childForm.Width = (int)Math.Round((initial_width * 4 / 5.0)) - 25;
                    childForm.Height = initial_height - 45 - 27;
                    childForm.Location = new Point((int)Math.Round((initial_width / 5.0)), 0);
                    childForm.Show();
                }
                this.layout_mode = 0;
                tileVerticallyToolStripMenuItem.Checked = false;
                tileHorizzontallyToolStripMenuItem.Checked = false;
                tileVerticallyToolStripMenuItem.CheckOnClick = true;
                tileHorizzontallyToolStripMenuItem.CheckOnClick = true;
            }
        }





        /// <summary>
        /// Reapplies the current layout; because all sizes come from the load-time size, the
        /// children keep the same sizes whatever size the form now has.
        /// </summary>
        public void Form_main_Resize(object sender, EventArgs e)
        {
            if (layout_mode == 0 || layout_mode == 3)
            {
                fullWindowToolStripMenuItem_CheckedChanged(this, e);

            }
            else
            if (layout_mode == 1)
            {
                tileVerticallyToolStripMenuItem_Click(this, e);

            }
            else
            if (layout_mode == 2)
            {
                tileHorizzontallyToolStripMenuItem_Click(this, e);
            }

        }

        #endregion








        /// <summary>
        /// Opens the correlogram window as an MDI child. The new instance is only used when no
        /// window of its type is open; otherwise the method returns and the existing window stays.
        /// </summary>
        private void drawCorrelogramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolConnect.plot_Correlogram C2 = new plot_Correlogram();

            foreach (Form form in MdiChildren) // avoid to open more then 1 window
            {
                if (form.GetType() == C2.GetType())
                {

                    return;
                }
            }

            C2.MdiParent = this;
            C2.form = this;
            C2.Activate();
            C2.Show();
        }

        /// <summary>
        /// Same single-instance rule for the connectivity matrix window.
        /// </summary>
        private void computeThreshCMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolConnect.Connectivity_Matrix C2 = new Connectivity_Matrix();

            foreach (Form form in MdiChildren) // avoid to open more then 1 window
            {
                if (form.GetType() == C2.GetType())
                {

                    return;
                }
            }

            C2.MdiParent = this;
            C2.form = this;
            C2.Activate();
            C2.Show();
        }

        /// <summary>
        /// Same single-instance rule for the graph theory window.
        /// </summary>
        private void graphTheoryAnalysisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolConnect.Graph_Theory C2 = new Graph_Theory();

            foreach (Form form in MdiChildren) // avoid to open more then 1 window
            {
                if (form.GetType() == C2.GetType())
                {

                    return;
                }
            }

            C2.MdiParent = this;
            C2.form = this;
            C2.Activate();
            C2.Show();
        }

        /// <summary>
        /// Same single-instance rule for the raster plot window.
        /// </summary>
        private void rasterPlotToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolConnect.RasterPlot C2 = new RasterPlot();

            foreach (Form form in MdiChildren) // avoid to open more then 1 window
            {
                if (form.GetType() == C2.GetType())
                {

                    return;
                }
            }

            C2.MdiParent = this;
            C2.form = this;
            C2.Activate();
            C2.Show();
        }

        /// <summary>
        /// Same single-instance rule for the joint entropy menu item's window.
        /// </summary>
        private void jointEntropyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolConnect.JE C2 = new JE();

            foreach (Form form in MdiChildren) // avoid to open more then 1 window
            {
                if (form.GetType() == C2.GetType())
                {

                    return;
                }
            }

            C2.MdiParent = this;
            C2.form = this;
            C2.Activate();
            C2.Show();

        }

        /// <summary>
        /// Same single-instance rule; Tool_Click_4 also reopens this window type after a new
        /// selection.
        /// </summary>
        private void cCPCFrequencyDomainToolStripMenuItem_Click(object sender, EventArgs e)//Cross Correlation FD
        {
            ToolConnect.CC_PC_frequency_Domain C2 = new CC_PC_frequency_Domain();

            foreach(Form form in MdiChildren)//avoid to open more then 1 window
            {
                if(form.GetType() == C2.GetType())
                {
                    return;
                }
            }

            C2.MdiParent = this;
            C2.form = this;
            C2.Activate();
            C2.Show();
               

        }

        /// <summary>
        /// Same single-instance rule for the time-domain window.
        /// </summary>
        private void cCTimeDomainToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolConnect.CC_time_domain C2 = new CC_time_domain();

            foreach (Form form in MdiChildren)//avoid to open more then 1 window
            {
                if (form.GetType() == C2.GetType())
                {
                    return;
                }
            }

            C2.MdiParent = this;
            C2.form = this;
            C2.Activate();
            C2.Show();

        }
        /// <summary>
        /// Same single-instance rule; Tool_Click_4 reopens this window type too.
        /// </summary>
        private void mutualInformationTransferEntropyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            ToolConnect.Transfer_Entropy C2 = new Transfer_Entropy();

            foreach (Form form in MdiChildren)//avoid to open more then 1 window
            {
                if (form.GetType() == C2.GetType())
                {

                    return;
                }
            }

            C2.MdiParent = this;
            C2.form = this;
            C2.Activate();
            C2.Show();
        }

        
    }
}
