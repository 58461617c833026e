/*
 * Tests for control charts and process capability, checked against limits and indices that can be
 * traced by hand. The cases cover an X-bar/R chart, a p chart and a Laney p chart on the same
 * counts, and normal capability indices. Each group also sends one input the engine refuses with
 * code 1.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QIApiServer.WebClientDummyLocal;
using QIEngineWrapper.Models;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Control charts and process capability.
    /// </summary>
    public class QualityTests
    {
        private readonly QiengineClient client = new QiengineClient(null);

        /// <summary>
        /// Compares two sequences item by item within 1e-9.
        /// </summary>
        private static void Near(IEnumerable<double> expected, IEnumerable<double> actual)
        {
            Assert.Equal(expected, actual, (a, b) => System.Math.Abs(a - b) < 1e-9);
        }

        [Fact]
        public async Task ControlChartLimits()
        {
            List<double> data = new List<double> { 10.1, 9.8, 10.4, 10.0, 10.3, 9.9, 9.7, 10.2, 10.0, 10.5, 9.9, 10.1 };
            // Size 3 splits the twelve values into four subgroups with means 10.1, 10.067, 9.967
            // and 10.167 and ranges 0.6, 0.4, 0.5 and 0.6.
            ControlChartXbarROutput xbarR = await client.ControlChartXbarRAsync(new ControlChartXbarRInput { Data = data, SubgroupSize = 3 });
            ControlChartXbarROutput tooLarge = await client.ControlChartXbarRAsync(new ControlChartXbarRInput { Data = data.Take(11).ToList(), SubgroupSize = 11 });
            // The grand mean is 10.075 and the mean range 0.525. The X-bar limits are 10.075 ±
            // 1.023 × 0.525, and the R limits are 2.574 × 0.525 and 0.
            Near(new[] { 10.075, 10.61210967157334, 9.537890328426663, 0.525, 1.3511075014766685, 0 },
                new[] { xbarR.XbarCL, xbarR.XbarUCL, xbarR.XbarLCL, xbarR.RCL, xbarR.RUCL, xbarR.RLCL });
            // One subgroup of eleven values is refused with code 1.
            Assert.Equal(1, tooLarge.Code);

            List<int> defectives = new List<int> { 20, 35, 12, 22 };
            List<int> sizes = new List<int> { 400, 500, 300, 400 };
            ControlChartPOutput p = await client.ControlChartPAsync(new ControlChartPInput { Defectives = defectives, SampleSizes = sizes });
            ControlChartLaneyPOutput laney = await client.ControlChartLaneyPAsync(new ControlChartLaneyPInput { Defectives = defectives, SampleSizes = sizes });
            // The centre line is 89 defectives over 1600 units = 0.055625.
            Assert.Equal(0.055625, p.CL, 12);
            // The limits differ per sample because they depend on its size. For n = 400: 0.055625
            // + 3√(0.055625 × 0.944375/400) = 0.09000.
            Near(new[] { 0.09000441732981379, 0.08637488567051917, 0.09532293169990094, 0.09000441732981379 }, p.UCL);
            Near(new[] { 0.021245582670186218, 0.024875114329480835, 0.01592706830009906, 0.021245582670186218 }, p.LCL);
            Near(new[] { 0.11254589631633263, 0.10653659740141484, 0.12135158962149883, 0.11254589631633263 }, laney.UCL);
            // Laney limits are wider than the p chart's, and lower limits that would be negative
            // show as 0.
            Near(new[] { 0, 0.004713402598585159, 0, 0 }, laney.LCL);
        }

        [Fact]
        public async Task ProcessCapabilityIndices()
        {
            List<double> data = new List<double> { 10.2, 9.9, 10.1, 10.4, 9.8, 10.0, 10.3, 9.7, 10.1, 10.0 };
            // Mean 10.05. The average moving range is 3.0/9 = 0.3333, so sigma is 0.3333/1.128 and
            // Cp = 2/(6 × 0.2955) = 1.128. Cpk uses the nearer limit: 0.95/(3 × 0.2955) = 1.0716.
            ProcessCapabilityNormalOutput result = await client.ProcessCapabilityNormalAsync(new ProcessCapabilityNormalInput { Data = data, LSL = 9, USL = 11 });
            ProcessCapabilityNormalOutput reversed = await client.ProcessCapabilityNormalAsync(new ProcessCapabilityNormalInput { Data = data, LSL = 11, USL = 9 });
            // Pp and Ppk use the overall sample deviation √(0.425/9) = 0.2173 instead: 2/(6 ×
            // 0.2173) = 1.534.
            Near(new[] { 1.128, 1.0716, 1.5339299776947404, 1.4572334788100023 }, new[] { result.Cp, result.Cpk, result.Pp, result.Ppk });
            // Limits given with LSL above USL are refused with code 1.
            Assert.Equal(1, reversed.Code);
        }
    }
}
