/*
 * Carries one list of values to the engine and brings back count, mean, standard deviation,
 * minimum, median and maximum as separate fields.
 */
using System.Collections.Generic;

namespace QIEngineWrapper.Models
{
    public class BasicStatisticsInput : QIRequest
    {
        public List<double> Data { get; set; }
    }

    public class BasicStatisticsOutput : QIResponse
    {
        public int Count { get; set; }
        public double Mean { get; set; }
        public double StdDev { get; set; }
        public double Minimum { get; set; }
        public double Median { get; set; }
        public double Maximum { get; set; }
    }
}
