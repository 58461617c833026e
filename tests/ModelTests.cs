/*
 * Tests for model fitting through the client: multiple linear regression, standard and backward
 * stepwise selection, one-way ANOVA and effects of a two-level factorial design. Predictors are
 * passed as a list of columns, and the expected numbers are checked with a shared tolerance
 * helper.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QIApiServer.WebClientDummyLocal;
using QIEngineWrapper.Models;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Regression, stepwise regression, one-way ANOVA and DOE.
    /// </summary>
    public class ModelTests
    {
        private readonly QiengineClient client = new QiengineClient(null);

        /// <summary>
        /// Compares two sequences item by item within 1e-8 instead of exactly.
        /// </summary>
        private static void Near(IEnumerable<double> expected, IEnumerable<double> actual)
        {
            Assert.Equal(expected, actual, (a, b) => System.Math.Abs(a - b) < 1e-8);
        }

        [Fact]
        public async Task MultipleLinearRegression()
        {
            // X holds one list per predictor, each of length 8, matching Y.
            RegressionMutipleLinearInput model = new RegressionMutipleLinearInput
            {
                X = new List<List<double>> { new List<double> { 1, 2, 3, 4, 5, 6, 7, 8 }, new List<double> { 2, 1, 4, 3, 6, 5, 8, 7 } },
                Y = new List<double> { 3.1, 3.9, 7.2, 7.8, 11.1, 11.9, 15.2, 15.8 },
            };
            RegressionMutipleLinearOutput result = await client.RegressionMutipleLinearAsync(model);
            // The intercept comes first, then one coefficient per predictor in the column order of
            // X.
            Near(new[] { 0.5, 1.35, 0.65 }, result.Coefficients);
            Assert.Equal(0.9998757763975156, result.RSquared, 10);

            // Y now has 3 values against 8 per predictor, and the mismatch is rejected as code 1.
            model.Y = new List<double> { 1, 2, 3 };
            Assert.Equal(1, (await client.RegressionMutipleLinearAsync(model)).Code);
        }

        [Fact]
        public async Task StepwiseSelectsThePredictorsThatMatter()
        {
            List<List<double>> x = new List<List<double>>
            {
                new List<double> { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 },
                new List<double> { 5, 3, 8, 1, 9, 2, 7, 4, 6, 10, 12, 11 },
                new List<double> { 2, 5, 1, 4, 3, 6, 8, 7, 10, 9, 12, 11 },
            };
            // Fixed noise keeps the expected coefficients repeatable.
            double[] noise = { 0.3, -0.2, 0.1, -0.4, 0.2, 0.0, -0.1, 0.3, -0.3, 0.2, -0.1, 0.1 };
            List<double> y = new List<double>();
            for (int i = 0; i < 12; i++)
            {
                // Y depends only on columns 0 and 2, with true coefficients 2, 3 and 1.5.
                y.Add(2 + 3 * x[0][i] + 1.5 * x[2][i] + noise[i]);
            }
            RegressionStepwiseStandardOutput standard = await client.RegressionStepwiseStandardAsync(new RegressionStepwiseStandardInput { X = x, Y = y });
            RegressionStepwiseBackwardOutput backward = await client.RegressionStepwiseBackwardAsync(new RegressionStepwiseBackwardInput { X = x, Y = y });
            // Selected lists zero-based column indices, and both methods drop the unused column 1.
            Assert.Equal(new List<int> { 0, 2 }, standard.Selected);
            // Coefficients are given for the intercept and the selected columns only.
            Near(new[] { 2.05340633, 3.07986618, 1.41319951 }, standard.Coefficients);
            Assert.Equal(0.9998505411715192, standard.RSquared, 10);
            Assert.Equal(new List<int> { 0, 2 }, backward.Selected);
        }

        [Fact]
        public async Task OneWayAnova()
        {
            // The group means are 5, 7.2 and 5.33, with a grand mean of 6. SSB is 12.533 on 2
            // degrees of freedom and SSW 5.467 on 9. F = 6.267/0.6074 = 10.317.
            AnovaOnewayInput groups = new AnovaOnewayInput
            {
                Groups = new List<List<double>> { new List<double> { 4, 5, 6, 5 }, new List<double> { 7, 8, 6, 7, 8 }, new List<double> { 5, 6, 5 } },
            };
            AnovaOnewayOutput result = await client.AnovaOnewayAsync(groups);
            Assert.Equal(10.317073170731707, result.F, 10);
            Assert.Equal(0.004688407985813382, result.PValue, 12);
        }

        [Fact]
        public async Task DOEEffectsOfATwoByTwoDesign()
        {
            // Two factors at −1/+1 in a 2×2 design, run twice.
            DOEAnalyzeExperimentInput design = new DOEAnalyzeExperimentInput
            {
                Factors = new List<List<double>> { new List<double> { -1, 1, -1, 1, -1, 1, -1, 1 }, new List<double> { -1, -1, 1, 1, -1, -1, 1, 1 } },
                Response = new List<double> { 10, 14, 11, 17, 9, 15, 12, 16 },
            };
            DOEAnalyzeExperimentOutput result = await client.DOEAnalyzeExperimentAsync(design);
            // Each effect is the mean response at +1 minus the mean at −1: 15.5 − 10.5 = 5 and 14
            // − 12 = 2.
            Near(new[] { 5.0, 2.0 }, result.Effects);
        }
    }
}
