/*
 * Tests for the engine wrapper: replies from Box-Cox, basic statistics and histogram, and the
 * wrapper's own error paths. These are a reply that is cut and no longer parses, a request type
 * with no registered function, and an error from the engine with its message. Most tests go
 * through the client; one calls EngineImportManager.RunEngineMethod directly.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using QIApiServer.WebClientDummyLocal;
using QIEngineWrapper;
using QIEngineWrapper.Models;
using QIEngineWrapper.Models.Enums;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The wrapper's own paths, and the analyses of BoxCox, basic statistics and histogram.
    /// </summary>
    public class EngineTests
    {
        /// <summary>
        /// A request subclass with no function mapped to it.
        /// </summary>
        private class UnregisteredInput : QIRequest
        {
        }

        private readonly QiengineClient client = new QiengineClient(null);

        [Fact]
        public async Task BoxCoxTransformsEachValue()
        {
            // For lambda 0.5 each x becomes (x^0.5 − 1)/0.5, e.g. 4 → (2 − 1)/0.5 = 2 and 1.5 →
            // 0.4494897.
            BoxCoxTransformOutput power = await client.BoxCoxTransformAsync(new BoxCoxTransformInput { Data = new List<double> { 1.5, 2, 4, 0.5 }, Lambda = 0.5 });
            // Lambda 0 switches to the natural log, so 2 gives ln 2 ≈ 0.6931472.
            BoxCoxTransformOutput log = await client.BoxCoxTransformAsync(new BoxCoxTransformInput { Data = new List<double> { 2 }, Lambda = 0 });
            Assert.Equal(0, power.Code);
            Assert.Equal(new[] { 0.44948974, 0.82842712, 2, -0.58578644 }, power.Data, (a, b) => System.Math.Abs(a - b) < 1e-8);
            Assert.Equal(0.69314718, log.Data[0], 8);
        }

        [Fact]
        public async Task BasicStatisticsDescribesTheData()
        {
            // The mean is 42/7 = 6. The squared deviations sum to 28, and 28/6 taken to its root
            // gives the sample deviation 2.1602469. The sorted middle value, 6, is the median.
            BasicStatisticsOutput result = await client.BasicStatisticsAsync(new BasicStatisticsInput { Data = new List<double> { 4, 8, 6, 5, 3, 7, 9 } });
            Assert.Equal((0, "Success", 7), (result.Code, result.Message, result.Count));
            Assert.Equal(6, result.Mean, 10);
            Assert.Equal(2.160246899469287, result.StdDev, 10);
            Assert.Equal((3.0, 6.0, 9.0), (result.Minimum, result.Median, result.Maximum));
        }

        [Fact]
        public async Task HistogramCountsTheMaximumInTheLastBinAndACutReplyIsInvalidJson()
        {
            // The range is 1 to 9 and there are 4 bins, so each is 2 wide. Counts are {1,2,2},
            // {3,4}, {5,5,5} and {9}: the last bin includes its upper edge, so the maximum is
            // counted.
            HistogramOutput result = await client.HistogramAsync(new HistogramInput { Data = new List<double> { 1, 2, 2, 3, 4, 5, 5, 5, 9 }, BinCount = 4 });
            Assert.Equal(new List<double> { 1, 3, 5, 7, 9 }, result.Edges);
            Assert.Equal(new List<int> { 3, 2, 3, 1 }, result.Counts);

            // 50001 edges and 50000 counts do not fit in the 102400-character reply buffer.
            HistogramOutput cut = await client.HistogramAsync(new HistogramInput { Data = new List<double> { 0.123456789, 1 }, BinCount = 50000 });
            // The reply cut at the buffer size fails to parse, and the wrapper reports
            // JSON_FORMAT_INVALID instead of throwing.
            Assert.Equal((int)QIResponseCode.JSON_FORMAT_INVALID, cut.Code);
            Assert.Equal("Invalid JSON format", cut.Message);
        }

        [Fact]
        public void AnUnregisteredRequestTypeIsNotSentToTheEngine()
        {
            // The request type has no registered function, so the call returns
            // NOT_FOUND_FUNCTION_TYPE at once.
            QIResponse result = EngineImportManager.RunEngineMethod<UnregisteredInput, QIResponse>(new UnregisteredInput());
            Assert.Equal((int)QIResponseCode.NOT_FOUND_FUNCTION_TYPE, result.Code);
            Assert.Equal("Function type not found", result.Message);
        }

        [Fact]
        public async Task AnEngineErrorComesBackWithItsMessage()
        {
            // An empty data list is rejected by the engine as code 1, and its message is passed
            // through unchanged.
            BasicStatisticsOutput result = await client.BasicStatisticsAsync(new BasicStatisticsInput { Data = new List<double>() });
            Assert.Equal((1, "Invalid parameter"), (result.Code, result.Message));
        }
    }
}
