/*
 * Exercises the main window: loading a data folder, choosing electrodes, copying their spike files
 * into a result tree, deleting that selection, tiling windows, and two analysis runs. Load
 * recognises a layout from the number of electrode files (60, 4 or 4095) and sets
 * correct_folder_selected to 1. When the count fits no layout, it sets the flag to 2 and copies
 * every file at once. Select copies each chosen electrode from every experiment and batch, and
 * Copied reads that tree back as experiment/batch/file strings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ToolConnect.Tests.Harness;

namespace ToolConnect.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// An 8×8 grid is named by column then row without its four corners, which leaves 64 - 4 =
        /// 60 names from 12 to 87.
        /// </summary>
        static readonly string[] Mea60 = (from c in Enumerable.Range(1, 8) from r in Enumerable.Range(1, 8)
                                          where !((c == 1 || c == 8) && (r == 1 || r == 8)) select c + "" + r).ToArray();

        /// <summary>
        /// Each experiment gets two batches, and every electrode gets the same two spikes, so tests
        /// differ only in names and counts.
        /// </summary>
        static string Data(string[] electrodes, params string[] experiments)
        {
            string data = NewFolder();
            foreach (string exp in experiments)
                foreach (string batch in new[] { "Batch1", "Batch2" })
                    WriteSet(data, exp, batch, 1000, electrodes.ToDictionary(n => n, n => new[] { 10, 20 }));
            return data;
        }

        static string[] Copied(Form_main main) =>
            Sets(main).SelectMany(s => Directory.GetFiles(s).Select(f => Path.GetFileName(Path.GetDirectoryName(Path.GetDirectoryName(Path.GetDirectoryName(f)))) + "/" + Path.GetFileName(Path.GetDirectoryName(f)) + "/" + Path.GetFileName(f))).OrderBy(f => f).ToArray();

        [Fact]
        public void Mea60_grid_copies_the_chosen_electrodes_of_every_batch_then_New_Selection_deletes_them()
        {
            string data = Data(Mea60, "Exp1", "Exp2");
            var main = Load(data);
            Assert.Equal(1, main.correct_folder_selected);
            Assert.Equal(2, main.number_experiments);
            Assert.Equal(Mea60.OrderBy(n => n), Boxes(main).Select(b => b.Name).OrderBy(n => n));

            Select(main, "21", "75");
            // The result path is the data folder with _Results appended, and textBox4 shows how
            // many electrodes were chosen.
            Assert.StartsWith(data + "_Results", main.textBox2.Text);
            Assert.Equal("2", main.textBox4.Text);
            // 2 experiments × 2 batches × 2 electrodes give 8 copies.
            Assert.Equal(new[] { "Exp1/Batch1/pt_21.txt", "Exp1/Batch1/pt_75.txt", "Exp1/Batch2/pt_21.txt", "Exp1/Batch2/pt_75.txt",
                                 "Exp2/Batch1/pt_21.txt", "Exp2/Batch1/pt_75.txt", "Exp2/Batch2/pt_21.txt", "Exp2/Batch2/pt_75.txt" }, Copied(main));

            // Answering the dialog raised by Tool_Click_4 with Ok deletes every copy and clears
            // the result path.
            Answering(() => Call(main, "Tool_Click_4", null, EventArgs.Empty), Ok);
            Assert.Empty(Copied(main));
            Assert.Equal("", main.textBox2.Text);
        }

        [Fact]
        public void Mea60_numbered_1_to_60_names_and_copies_its_boxes_in_order_whatever_its_folder_is_called()
        {
            // The folder name rec87 carries no layout hint, so the grid must come from the 60
            // files alone.
            string data = Path.Combine(NewFolder(), "rec87");
            WriteSet(data, "Exp1", "Batch1", 1000, Enumerable.Range(1, 60).ToDictionary(n => n.ToString("00"), n => new[] { 10, 20 }));
            var main = Load(data);
            // Files 01 to 60 give boxes named 1 to 60 without the leading zero, yet the copies
            // keep the names pt_01 and pt_60.
            Assert.Equal(Enumerable.Range(1, 60).Select(n => n.ToString()).OrderBy(n => n), Boxes(main).Select(b => b.Name).OrderBy(n => n));
            Select(main, "1", "60");
            Assert.Equal(new[] { "Exp1/Batch1/pt_01.txt", "Exp1/Batch1/pt_60.txt" }, Copied(main));
        }

        [Fact]
        public void Experiment_dialog_narrows_the_experiments_and_Cancel_abandons_the_load()
        {
            string data = Data(new[] { "1", "2", "3", "4" }, "Exp1", "Exp2");
            var main = new Form_main();
            main.Show();
            // Setting textBox6 starts the load and raises the experiment dialog, which this
            // callback answers.
            Answering(() => main.textBox6.Text = data, f =>
            {
                // Unchecking the first item drops Exp1 and leaves only Exp2.
                Get<CheckedListBox>(f, "checkedListBox1").SetItemChecked(0, false);
                Ok(f);
            });
            Assert.Equal(new[] { Path.Combine(data, "Exp2") }, main.experiments);
            Assert.Equal(1, main.number_experiments);

            string other = Data(new[] { "1", "2", "3", "4" }, "Exp3");
            // Closing the dialog instead of confirming abandons the load: the flag is set and the
            // path box emptied.
            Answering(() => main.textBox6.Text = other, f => f.Close());
            Assert.Equal(1, main.not_confirm_experiment_selection);
            Assert.Equal("", main.textBox6.Text);
        }

        [Fact]
        public void Fewer_than_two_electrodes_give_a_warning_and_copy_nothing()
        {
            var main = Load(Data(Mea60, "Exp1"));
            // One electrode, or none, is too few for a pair; both give the same warning and copy
            // nothing.
            Assert.Equal(new[] { "Electrodes Selection Error" }, Select(main, "34"));
            Assert.Equal(new[] { "Electrodes Selection Error" }, Select(main));
            Assert.Null(main.experiments2);
        }

        [Fact]
        public void Four_files_give_the_2x2_grid()
        {
            var main = Load(Data(new[] { "1", "2", "3", "4" }, "Exp1"));
            Assert.Equal(1, main.correct_folder_selected);
            Assert.Equal(new[] { "1", "2", "3", "4" }, Boxes(main).Select(b => b.Name).OrderBy(n => n));
            Select(main, "2", "4");
            Assert.Equal(new[] { "Exp1/Batch1/pt_2.txt", "Exp1/Batch1/pt_4.txt", "Exp1/Batch2/pt_2.txt", "Exp1/Batch2/pt_4.txt" }, Copied(main));
        }

        [Fact]
        public void An_unknown_count_copies_every_file_without_a_grid()
        {
            var main = Load(Data(new[] { "1", "2", "3", "4", "5", "6", "7" }, "Exp1"));
            // Seven files fit no layout, so no boxes are built and all 7 × 2 batches = 14 files
            // are copied at load.
            Assert.Equal(2, main.correct_folder_selected);
            Assert.Empty(Boxes(main));
            Assert.Equal(14, Copied(main).Length);
            Assert.Equal("7", main.textBox4.Text);
        }

        [Fact]
        public void Pixel_grid_drag_repaints_once_per_move_and_copies_the_dots_inside_it()
        {
            // 4095 four-digit file names make the pixel picture layout.
            var main = Load(Data(Enumerable.Range(1, 4095).Select(n => n.ToString("0000")).ToArray(), "Exp1"));
            var picture = Get<PictureBox>(main, "picture");
            int paints = 0;
            picture.Paint += (s, e) => paints++;
            // Columns 2-6 of rows 2-3 at the 3 px pitch: cells x 1..5, y 1..2, files x + 64 y.
            Call(main, "picture_MouseDown", picture, new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
            Call(main, "pictureBox1_MouseMove", picture, new MouseEventArgs(MouseButtons.Left, 0, 10, 5, 0));
            Call(main, "pictureBox1_MouseMove", picture, new MouseEventArgs(MouseButtons.Left, 0, 17, 8, 0));
            Call(main, "Picture_MouseUp", picture, new MouseEventArgs(MouseButtons.Left, 1, 17, 8, 0));
            // Two moves give two paints, and the press and release add none.
            Assert.Equal(2, paints);

            // Accepting the dialog of Tool_Click_3 copies the marked cells.
            Answering(() => Call(main, "Tool_Click_3", null, EventArgs.Empty), Ok);
            var cells = new[] { 65, 66, 67, 68, 69, 129, 130, 131, 132, 133 };
            // Ten cells in each of two batches give twenty files, each named with four digits.
            Assert.Equal(new[] { "Batch1", "Batch2" }.SelectMany(b => cells.Select(n => "Exp1/" + b + "/pt_" + n.ToString("0000") + ".txt")), Copied(main));
        }

        [Fact]
        public void View_menu_tiles_the_open_windows_right_of_the_left_strip()
        {
            var main = Load(Data(new[] { "1", "2", "3", "4" }, "Exp1"));
            Open<JE>(main, "jointEntropyToolStripMenuItem_Click");
            Open<CC_time_domain>(main, "cCTimeDomainToolStripMenuItem_Click");
            // Vertical tiling puts the two MDI children side by side: they share a top, and one's
            // right edge meets the other's left.
            Get<ToolStripMenuItem>(main, "tileVerticallyToolStripMenuItem").PerformClick();
            var w = main.MdiChildren.OrderBy(f => f.Left).ToArray();
            Assert.Equal(w[0].Top, w[1].Top);
            Assert.Equal(w[0].Right, w[1].Left);
            // Horizontal tiling stacks them: they share a left edge, and one's bottom meets the
            // other's top.
            Get<ToolStripMenuItem>(main, "tileHorizzontallyToolStripMenuItem").PerformClick();
            w = main.MdiChildren.OrderBy(f => f.Top).ToArray();
            Assert.Equal(w[0].Left, w[1].Left);
            Assert.Equal(w[0].Bottom, w[1].Top);
        }

        [Fact]
        public void Joint_Entropy_writes_JE_txt_for_each_set_and_the_log()
        {
            string data = NewFolder();
            // 10 kHz, 1 ms bins: electrode 2 fires 2 bins after 1, always, so its delay entropy is 0;
            // 3 fires at varied delays after 1; 4 is silent. The last spike of 1, in the last bin,
            // has no later spike of 2 or 3 and counts toward no delay.
            var trains = new System.Collections.Generic.Dictionary<string, int[]>
            {
                ["1"] = Every(100, 100, 9600).Concat(new[] { 9995 }).ToArray(),
                ["2"] = Every(120, 100, 9620),
                ["3"] = Every(100, 100, 9600).Select((s, k) => s + 10 * (k % 4)).ToArray(),
                ["4"] = new int[0],
            };
            // Train 2 is 20 samples, or 2 bins, after each spike of 1. Train 3 adds 0, 10, 20 and
            // 30 samples in turn, so it has four delays in equal share.
            WriteSet(data, "Exp1", "Batch1", 10000, trains);
            var main = Load(data);
            Select(main, "1", "2", "3", "4");
            var je = Open<JE>(main, "jointEntropyToolStripMenuItem_Click");
            // textBox3 is the bin width in ms, which also names the result folder.
            Set(je, "textBox3", "1");
            Compute(je);

            string set = Sets(main).Single();
            var m = ReadMatrix(Path.Combine(set, "JE10000Hz-1msec", "JE.txt"));
            // A single constant delay gives zero entropy.
            Assert.Equal(0, m[0][1]);
            // Four equally frequent delays give log2 4 = 2 bits.
            Assert.Equal(2, m[0][2], 6);
            // The silent electrode's entries are infinite, not zero.
            Assert.Equal(double.PositiveInfinity, m[3][0]);
            Assert.Equal(0, m[2][2]);
            Assert.True(File.Exists(Path.Combine(Directory.GetParent(main.experiments2[0]).FullName, "Log_JE.txt")));

            // A new window bins by 0.7 ms and names its folder so.
            je.Close();
            je = Open<JE>(main, "jointEntropyToolStripMenuItem_Click");
            Set(je, "textBox3", "0.7");
            Compute(je);
            Assert.True(File.Exists(Path.Combine(set, "JE10000Hz-0.7msec", "JE.txt")));
        }

        [Fact]
        public void A_spike_file_that_does_not_parse_ends_the_run_with_a_message_not_Work_Finished()
        {
            string data = NewFolder();
            WriteSet(data, "Exp1", "Batch1", 10000, new[] { "1", "2", "3", "4" }.ToDictionary(n => n, n => new[] { 10, 20 }));
            // The second line holds a letter O where a digit belongs, so the file cannot parse.
            // The path shows that batches sit under GroupA.
            File.WriteAllText(Path.Combine(data, "Exp1", "GroupA", "Batch1", "pt_2.txt"), "10000\n2O\n\n");
            var main = Load(data);
            Select(main, "1", "2", "3", "4");
            var je = Open<JE>(main, "jointEntropyToolStripMenuItem_Click");
            // The error stops the run, so the finishing label and button stay hidden.
            Assert.Contains("Computation Error", Compute(je));
            Assert.False(Get<Label>(je, "label14").Visible || Get<Button>(je, "button2").Visible);
            // Transfer entropy reads the same bad file and stops the same way.
            var te = Open<Transfer_Entropy>(main, "mutualInformationTransferEntropyToolStripMenuItem_Click");
            Assert.Contains("Computation Error", Compute(te));
            Assert.False(Get<Button>(te, "button2").Visible);
        }
    }
}
