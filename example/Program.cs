/*
 * A top-level program that sends the same eight values to basic statistics and to a four-bin
 * histogram, and prints each reply as JSON through Newtonsoft. It then sends an empty list to show
 * how a failed analysis comes back, as a reply carrying Code and Message rather than as an
 * exception.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using QIApiServer.WebClientDummyLocal;
using QIEngineWrapper.Models;

// desc : runs two analyses and one failing request in-process and prints the replies
QiengineClient client = new QiengineClient(null);
List<double> data = new List<double> { 9.8, 10.2, 10.1, 9.7, 10.4, 10.0, 9.9, 10.3 };

BasicStatisticsOutput statistics = await client.BasicStatisticsAsync(new BasicStatisticsInput { Data = data });
Console.WriteLine("BasicStatistics: " + JsonConvert.SerializeObject(statistics));

HistogramOutput histogram = await client.HistogramAsync(new HistogramInput { Data = data, BinCount = 4 });
Console.WriteLine("Histogram: " + JsonConvert.SerializeObject(histogram));

// Per the engine tests, an empty list comes back as code 1 with the message "Invalid parameter".
BasicStatisticsOutput error = await client.BasicStatisticsAsync(new BasicStatisticsInput { Data = new List<double>() });
Console.WriteLine($"BasicStatistics of empty data: Code {error.Code}, Message \"{error.Message}\"");
