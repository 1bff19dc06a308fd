/*
 * Checks the frequency-domain tool, which writes cross-correlation and partial-correlation results
 * side by side. RunChain builds a chain A -> B -> C plus an independent D, runs the tool with an 8
 * ms lag window and returns the single set's result folder, where the first test compares the two
 * methods. The second test calls the pseudo-inverse routine PinvPast by reflection on a
 * rank-deficient Hermitian matrix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using MathNet.Numerics.LinearAlgebra;
using Xunit;
using static ToolConnect.Tests.Harness;

namespace ToolConnect.Tests
{
    public class FrequencyDomainTests
    {
        // At 10 kHz with 1 ms bins: B repeats A's spikes 2 bins later, C repeats B's 2 bins later
        // (each 80 % of the time, among spikes of their own), D fires on its own.
        static string RunChain(int bins)
        {
            // A fixed seed keeps the random trains, and with them the asserted thresholds,
            // reproducible.
            var random = new Random(3);
            // Spikes land on sample 10k + 1, the start of bin k, with k < bins - 10 so that two
            // 20-sample shifts still fit. At 20000 bins the latest is 199891 + 40 = 199931, under
            // 200000.
            Func<int, int[]> own = n => Enumerable.Range(0, n).Select(k => random.Next(bins - 10) * 10 + 1).ToArray();
            // Each spike is kept with chance 0.8 and moved 20 samples, which is 2 bins; then
            // bins/60 unrelated spikes are added. At 20000 bins that is 333 extras against about
            // 1666 spikes of A.
            Func<int[], int[]> follow = s => s.Where(v => random.NextDouble() < 0.8).Select(v => v + 20).Concat(own(bins / 60)).ToArray();
            int[] a = own(bins / 12), b = follow(a), c = follow(b);
            string data = NewFolder();
            // Random draws can repeat a bin, so each train is deduplicated and sorted before it is
            // written.
            WriteSet(data, "Exp1", "Batch1", bins * 10, new Dictionary<string, int[]>
            {
                ["1"] = a.Distinct().OrderBy(s => s).ToArray(),
                ["2"] = b.Distinct().OrderBy(s => s).ToArray(),
                ["3"] = c.Distinct().OrderBy(s => s).ToArray(),
                ["4"] = own(bins / 12).Distinct().OrderBy(s => s).ToArray(),
            });
            var main = Load(data);
            Select(main, "1", "2", "3", "4");
            var fd = Open<CC_PC_frequency_Domain>(main, "cCPCFrequencyDomainToolStripMenuItem_Click");
            // 8 is the lag window, as the PC8msec folder and its 2 · 8 + 1 = 17 values per partner
            // show.
            Set(fd, "textBox4", "8");
            Set(fd, "textBox5", "6");
            Compute(fd);
            return Path.Combine(Sets(main).Single(), "CCPCFD10000Hz-1msec");
        }

        [Fact]
        public void Partial_correlation_drops_the_indirect_link_that_cross_correlation_shows()
        {
            string res = RunChain(20000);
            var cc = ReadMatrix(Path.Combine(res, "CC_CM_Directed.txt"));
            var pc = ReadMatrix(Path.Combine(res, "PC_CM_Directed.txt"));
            Assert.True(cc[0][1] > 0.3 && cc[1][2] > 0.3 && cc[0][2] > 0.2);
            // The indirect A -> C delay is the sum of the two 2-bin steps.
            Assert.Equal(4, ReadMatrix(Path.Combine(res, "CCDelay_Matrix.txt"))[0][2]);
            Assert.True(pc[0][1] > 0.3 && pc[1][2] > 0.3);
            // Once B is taken into account, the A -> C weight must fall below a quarter of either
            // direct link.
            Assert.True(pc[0][2] < pc[0][1] / 4 && pc[0][2] < pc[1][2] / 4);
            // All four electrodes fire here, so electrode 1's file has four blocks of 1 header +
            // 17 values.
            Assert.Equal(4 * 18, File.ReadAllLines(Path.Combine(res, "PC8msec", "rBatch1_1.txt")).Length);
            Assert.True(File.Exists(Path.Combine(res, "PC_CM_Symmetric.txt")) && File.Exists(Path.Combine(res, "CCDelay_Matrix.txt")));
        }

        [Fact]
        public void With_fewer_segments_than_electrodes_PinvPast_gives_the_pseudo_inverse()
        {
            // S(f) averaged over 3 segments for 4 electrodes has rank 3: its smallest singular value
            // is round-off and must not count toward the rank.
            var random = new Random(1);
            var X = Matrix<Complex>.Build.Dense(4, 3, (i, j) => new Complex(random.NextDouble() - 0.5, random.NextDouble() - 0.5));
            var S = X * X.ConjugateTranspose();
            var library = typeof(Form_main).Assembly.GetType("LibraryRalmetec.add_on_function");
            var G = (Matrix<Complex>)library.GetMethod("PinvPast").Invoke(Activator.CreateInstance(library), new object[] { S });
            // These are the first two Penrose conditions. The second is scaled by G's norm because
            // a tiny nonzero singular value of S makes G large.
            Assert.True((S * G * S - S).L2Norm() < 1e-10);
            Assert.True((G * S * G - G).L2Norm() < 1e-10 * G.L2Norm());
        }
    }
}
