using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ToolConnect;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ToolConnect.Tests
{
    /// <summary>
    /// Drives the program as a user does: Form_main loads a folder the test writes, electrodes are
    /// checked on the grid, the context menu copies them, and windows open from the menu.
    /// </summary>
    static class Harness
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, All).GetValue(o);

        public static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, All).Invoke(o, args);

        public static string NewFolder()
        {
            string d = Path.Combine(Path.GetTempPath(), "tc_" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>
        /// One spike-train file per electrode: the length in samples, one spike per line, and the
        /// final empty line.
        /// </summary>
        public static void WriteSet(string data, string experiment, string batch, int length, IDictionary<string, int[]> trains)
        {
            string dir = Path.Combine(data, experiment, "GroupA", batch);
            Directory.CreateDirectory(dir);
            foreach (var t in trains)
                File.WriteAllText(Path.Combine(dir, "pt_" + t.Key + ".txt"), length + "\n" + string.Concat(t.Value.Select(s => s + "\n")) + "\n");
        }

        public static int[] Every(int first, int step, int last) => Enumerable.Range(0, (last - first) / step + 1).Select(k => first + k * step).ToArray();

        /// <summary>
        /// Runs action while every modal window that opens is handed to answer; returns their
        /// captions.
        /// </summary>
        public static List<string> Answering(Action action, Action<Form> answer)
        {
            var seen = new List<string>();
            var known = Application.OpenForms.Cast<Form>().ToList();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (!known.Contains(f) && f.Visible)
                    {
                        known.Add(f);
                        seen.Add(f.Text);
                        answer(f);
                    }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        public static void Ok(Form f)
        {
            if (f is Select_experiments) Get<Button>(f, "button1").PerformClick();
            else f.DialogResult = DialogResult.OK;
        }

        /// <summary>Opens the main window and loads data through textBox6, as Search Folder does.</summary>
        public static Form_main Load(string data)
        {
            var main = new Form_main();
            main.Show();
            Application.DoEvents();
            Answering(() => main.textBox6.Text = data, Ok);
            return main;
        }

        public static CheckBox[] Boxes(Form_main main) => Get<Panel>(main, "check_array").Controls.OfType<CheckBox>().ToArray();

        /// <summary>Checks the named boxes and runs Selection Completed; returns the captions shown.</summary>
        public static List<string> Select(Form_main main, params string[] names)
        {
            foreach (CheckBox b in Boxes(main)) b.Checked = names.Contains(b.Name);
            return Answering(() => Call(main, "Tool_Click_3", null, EventArgs.Empty), Ok);
        }

        public static T Open<T>(Form_main main, string menuHandler) where T : Form
        {
            Call(main, menuHandler, null, EventArgs.Empty);
            Application.DoEvents();
            return (T)main.MdiChildren.Single(f => f.GetType() == typeof(T));
        }

        public static void Set(Form window, string textBox, string value) => Get<TextBox>(window, textBox).Text = value;

        /// <summary>Presses COMPUTE and waits for the background work to end.</summary>
        public static List<string> Compute(Form window)
        {
            var worker = Get<BackgroundWorker>(window, "backgroundWorker1");
            return Answering(() =>
            {
                Get<Button>(window, "button1").PerformClick();
                var end = DateTime.Now.AddMinutes(2);
                while (worker.IsBusy && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(5); }
            }, Ok);
        }

        /// <summary>The copied set folders, in name order, under the results root.</summary>
        public static string[] Sets(Form_main main) =>
            main.experiments2.SelectMany(e => Directory.GetDirectories(Directory.GetDirectories(e)[0])).OrderBy(s => s).ToArray();

        public static double[][] ReadMatrix(string file) =>
            File.ReadAllLines(file).Where(l => l.Trim() != "").Select(l => l.TrimEnd('\t').Split('\t').Select(v => v == "Inf" ? double.PositiveInfinity : double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray()).ToArray();
    }
}
