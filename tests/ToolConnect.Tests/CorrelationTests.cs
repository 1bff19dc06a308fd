/*
 * Tests the time-domain cross-correlation tool and the two tools that read its output,
 * thresholding and the correlogram plot, all on one synthetic recording. SelectedChain writes,
 * loads and selects five spike trains. RunCCTimeDomain must then run on that same main window,
 * because it computes into the window's single selected set and returns that set's result folder.
 * Each test reads matrices, r files or the plot from there, and the folder names carry the 10 kHz
 * rate, the 1 ms bin and the 10 ms lag window.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using static ToolConnect.Tests.Harness;

namespace ToolConnect.Tests
{
    public class CorrelationTests
    {
        // 2 s at 10 kHz, 1 ms bins. 1 (A) fires every 50 bins, 2 (B) 3 bins after A, 3 (C) 25 bins
        // after A, far from every other spike, 4 (D) is silent, and 5 (E) fires both 3 bins after
        // A and 8 bins before it.
        internal static Form_main SelectedChain()
        {
            string data = NewFolder();
            // At 10 kHz a 1 ms bin is 10 samples, so +30 samples is 3 bins, +250 is 25 bins and
            // -80 is 8 bins, and 20000 samples make the 2 s.
            int[] a = Every(101, 500, 18601);
            WriteSet(data, "Exp1", "Batch1", 20000, new Dictionary<string, int[]>
            {
                ["1"] = a,
                ["2"] = a.Select(s => s + 30).ToArray(),
                ["3"] = a.Select(s => s + 250).ToArray(),
                ["4"] = new int[0],
                ["5"] = a.SelectMany(s => new[] { s - 80, s + 30 }).OrderBy(s => s).ToArray(),
            });
            var main = Load(data);
            Select(main);
            return main;
        }

        internal static string RunCCTimeDomain(Form_main main)
        {
            var cc = Open<CC_time_domain>(main, "cCTimeDomainToolStripMenuItem_Click");
            Set(cc, "textBox1", "5");
            // 10 is the lag window: the results go to CC10msec and each partner gets 2 · 10 + 1 =
            // 21 values.
            Set(cc, "textBox4", "10");
            Set(cc, "textBox5", "5");
            Compute(cc);
            // Single() also checks that exactly one set was selected; the folder name joins the 10
            // kHz rate and the 1 ms bin.
            return Path.Combine(Sets(main).Single(), "CCTD10000Hz-1msec");
        }

        [Fact]
        public void CC_time_domain_links_A_to_B_with_its_delay_and_writes_the_r_files()
        {
            var main = SelectedChain();
            string res = RunCCTimeDomain(main);

            var directed = ReadMatrix(Path.Combine(res, "CC_CM_Directed.txt"));
            Assert.Equal(1.0, directed[0][1], 6);
            // Only the A -> B direction carries the weight, and the reverse cell stays 0.
            Assert.Equal(0, directed[1][0]);
            // C trails A by 25 bins, outside the ±10 lag window, so that pair gets no weight.
            Assert.Equal(0, directed[0][2]);
            // A and E peak alike at +3 and, outside the search range, at -8 bins: the link is A -> E.
            Assert.Equal(System.Math.Sqrt(0.5), directed[0][4], 6);
            Assert.Equal(0, directed[4][0]);

            var delay = ReadMatrix(Path.Combine(res, "CCDelay_Matrix.txt"));
            // The delay matrix holds the 3-bin lag in both cells and leaves direction to the
            // directed matrix; -1 marks a pair with no link.
            Assert.Equal(3, delay[0][1]);
            Assert.Equal(3, delay[1][0]);
            Assert.Equal(-1, delay[0][2]);
            Assert.Equal(-1, delay[1][2]);
            Assert.All(delay[3], d => Assert.Equal(-1, d));
            Assert.True(File.Exists(Path.Combine(res, "CC_CM_Symmetric.txt")));

            // One file per active electrode: a header and 2L+1 values for each partner from itself on.
            string[] r1 = File.ReadAllLines(Path.Combine(res, "CC10msec", "rBatch1_1.txt"));
            // Electrode 1 pairs with itself, 2, 3 and 5, and the silent 4 is skipped: that makes 4
            // blocks of 1 header + 21 values.
            Assert.Equal(4 * 22, r1.Length);
            // 22 + 1 + 13 is the second block (partner 2), past its header, at lag -10 + 13 = +3,
            // where B follows A.
            Assert.Equal(1.0, double.Parse(r1[22 + 1 + 13], System.Globalization.CultureInfo.InvariantCulture), 6);
            // Electrode 5 is the last active one, so its file holds only its block with itself.
            Assert.Equal(22, File.ReadAllLines(Path.Combine(res, "CC10msec", "rBatch1_5.txt")).Length);
            Assert.False(File.Exists(Path.Combine(res, "CC10msec", "rBatch1_4.txt")));
            Assert.True(File.Exists(Path.Combine(Directory.GetParent(main.experiments2[0]).FullName, "Log_CCTD.txt")));
        }

        [Fact]
        public void Thresh_CM_keeps_the_weights_at_or_above_mean_plus_n_SD_and_names_a_missing_result()
        {
            var main = SelectedChain();
            string res = RunCCTimeDomain(main);
            double[] w = ReadMatrix(Path.Combine(res, "CC_CM_Directed.txt")).SelectMany(r => r).ToArray();
            double[] nz = w.Where(v => v != 0).ToArray();
            // This is the mean and sample SD (n - 1 divisor) of the nonzero weights. The expected
            // matrix keeps a weight once it reaches mean + n · SD.
            double mean = nz.Average(), sd = System.Math.Sqrt(nz.Sum(v => (v - mean) * (v - mean)) / (nz.Length - 1));
            foreach (int n in new[] { 0, 1 })
            {
                var cm = Open<Connectivity_Matrix>(main, "computeThreshCMToolStripMenuItem_Click");
                Set(cm, "textBox4", "10");
                Set(cm, "textBox5", "5");
                Set(cm, "textBox6", n.ToString());
                Compute(cm);
                cm.Close();
                double[] tcm = ReadMatrix(Path.Combine(res, "CC_TCM_n=" + n + ".txt")).SelectMany(r => r).ToArray();
                // 1e-9 absorbs round-off at the boundary, and zeros in w stay zero either way.
                Assert.Equal(w.Select(v => v >= mean + n * sd - 1e-9 ? v : 0), tcm, new DoubleComparer());
            }
            // With n = 1 a single weight survives, necessarily the largest; the empty strings come
            // from each row's trailing tab.
            Assert.Single(File.ReadAllLines(Path.Combine(res, "CC_TCM_n=1.txt")).SelectMany(l => l.Split('\t')), v => v != "" && v != "0");

            var missing = Open<Connectivity_Matrix>(main, "computeThreshCMToolStripMenuItem_Click");
            Set(missing, "textBox4", "10");
            // Index 2 picks a result kind that was not computed in this run, so the tool reports
            // its folder missing.
            Get<System.Windows.Forms.ComboBox>(missing, "comboBox1").SelectedIndex = 2;
            Assert.Contains("Correlation folder not found", Compute(missing));
        }

        [Fact]
        public void Correlogram_reads_the_pair_with_its_lags_and_mirrors_the_reverse_pair()
        {
            var main = SelectedChain();
            RunCCTimeDomain(main);
            var plot = Open<plot_Correlogram>(main, "drawCorrelogramToolStripMenuItem_Click");
            Set(plot, "textBox4", "10");
            // Sets the pair and clicks draw while Answering dismisses any dialog with Ok. It
            // returns the lag of the highest point and the dialog texts collected.
            System.Func<string, string, (double, List<string>)> peak = (e1, e2) =>
            {
                Set(plot, "textBox5", e1);
                Set(plot, "textBox6", e2);
                var seen = Answering(() => Get<System.Windows.Forms.Button>(plot, "button1").PerformClick(), Ok);
                var points = Get<System.Windows.Forms.DataVisualization.Charting.Chart>(plot, "chart1").Series[0].Points;
                return (points.OrderByDescending(p => p.YValues[0]).First().XValue, seen);
            };
            Assert.Equal(3, peak("1", "2").Item1);
            // Reversing the pair mirrors the curve, which moves the peak to -3.
            Assert.Equal(-3, peak("2", "1").Item1);
            // 21 points are the lags -10 to +10.
            Assert.Equal(21, Get<System.Windows.Forms.DataVisualization.Charting.Chart>(plot, "chart1").Series[0].Points.Count);
            // Silent electrode 4 has no r file, so the plot reports it missing.
            Assert.Equal(new[] { "Electrode not found" }, peak("1", "4").Item2);
        }

        /// <summary>
        /// Two values count as equal within 1e-9. The constant hash keeps nearly equal values from
        /// landing in different buckets and leaves every decision to Equals.
        /// </summary>
        class DoubleComparer : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) => System.Math.Abs(a - b) < 1e-9;
            public int GetHashCode(double v) => 0;
        }
    }
}
