/*
 * Checks that the raster plot keeps only electrodes whose spike rate reaches the minimum and draws
 * their spikes inside the start-end window. It also checks the mean and standard deviation of the
 * kept rates. Spike times are plotted in seconds against electrode number.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;
using static ToolConnect.Tests.Harness;

namespace ToolConnect.Tests
{
    public class RasterPlotTests
    {
        [Fact]
        public void PLOT_draws_the_electrodes_at_or_above_the_minimum_rate_between_start_and_end()
        {
            string data = NewFolder();
            // 1 s at 10 kHz; the rate counts the spikes, not the header and final empty line: 5, 2, 1
            // and 3 spike/s.
            WriteSet(data, "Exp1", "Batch1", 10000, new Dictionary<string, int[]>
            {
                ["1"] = new[] { 500, 1500, 2500, 3500, 4500 },
                ["2"] = new[] { 2000, 6000 },
                ["3"] = new[] { 3000 },
                ["4"] = new[] { 200, 5000, 8000 },
            });
            var main = Load(data);
            Select(main, "1", "2", "3", "4");
            var raster = Open<RasterPlot>(main, "rasterPlotToolStripMenuItem_Click");
            // With a minimum rate of 2, electrode 3 at 1 spike/s is dropped.
            Set(raster, "textBox1", "2");
            Set(raster, "START_TIME", "0.1");
            // The points show a window from 0.1 s to 0.7 s, so spikes at 0.05, 0.02 and 0.8 s fall
            // outside.
            Set(raster, "END_TIME", "700");
            Get<Button>(raster, "button1").PerformClick();

            var points = Get<Chart>(raster, "chart1").Series[0].Points.Select(p => (System.Math.Round(p.XValue, 3), p.YValues[0])).ToArray();
            // Rates count the whole recording, so electrode 4 keeps its rate of 3 even though only
            // its 0.5 s spike lies in the window.
            Assert.Equal(new[] { (0.15, 1.0), (0.25, 1.0), (0.35, 1.0), (0.45, 1.0), (0.2, 2.0), (0.6, 2.0), (0.5, 4.0) }, points);
            // The kept rates are 5, 2 and 3, with mean 10/3. Their squared deviations sum to 42/9,
            // and dividing by n - 1 = 2 gives 7/3.
            Assert.Equal(10.0 / 3, double.Parse(Get<TextBox>(raster, "mean").Text), 6);
            Assert.Equal(System.Math.Sqrt(7.0 / 3), double.Parse(Get<TextBox>(raster, "std").Text), 6);
        }
    }
}
