/*
 * Tests for probability analyses through the client. The first checks density, distribution and
 * inverse values of several distributions against hand-checkable numbers, plus a degenerate
 * triangular case. The second checks that random generation returns the asked count inside the
 * range. The third checks the Anderson–Darling fit statistics. Each test also sends one input the
 * engine refuses with code 1.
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
    /// Probability calculation, random generation and distribution tests.
    /// </summary>
    public class ProbabilityTests
    {
        private readonly QiengineClient client = new QiengineClient(null);

        [Fact]
        public async Task ProbabilitiesOfSeveralDistributions()
        {
            // z = (1.3 − 1)/2 = 0.15, and the standard normal density at 0.15 divided by 2 gives
            // 0.19724.
            CalculateProbabilityNormalPDFOutput pdf = await client.CalculateProbabilityNormalPDFAsync(new CalculateProbabilityNormalPDFInput { X = 1.3, Mean = 1, StdDev = 2 });
            // 1 − exp(−(2.5/3)^1.5) = 1 − exp(−0.7607) = 0.53267.
            CalculateProbabilityWeibullCDFOutput cdf = await client.CalculateProbabilityWeibullCDFAsync(new CalculateProbabilityWeibullCDFInput { X = 2.5, Shape = 1.5, Scale = 3 });
            CalculateProbabilityGammaInverseCDFOutput inverse = await client.CalculateProbabilityGammaInverseCDFAsync(new CalculateProbabilityGammaInverseCDFInput { Probability = 0.3, Shape = 2.5, Scale = 1.5 });
            // The CDF at the mode is (3 − 1)/(6 − 1) = 0.4. Since 0.2 is below that, x = 1 + √(0.2
            // × 5 × 2) = 1 + √2.
            CalculateProbabilityTriangularInverseCDFOutput triangular = await client.CalculateProbabilityTriangularInverseCDFAsync(new CalculateProbabilityTriangularInverseCDFInput { Probability = 0.2, Lower = 1, Mode = 3, Upper = 6 });
            // The mode equals the upper bound, so the right-hand piece has zero width; x at the
            // upper bound must still give 1.
            CalculateProbabilityTriangularCDFOutput atUpperMode = await client.CalculateProbabilityTriangularCDFAsync(new CalculateProbabilityTriangularCDFInput { X = 9, Lower = 2, Mode = 9, Upper = 9 });
            // A probability of 1.5 is outside [0, 1] and comes back as code 1 instead of a value.
            CalculateProbabilityNormalInverseCDFOutput outside = await client.CalculateProbabilityNormalInverseCDFAsync(new CalculateProbabilityNormalInverseCDFInput { Probability = 1.5, Mean = 0, StdDev = 1 });
            Assert.Equal(0.19723966545394447, pdf.Value, 10);
            Assert.Equal(0.5326728701282739, cdf.Value, 10);
            Assert.Equal(2.24993109956993, inverse.Value, 8);
            Assert.Equal(2.4142135623730954, triangular.Value, 10);
            Assert.Equal(1, atUpperMode.Value);
            Assert.Equal(1, outside.Code);
        }

        [Fact]
        public async Task RandomGenerationGivesCountValuesInTheRange()
        {
            RandomGenerateUniformOutput uniform = await client.RandomGenerateUniformAsync(new RandomGenerateUniformInput { Count = 200, Lower = 2, Upper = 5 });
            RandomGenerateTriangularOutput triangular = await client.RandomGenerateTriangularAsync(new RandomGenerateTriangularInput { Count = 200, Lower = 1, Mode = 2, Upper = 4 });
            RandomGenerateNormalOutput none = await client.RandomGenerateNormalAsync(new RandomGenerateNormalInput { Count = 0, Mean = 0, StdDev = 1 });
            Assert.Equal(200, uniform.Data.Count);
            Assert.All(uniform.Data, x => Assert.InRange(x, 2, 5));
            // More than 190 distinct values out of 200 shows the draws are not stuck on a few
            // repeated numbers.
            Assert.True(uniform.Data.Distinct().Count() > 190);
            Assert.Equal(200, triangular.Data.Count);
            Assert.All(triangular.Data, x => Assert.InRange(x, 1, 4));
            // Asking for zero values is refused as code 1, not answered with an empty list.
            Assert.Equal(1, none.Code);
        }

        [Fact]
        public async Task DistributionTestGivesTheAndersonDarlingStatisticOfTheFit()
        {
            List<double> data = new List<double> { 2.1, 3.4, 1.9, 5.6, 4.2, 3.3, 2.8, 4.9, 3.9, 3.0 };
            DistributionTestNormalOutput normal = await client.DistributionTestNormalAsync(new DistributionTestNormalInput { Data = data });
            DistributionTestExponentialOutput exponential = await client.DistributionTestExponentialAsync(new DistributionTestExponentialInput { Data = data });
            DistributionTestLognormalOutput lognormal = await client.DistributionTestLognormalAsync(new DistributionTestLognormalInput { Data = new List<double> { 1, 0, 2 } });
            // A small statistic means the data fit the normal well; the exponential fit is much
            // worse.
            Assert.Equal(0.16184009641895436, normal.AndersonDarling, 10);
            Assert.Equal(2.1713176029251535, exponential.AndersonDarling, 10);
            // A lognormal fit needs positive data, so the 0 in the list makes the request fail
            // with code 1.
            Assert.Equal(1, lognormal.Code);
        }
    }
}
