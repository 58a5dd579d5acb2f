// Stand-in for the trading platform's bar series and instrument: the loaded bars in time order,
// looked up by time or index, and the instrument's tick size.
using System;
using System.Collections.Generic;
using NinjaTrader.NinjaScript;

namespace NinjaTrader.Data
{
    public class Bars
    {
        private readonly List<DateTime> times = new List<DateTime>();
        private readonly List<double> highs = new List<double>();
        private readonly List<double> lows = new List<double>();
        internal readonly Series<DateTime> Times;
        internal readonly Series<double> Highs;
        internal readonly Series<double> Lows;
        internal int CurrentBar;

        public Bars(Cbi.Instrument instrument)
        {
            Instrument = instrument;
            Times = new Series<DateTime>(this, times);
            Highs = new Series<double>(this, highs);
            Lows = new Series<double>(this, lows);
        }

        public Cbi.Instrument Instrument { get; private set; }

        public int Count
        {
            get { return times.Count; }
        }

        /// <summary>
        /// The current bar is the last of its trading day: the next loaded bar falls on a later date.
        /// </summary>
        public bool IsLastBarOfSession
        {
            get { return CurrentBar + 1 < Count && times[CurrentBar + 1].Date > times[CurrentBar].Date; }
        }

        /// <summary>
        /// Adds a bar after the ones already loaded.
        /// </summary>
        public void Add(DateTime time, double high, double low)
        {
            times.Add(time);
            highs.Add(high);
            lows.Add(low);
        }

        /// <summary>
        /// The index of the bar at or just after the time; the last bar for a later time.
        /// </summary>
        public int GetBar(DateTime time)
        {
            int index = times.FindIndex(t => t >= time);
            return index < 0 ? Count - 1 : index;
        }

        public DateTime GetTime(int index)
        {
            return times[index];
        }
    }
}

namespace NinjaTrader.Cbi
{
    public class Instrument
    {
        public Instrument(double tickSize)
        {
            MasterInstrument = new MasterInstrument { TickSize = tickSize };
        }

        public MasterInstrument MasterInstrument { get; private set; }
    }

    public class MasterInstrument
    {
        public double TickSize { get; internal set; }

        /// <summary>
        /// The nearest multiple of the tick size.
        /// </summary>
        public double RoundToTickSize(double price)
        {
            return Math.Round(price / TickSize, MidpointRounding.AwayFromZero) * TickSize;
        }
    }
}
