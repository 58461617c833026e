/*
 * Tests for measurement-system analyses through the client: a crossed gage R&R ANOVA, the bias of
 * a gage against a reference, and agreement of attribute ratings with a known standard. Each
 * checks numbers that can be traced by hand. One also checks that an unbalanced study is refused.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QIApiServer.WebClientDummyLocal;
using QIEngineWrapper.Models;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Gage R&amp;R, gage variation and attribute agreement.
    /// </summary>
    public class MeasurementTests
    {
        private readonly QiengineClient client = new QiengineClient(null);

        [Fact]
        public async Task GageRNRCrossedAnovaClipsANegativeInteractionAtZero()
        {
            // Two operators measure three parts twice each, giving a balanced crossed layout with
            // twelve rows in parallel lists.
            GageRNRAnovaCrossedInput study = new GageRNRAnovaCrossedInput
            {
                Operators = new List<string> { "A", "A", "A", "A", "A", "A", "B", "B", "B", "B", "B", "B" },
                Parts = new List<string> { "1", "1", "2", "2", "3", "3", "1", "1", "2", "2", "3", "3" },
                Measurements = new List<double> { 2.0, 2.1, 3.0, 3.2, 4.1, 4.0, 2.2, 2.3, 3.3, 3.1, 4.4, 4.2 },
            };
            GageRNRAnovaCrossedOutput result = await client.GageRNRAnovaCrossedAsync(study);
            Assert.Equal(0.11180339887498945, result.Repeatability, 10);
            Assert.Equal(0.1258305739211793, result.Reproducibility, 10);
            // The components combine as deviations in quadrature: √(0.1118² + 0.1258²) = 0.1683
            // for gage R&R, and with part-to-part √(0.1683² + 1.0118²) = 1.0257 total. Then 100 ×
            // 0.1683/1.0257 = 16.41 percent.
            Assert.Equal(0.1683250823060347, result.GageRNR, 10);
            Assert.Equal(1.0118053172424035, result.PartToPart, 10);
            Assert.Equal(1.0257111354242647, result.TotalVariation, 10);
            Assert.Equal(16.410573746614386, result.PercentGageRNR, 8);

            // Dropping the last row from all three lists leaves B on part 3 with one reading; the
            // study is then refused with code 1.
            study.Measurements.RemoveAt(11);
            study.Operators.RemoveAt(11);
            study.Parts.RemoveAt(11);
            Assert.Equal(1, (await client.GageRNRAnovaCrossedAsync(study)).Code);
        }

        [Fact]
        public async Task GageVariationBiasWithItsPValue()
        {
            GageVariationBiasOutput result = await client.GageVariationBiasAsync(new GageVariationBiasInput { Reference = 5, Data = new List<double> { 5.1, 4.9, 5.2, 5.3, 5.0, 5.2 } });
            // The mean 30.7/6 = 5.11667 minus the reference 5 gives the bias 0.11667.
            Assert.Equal(0.11666666666666625, result.Bias, 10);
            Assert.Equal(0.1098665010342272, result.PValue, 8);
        }

        [Fact]
        public async Task AttributeAgreementAgainstAKnownReference()
        {
            // Each inner list rates the same six items; the reference gives the true answers.
            AttributeRNRKnownInput study = new AttributeRNRKnownInput
            {
                Ratings = new List<List<int>> { new List<int> { 1, 0, 1, 1, 0, 1 }, new List<int> { 1, 0, 0, 1, 0, 1 }, new List<int> { 1, 1, 1, 1, 0, 1 } },
                Reference = new List<int> { 1, 0, 1, 1, 0, 1 },
            };
            AttributeRNRKnownOutput result = await client.AttributeRNRKnownAsync(study);
            // The rows agree with the reference on 6, 5 and 5 of the six items, giving 100, 83.3
            // and 83.3 percent.
            Assert.Equal(new[] { 100, 83.333333333, 83.333333333 }, result.Agreement, (a, b) => System.Math.Abs(a - b) < 1e-6);
            // All rows match the reference only on items 1, 4, 5 and 6, so 4/6 = 66.7 percent.
            Assert.Equal(66.666666667, result.AllAgreement, 6);
        }
    }
}
