/*
 * Sends values with a BinCount and gets back bin Edges as doubles and Counts as integers.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class HistogramInput : QIRequest
    {
        public List<double> Data { get; set; }
        public int BinCount { get; set; }
    }

    public class HistogramOutput : QIResponse
    {
        public List<double> Edges { get; set; }
        public List<int> Counts { get; set; }
    }
}
