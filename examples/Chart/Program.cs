// The start: does the trading platform's part of adding GalroNor to a chart of the bars in a CSV
// file (one bar a line: time, open, high, low, close) and no more.
using System;
using System.Globalization;
using System.IO;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;

namespace Chart
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Chart BARS.csv");
                return 2;
            }
            Bars bars = new Bars(new Instrument(0.25));
            try
            {
                foreach (string line in File.ReadAllLines(args[0]))
                {
                    string[] fields = line.Split(',');
                    bars.Add(DateTime.Parse(fields[0], CultureInfo.InvariantCulture),
                        double.Parse(fields[2], CultureInfo.InvariantCulture), double.Parse(fields[3], CultureInfo.InvariantCulture));
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Console.Error.WriteLine("Cannot read bars from " + args[0] + ": " + e.Message);
                return 1;
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.Error.WriteLine("Cannot read bars from " + args[0] + ": a line is not time, open, high, low, close");
                return 1;
            }
            Console.WriteLine(bars.Count + " bars loaded from " + args[0]);
            // The platform sets the defaults, which runs the vendor licence check, and stops at its refusal.
            Console.WriteLine(new ChartHost(bars).Add(new GalroNor()));
            return 0;
        }
    }
}
