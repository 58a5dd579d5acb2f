// Stand-in for the trading platform's script host: the states a script moves through, the
// indicator base class with its bar data, the vendor licence check with a licence server that
// always refuses, and the host's part of adding an indicator to a chart and running it on bars.
using System;
using System.Collections.Generic;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;
using NinjaTrader.NinjaScript.DrawingTools;

namespace NinjaTrader.NinjaScript
{
    public enum State { SetDefaults, DataLoaded, Historical }

    public enum Calculate { OnBarClose }

    /// <summary>
    /// Values of the loaded bars, indexed in bars ago from the current bar.
    /// </summary>
    public class Series<T>
    {
        private readonly Bars bars;
        private readonly IList<T> values;

        internal Series(Bars bars, IList<T> values)
        {
            this.bars = bars;
            this.values = values;
        }

        public T this[int barsAgo]
        {
            get { return values[bars.CurrentBar - barsAgo]; }
        }
    }

    /// <summary>
    /// Stand-in for the vendor licence server. It makes no network call and refuses every request.
    /// </summary>
    public static class VendorLicenseServer
    {
        /// <summary>
        /// Returns why the licence is refused, naming what was asked for.
        /// </summary>
        public static string Check(string vendorName, string productName, string vendorUrl, string vendorEmail)
        {
            return "the licence server refused vendor " + vendorName + ", product " + productName
                + " (" + vendorUrl + ", " + vendorEmail + ")";
        }
    }

    /// <summary>
    /// The platform's part of running an indicator on a chart of loaded bars.
    /// </summary>
    public class ChartHost
    {
        private readonly Bars bars;

        public ChartHost(Bars bars)
        {
            this.bars = bars;
        }

        /// <summary>
        /// Sets the indicator's defaults, which runs its vendor licence check. Returns why the
        /// platform does not run it, or null when it asked for no licence.
        /// </summary>
        public string Add(Indicators.Indicator indicator)
        {
            indicator.SetState(State.SetDefaults);
            return indicator.LicenseRefusal == null ? null : indicator.Name + " is not licensed: " + indicator.LicenseRefusal;
        }

        /// <summary>
        /// Behind the licence check: moves the state on and runs OnBarUpdate once for each bar in
        /// time order.
        /// </summary>
        public void Run(Indicators.Indicator indicator)
        {
            indicator.Bars = bars;
            indicator.SetState(State.DataLoaded);
            indicator.SetState(State.Historical);
            for (bars.CurrentBar = 0; bars.CurrentBar < bars.Count; bars.CurrentBar++)
            {
                indicator.Update();
            }
        }
    }
}

namespace NinjaTrader.NinjaScript.Indicators
{
    public abstract class Indicator
    {
        public string Description { get; set; }
        public string Name { get; set; }
        public Calculate Calculate { get; set; }
        public bool IsOverlay { get; set; }
        public bool DisplayInDataBox { get; set; }
        public bool DrawOnPricePanel { get; set; }
        public bool DrawHorizontalGridLines { get; set; }
        public bool DrawVerticalGridLines { get; set; }
        public bool PaintPriceMarkers { get; set; }
        public ScaleJustification ScaleJustification { get; set; }
        public bool IsSuspendedWhileInactive { get; set; }
        public bool IsAutoScale { get; set; }

        public State State { get; private set; }

        /// <summary>
        /// Why the vendor licence check refused this indicator; null until it has asked.
        /// </summary>
        public string LicenseRefusal { get; private set; }

        /// <summary>
        /// The drawing objects on the chart, by tag.
        /// </summary>
        public Dictionary<string, DrawingTool> DrawObjects { get; } = new Dictionary<string, DrawingTool>();

        public Bars Bars { get; internal set; }

        public Instrument Instrument
        {
            get { return Bars.Instrument; }
        }

        public double TickSize
        {
            get { return Instrument.MasterInstrument.TickSize; }
        }

        public int CurrentBar
        {
            get { return Bars.CurrentBar; }
        }

        /// <summary>
        /// The host runs one series, the primary one.
        /// </summary>
        public int BarsInProgress
        {
            get { return 0; }
        }

        public Series<DateTime> Time
        {
            get { return Bars.Times; }
        }

        public Series<double> High
        {
            get { return Bars.Highs; }
        }

        public Series<double> Low
        {
            get { return Bars.Lows; }
        }

        public void SetState(State state)
        {
            State = state;
            OnStateChange();
        }

        internal void Update()
        {
            OnBarUpdate();
        }

        protected virtual void OnStateChange()
        {
        }

        protected virtual void OnBarUpdate()
        {
        }

        protected void VendorLicense(string vendorName, string productName, string vendorUrl, string vendorEmail)
        {
            LicenseRefusal = VendorLicenseServer.Check(vendorName, productName, vendorUrl, vendorEmail);
        }
    }
}
