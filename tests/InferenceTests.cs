/*
 * Tests for inference analyses, each sent through the client with known numbers: one-population
 * mean tests from raw data and from a summary, a two-population comparison of nonconforming
 * counts, correlation of two groups, the least sample size for a t test, and reliability of a test
 * stopped at a fixed time.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QIApiServer.WebClientDummyLocal;
using QIEngineWrapper.Models;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Test and estimation, two-group analysis, sample size and reliability.
    /// </summary>
    public class InferenceTests
    {
        private readonly QiengineClient client = new QiengineClient(null);

        [Fact]
        public async Task TestEstimationRawAndSummaryAgreeAndExactTestsAreExact()
        {
            // The seven values sum to 36.4, so the estimate is 5.2, tested against Mean0 = 5.
            TestEstimation1POPMEANOutput raw = await client.TestEstimation1POPMEANAsync(new TestEstimation1POPMEANInput { Data = new List<double> { 5.2, 4.8, 5.5, 5.1, 4.9, 5.6, 5.3 }, Mean0 = 5 });
            // The summary path is fed the raw data's n, mean and sample deviation, so its estimate
            // and p-value must match the raw path to 12 places.
            TestEstimation1POPMEANSUMMARYOutput summary = await client.TestEstimation1POPMEANSUMMARYAsync(new TestEstimation1POPMEANSUMMARYInput { N = 7, Mean = 5.2, StdDev = 0.2943920288775948, Mean0 = 5 });
            Assert.Equal(5.2, raw.Estimate, 12);
            Assert.Equal(0.1223865396758159, raw.PValue, 10);
            Assert.Equal(raw.Estimate, summary.Estimate, 12);
            Assert.Equal(raw.PValue, summary.PValue, 12);

            // The estimate is the difference of proportions, 3/10 − 9/12 = −0.45.
            TestEstimation2POPNONCONFORMINGSUMMARYOutput fisher = await client.TestEstimation2POPNONCONFORMINGSUMMARYAsync(new TestEstimation2POPNONCONFORMINGSUMMARYInput { N1 = 10, Count1 = 3, N2 = 12, Count2 = 9 });
            Assert.Equal(-0.45, fisher.Estimate, 12);
            Assert.Equal(0.0835573095635015, fisher.PValue, 10);
        }

        [Fact]
        public async Task TwoGroupsCorrelationWithItsPValue()
        {
            // Data2 rises almost linearly with Data1, so the correlation is near 1 and the p-value
            // tiny.
            TwoGroupsAnalysisCorrlationInput groups = new TwoGroupsAnalysisCorrlationInput
            {
                Data1 = new List<double> { 1, 2, 3, 4, 5, 6, 7, 8 },
                Data2 = new List<double> { 2.1, 3.9, 6.2, 7.8, 9.9, 12.5, 13.6, 16.4 },
            };
            TwoGroupsAnalysisCorrlationOutput result = await client.TwoGroupsAnalysisCorrlationAsync(groups);
            Assert.Equal(0.9981224026091373, result.Correlation, 10);
            Assert.Equal(1.652477878170507e-08, result.PValue, 14);
        }

        [Fact]
        public async Task SampleSizeTSearchesForTheLeastN()
        {
            // The expected result is the smallest n that reaches power 0.8 at alpha 0.05 for a
            // shift of 1.5 with deviation 2.
            SampleSizeTOutput result = await client.SampleSizeTAsync(new SampleSizeTInput { Alpha = 0.05, Power = 0.8, StdDev = 2, Difference = 1.5 });
            Assert.Equal(16, result.SampleSize);
        }

        [Fact]
        public async Task ReliabilityOfATimeCensoredTest()
        {
            // Four failures among 10 units stopped at 1000: total time is 120 + 340 + 560 + 780 +
            // 6 × 1000 = 7800. That gives MTBF 7800/4 = 1950 and failure rate 1/1950.
            ReliabilityType1Output result = await client.ReliabilityType1Async(new ReliabilityType1Input { Data = new List<double> { 120, 340, 560, 780 }, SampleSize = 10, TestTime = 1000 });
            Assert.Equal(1950, result.MTBF, 9);
            Assert.Equal(1 / 1950.0, result.FailureRate, 12);
        }
    }
}
