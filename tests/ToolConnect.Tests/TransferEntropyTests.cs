/*
 * Checks transfer entropy on a driven pair, an independent train and a silent electrode, reading
 * TE.txt from the single set's result folder. The log is written beside the experiment folders.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using static ToolConnect.Tests.Harness;

namespace ToolConnect.Tests
{
    public class TransferEntropyTests
    {
        [Fact]
        public void TE_finds_A_driving_B_and_marks_the_silent_electrode()
        {
            // 10 s at 10 kHz, 1 ms bins: B repeats A's spikes one bin later, C fires on its own, D is silent.
            var random = new Random(5);
            // Each of 10000 one-ms bins fires with chance 0.1, at sample 10k + 1, the start of bin
            // k.
            Func<int[]> own = () => Enumerable.Range(0, 10000).Where(k => random.NextDouble() < 0.1).Select(k => k * 10 + 1).ToArray();
            int[] a = own();
            string data = NewFolder();
            // B shifts A by 10 samples, one bin, and the filter drops any shift past the end, such
            // as 99991 + 10 = 100001.
            WriteSet(data, "Exp1", "Batch1", 100000, new Dictionary<string, int[]>
            {
                ["1"] = a,
                ["2"] = a.Select(s => s + 10).Where(s => s <= 100000).ToArray(),
                ["3"] = own(),
                ["4"] = new int[0],
            });
            var main = Load(data);
            Select(main, "1", "2", "3", "4");
            var te = Open<Transfer_Entropy>(main, "mutualInformationTransferEntropyToolStripMenuItem_Click");
            Set(te, "textBox4", "3");
            Compute(te);

            var m = ReadMatrix(Path.Combine(Sets(main).Single(), "TE10000Hz-1msec", "TE.txt"));
            // A drives B strongly, and every pair without a causal path stays near zero.
            Assert.True(m[0][1] > 0.3);
            Assert.True(m[1][0] < 0.01 && m[0][2] < 0.01 && m[2][0] < 0.01 && m[1][2] < 0.01 && m[2][1] < 0.01);
            // The diagonal is 0, and every cell in D's row or column is infinite.
            Assert.Equal(0, m[1][1]);
            Assert.All(m[3], v => Assert.Equal(double.PositiveInfinity, v));
            Assert.All(m, row => Assert.Equal(double.PositiveInfinity, row[3]));
            Assert.True(File.Exists(Path.Combine(Directory.GetParent(main.experiments2[0]).FullName, "Log_TE.txt")));
        }
    }
}
