/*
 * Checks the graph measures against two hand-built thresholded matrices, a directed chain and a
 * two-way triangle, written straight into each set's result folder without any correlation run.
 * Pointing the tool at the first set's file is enough for it to process both sets. Their measure,
 * path-length and degree files are then read back.
 */
using System.IO;
using System.Linq;
using Xunit;
using static ToolConnect.Tests.Harness;

namespace ToolConnect.Tests
{
    public class GraphTheoryTests
    {
        const double Inf = double.PositiveInfinity;

        /// <summary>
        /// Writes a 5×5 matrix as rows of tab-terminated values.
        /// </summary>
        static string Matrix(double[,] m) =>
            string.Concat(Enumerable.Range(0, 5).Select(i => string.Concat(Enumerable.Range(0, 5).Select(j => m[i, j] + "\t")) + "\n"));

        [Fact]
        public void Measures_of_a_chain_and_of_a_triangle_are_those_counted_by_hand()
        {
            string data = NewFolder();
            foreach (string batch in new[] { "Batch1", "Batch2" })
                WriteSet(data, "Exp1", batch, 1000, Enumerable.Range(1, 5).ToDictionary(e => e.ToString(), e => new[] { 10 }));
            var main = Load(data);
            string[] sets = Sets(main);
            string place = Path.Combine("CCTD10000Hz-1msec", "CC_TCM_n=1.txt");
            // Batch1: the chain 0->1->2->3->4; Batch2: a triangle 0,1,2 linked both ways with weight 0.5.
            var chain = new double[5, 5];
            var triangle = new double[5, 5];
            for (int i = 0; i < 4; i++) chain[i, i + 1] = 0.8;
            for (int i = 0; i < 3; i++) for (int j = 0; j < 3; j++) if (i != j) triangle[i, j] = 0.5;
            Directory.CreateDirectory(Path.Combine(sets[0], "CCTD10000Hz-1msec"));
            Directory.CreateDirectory(Path.Combine(sets[1], "CCTD10000Hz-1msec"));
            File.WriteAllText(Path.Combine(sets[0], place), Matrix(chain));
            File.WriteAllText(Path.Combine(sets[1], place), Matrix(triangle));

            var gt = Open<Graph_Theory>(main, "graphTheoryAnalysisToolStripMenuItem_Click");
            Set(gt, "textBox1", Path.Combine(sets[0], place));
            Compute(gt);

            string[] Measures(string set) => File.ReadAllLines(Path.Combine(set, "CCTD10000Hz-1msec", "Graph_Theory.txt")).Select(l => l.Split('\t')[1]).ToArray();
            // The chain's values fit its shape. It has no triangles (0), and its ten reachable
            // pairs sum to 1+2+3+4+1+2+3+1+2+1 = 20 steps, a mean of 2. It has 4 edges and 5
            // linked nodes.
            Assert.Equal(new[] { "0", "2", "4", "5" }, Measures(sets[0]));
            // In the triangle, 3 of 5 nodes have fully linked neighbours (3/5 = 0.6), every
            // distance is 1, and there are 6 directed edges and 3 linked nodes. Rounding removes
            // floating noise before the text comparison.
            Assert.Equal(new[] { "0.6", "1", "6", "3" }, Measures(sets[1]).Select(v => System.Math.Round(double.Parse(v), 9).ToString()));

            var paths = ReadMatrix(Path.Combine(sets[0], "CCTD10000Hz-1msec", "Path_Length.txt"));
            Assert.Equal(new[] { 0, 1, 2, 3, 4.0 }, paths[0]);
            // Paths follow edge direction only, so node 2 cannot reach 0 or 1 and those stay
            // infinite.
            Assert.Equal(new[] { Inf, Inf, 0, 1, 2 }, paths[2]);
            string[] degree = File.ReadAllLines(Path.Combine(sets[1], "CCTD10000Hz-1msec", "Degree.txt")).Where(l => l != "").Skip(1).ToArray();
            // Blank lines and the header are dropped. Each triangle node shows 2, 2 and their sum
            // 4, and the two unlinked nodes show 0.
            Assert.Equal(new[] { "2\t\t2\t\t4", "2\t\t2\t\t4", "2\t\t2\t\t4", "0\t\t0\t\t0", "0\t\t0\t\t0" }, degree);
        }
    }
}
