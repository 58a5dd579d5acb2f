/*
 * Draws Fibonacci-style retracement and extension levels on a price chart, taken from the high and
 * low of a time window set by session open and close times. On each closed bar, FibanacciLogic
 * re-dates the stored open and close times to the bar's own date through setMarketOpenCloseTimes.
 * getFibanacciRangeTimes then turns those times into bars-ago offsets, scans the bars between them
 * for their extremes and redraws a mid line, range lines and paired lines at fixed multiples of
 * the range. The session times, the extremes and the offsets are shared fields that these methods
 * write and read in that order within the same bar. Near the end of the loaded data,
 * getYesterdaysTimes uses offsets left by that scan to draw the same levels once for an earlier
 * window. When the data loads, settings can be saved to or loaded from a one-line comma-separated
 * file, and FindColor and FindDashStyleValue turn the saved text back into brushes and dash
 * styles.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript.DrawingTools;
using System.IO;
using System.Windows.Forms;
#endregion

//This namespace holds Indicators in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.Indicators.OBVIVAN
{
	/// <summary>
	/// Display fibanacci retrace levels
	/// </summary>
    [CategoryOrder("One Four One Extention", 7)]
    [CategoryOrder("Template", -1)]
    [CategoryOrder("Previous Day", 0)]
    [CategoryOrder("Market Hours", 1)]
    [CategoryOrder("Mid Line", 2)]
    [CategoryOrder("Six One Eight Retrace", 3)]
    [CategoryOrder("Seven Six Four Retrace", 4)]
    [CategoryOrder("Range Line", 5)]
    [CategoryOrder("One Two Seven Extention", 6)]
    [CategoryOrder("Triangle 5 Pattern Properties", 17)]
    [CategoryOrder("Triangle 2 Pattern Properties", 15)]
    [CategoryOrder("Two Hundred Extention", 9)]
    [CategoryOrder("Two Three Eight Extention", 10)]
    [CategoryOrder("My Strings", 11)]
    [CategoryOrder("Font Parameters", 12)]
    [CategoryOrder("Time Signal", 13)]
    [CategoryOrder("Triangle 6 Pattern Properties", 18)]
    [CategoryOrder("Triangle 4 Pattern Properties", 16)]
    [CategoryOrder("One Six One Extention", 8)]
    [CategoryOrder("Triangle 7 Pattern Properties", 19)]
    
    public class GalroNor : Indicator
	{
        /// <summary>
        /// Suffix appended to every drawing tag in FibanacciLogic. A draw call with a tag that
        /// already exists updates that object. So while this stays empty, each bar moves the same
        /// set of lines. Once a session end sets it to a bar number, later bars start a new set
        /// with new tags, and the previous session's lines stay on the chart where they were last
        /// drawn.
        /// </summary>
        private String sCurrentBar = "";

        /// <summary>
        /// Font for the price labels. The initializer only lasts until the DataLoaded step builds a
        /// new font from nFontSize. A size entered in the properties or read from a template
        /// therefore takes effect at that point and not before.
        /// </summary>
        private SimpleFont fPatternFont = new SimpleFont("Arial", 16) { Size = 16, Bold = true };

        /// <summary>
        /// Highest high and lowest low of the scanned window. getFibanacciRangeTimes rebuilds them
        /// on each bar, and the drawing code in the same method reads them right after the scan.
        /// Both are zero when the scan covered no bars, and then every level collapses to zero.
        /// </summary>
        private double dFibHigh;
        private double dFibLow;

        /// <summary>
        /// Guards the call to setMarketOpenCloseTimes. It is set to false at DataLoaded and no
        /// method here sets it to true, so the session times are re-dated on every bar.
        /// </summary>
        private bool bMarketTimesUpdated;

        private bool DataLoaded;

        /// <summary>
        /// Bars-ago offsets, counted from the current bar, of the bars that set dFibHigh and
        /// dFibLow during the latest scan.
        /// </summary>
        private int nBarHighIndex;
        private int nBarLowIndex;

        private bool bFibTemplateExists;
     

        /// <summary>
        /// Bars-ago offsets computed by getFibanacciRangeTimes on each bar. The first is for 30
        /// minutes before the open one day back, and the second is for the close two days back.
        /// getYesterdaysTimes reads them as its window bounds, so they must be set on the same bar
        /// before it runs.
        /// </summary>
        private int nPreviousDayOpenBar;
        private int nPreviousDayCloseBar;
        /// <summary>
        /// Extremes of the earlier window, filled by getYesterdaysTimes and used only there to
        /// place its lines.
        /// </summary>
        private double dPreviousHigh;
        private double dPreviousLow;
        /// <summary>
        /// Set once getYesterdaysTimes has run and never cleared, so the earlier-window levels are
        /// drawn at most once for this indicator instance.
        /// </summary>
        private bool bDayBackShown;

        /// <summary>
        /// Times of the bars that set each extreme. Bars.GetTime(CurrentBar - i) turns the bars-ago
        /// offset i back into an absolute bar index to read them.
        /// </summary>
        private System.DateTime tHighTime;
        private System.DateTime tLowTime;



        

        private bool dDataLoaded;

        /// <summary>
        /// Turns on the one-time drawing of the earlier window in getYesterdaysTimes. It defaults
        /// to false.
        /// </summary>
        private bool bDisplayPreviousDay;
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Previous Day", GroupName = "Previous Day", Order = 0)]
        public bool DisplayPreviousDay
        {
            get { return bDisplayPreviousDay; }
            set { bDisplayPreviousDay = value; }
        }
        /// <summary>
        /// How many hours the earlier-window lines run past their start time, 48 by default. The
        /// setter raises anything below 24 to 24, so entering 12 stores 24. readParameters assigns
        /// the field directly, so that clamp does not apply to a loaded value.
        /// </summary>
        private int nHoursAhead = 48;
        [Display(Name = "Hours Ahead", Order = 4, GroupName = "Previous Day")]
        public int HoursAhead
        {
            get { return nHoursAhead; }
            set { nHoursAhead = Math.Max(24, value); }
        }



        /// <summary>
        /// Mid line settings. The line sits halfway between the window's high and low, for example
        /// at 105 for a high of 110 and a low of 100. Style fields here and in other groups that
        /// have no initializer start at the enum's zero value.
        /// </summary>
        private Brush eMidLineColor = Brushes.Red;
        private int nMidLineWidth = 3;
        private DashStyleHelper eMidLineLineStyle;
        private bool bDisplayMidLine = true;
        /// <summary>
        /// Brushes are kept out of XML by XmlIgnore. The hidden string property below carries the
        /// color into saved workspaces through Serialize.BrushToString and StringToBrush. Every
        /// line color in the class repeats this pair of properties.
        /// </summary>
        [XmlIgnore()]
        [Display(Name = "Mid Line Color", Description = "", GroupName = "Mid Line", Order = 2)]
        public Brush MidLineColor
        {
            get { return eMidLineColor; }
            set { eMidLineColor = value; }
        }
        [Browsable(false)]
        public string eMidLineColorSerialize
        {
            get { return Serialize.BrushToString(eMidLineColor); }
            set { eMidLineColor = Serialize.StringToBrush(value); }
        }

        /// <summary>
        /// Line width. The setter raises anything below 1 to 1, so 0 or -3 both store 1. Every
        /// width property in the class uses the same clamp.
        /// </summary>
        [Display(Name = "Line Width", Order = 4, GroupName = "Mid Line")]
        public int MidLineWidth
        {
            get { return nMidLineWidth; }
            set { nMidLineWidth = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Mid Line", Order = 3)]
        public DashStyleHelper MidLineLineStyle
        {
            get { return eMidLineLineStyle; }
            set { eMidLineLineStyle = value; }
        }
        /// <summary>
        /// Both FibanacciLogic and getYesterdaysTimes check this flag, so turning it off removes
        /// the current mid line with its label and also the earlier-window mid line.
        /// </summary>
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Line", GroupName = "Mid Line", Order = 0)]
        public bool DisplayMidLine
        {
            get { return bDisplayMidLine; }
            set { bDisplayMidLine = value; }
        }


        /// <summary>
        /// Range lines mark the window's high and low themselves. By default they are gray, dashed
        /// and one pixel wide, so they stand apart from the solid level lines.
        /// </summary>
        private Brush eRangeLineColor = Brushes.Gray;
        private int nRangeLineWidth = 1;
        private DashStyleHelper eRangeLineStyle = DashStyleHelper.Dash;
        private bool bDisplayRangeLine = true;
        [XmlIgnore()]
        [Display(Name = "Range Color", Description = "", GroupName = "Range Line", Order = 2)]
        public Brush RangeLineColor
        {
            get { return eRangeLineColor; }
            set { eRangeLineColor = value; }
        }
        [Browsable(false)]
        public string eRangeLineColorSerialize
        {
            get { return Serialize.BrushToString(eRangeLineColor); }
            set { eRangeLineColor = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Range Width", Order = 4, GroupName = "Range Line")]
        public int RangeLineWidth
        {
            get { return nRangeLineWidth; }
            set { nRangeLineWidth = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Range Line", Order = 3)]
        public DashStyleHelper RangeLineStyle
        {
            get { return eRangeLineStyle; }
            set { eRangeLineStyle = value; }
        }
        /// <summary>
        /// Controls the high and low lines in both drawing methods, together with their price
        /// labels in FibanacciLogic.
        /// </summary>
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Line", GroupName = "Range Line", Order = 0)]
        public bool DisplayRangeLine
        {
            get { return bDisplayRangeLine; }
            set { bDisplayRangeLine = value; }
        }



        /// <summary>
        /// Settings for the 61.8 level. As with every level group, two lines are drawn: one at the
        /// high minus 0.618 of the range, and one at the low plus the same amount.
        /// </summary>
        private Brush eSixtyOneEightLineColor = Brushes.Yellow;
        private int nSixtyOneEightWidth = 2;
        private DashStyleHelper eSixtyOneEightLineStyle;
        private bool bDisplaySixtyOneEightLine = true;
        [Display(Name = "61.8 retrace Color", Description = "", GroupName = "Six One Eight Retrace", Order = 2)]
        [XmlIgnore()]
        public Brush SixtyOneEightLineColor
        {
            get { return eSixtyOneEightLineColor; }
            set { eSixtyOneEightLineColor = value; }
        }
        [Browsable(false)]
        public string eSixtyOneEightLineColorSerialize
        {
            get { return Serialize.BrushToString(eSixtyOneEightLineColor); }
            set { eSixtyOneEightLineColor = Serialize.StringToBrush(value); }
        }

        [Display(Name = "Line Width", Order = 4, GroupName = "Six One Eight Retrace")]
        public int SixtyOneEightWidth
        {
            get { return nSixtyOneEightWidth; }
            set { nSixtyOneEightWidth = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Six One Eight Retrace", Order = 3)]
        public DashStyleHelper SixtyOneEightLineStyle
        {
            get { return eSixtyOneEightLineStyle; }
            set { eSixtyOneEightLineStyle = value; }
        }

        /// <summary>
        /// When off, both 61.8 lines and their labels are skipped in both drawing methods. Objects
        /// drawn earlier under other tags stay on the chart.
        /// </summary>
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Line", GroupName = "Six One Eight Retrace", Order = 0)]
        public bool DisplaySixtyOneEightLine
        {
            get { return bDisplaySixtyOneEightLine; }
            set { bDisplaySixtyOneEightLine = value; }
        }



        /// <summary>
        /// Settings for the 76.4 level, laid out like the other level groups: color, width, style
        /// and a display switch.
        /// </summary>
        private Brush eSevenSixFourLineColor = Brushes.SeaGreen;
        private int nSevenSixFourLineWidth = 1;
        private DashStyleHelper eSevenSixFourLineStyle;
        private bool bDisplaySevenSixFourLine = true;
        [XmlIgnore()]
        [Display(Name = "76.4 retrace Color", Description = "", GroupName = "Seven Six Four Retrace", Order = 2)]
        public Brush SevenSixFourLineColor
        {
            get { return eSevenSixFourLineColor; }
            set { eSevenSixFourLineColor = value; }
        }
        [Browsable(false)]
        public string eSevenSixFourLineColorSerialize
        {
            get { return Serialize.BrushToString(eSevenSixFourLineColor); }
            set { eSevenSixFourLineColor = Serialize.StringToBrush(value); }
        }
        [Display(Name = "Line Width", Order = 4, GroupName = "Seven Six Four Retrace")]
        public int SevenSixFourLineWidth
        {
            get { return nSevenSixFourLineWidth; }
            set { nSevenSixFourLineWidth = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Seven Six Four Retrace", Order = 3)]
        public DashStyleHelper SevenSixFourLineStyle
        {
            get { return eSevenSixFourLineStyle; }
            set { eSevenSixFourLineStyle = value; }
        }

        /// <summary>
        /// Display switch for the 76.4 pair, checked in both drawing methods.
        /// </summary>
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Line", GroupName = "Seven Six Four Retrace", Order = 0)]
        public bool DislpaySevenFourLine
        {
            get { return bDisplaySevenSixFourLine; }
            set { bDisplaySevenSixFourLine = value; }
        }


        /// <summary>
        /// Settings for the 127.1 level. Its ratio is above one, so its two lines fall outside the
        /// range: one below the low and one above the high.
        /// </summary>
        private Brush eOneTwoSevenLineColor = Brushes.Green;
        private int nOneTwoSevenLineWidth = 1;
        private DashStyleHelper eOneTwoSevenLineStyle;
        private bool bDisplayOneTwoSevenLine = true;
        [XmlIgnore()]
        [Display(Name = "127.1 retrace Color", Description = "", GroupName = "One Two Seven Extention", Order = 2)]
        public Brush OneTwoSevenLineColor
        {
            get { return eOneTwoSevenLineColor; }
            set { eOneTwoSevenLineColor = value; }
        }
        [Browsable(false)]
        public string eOneTwoSevenLineColorSerialize
        {
            get { return Serialize.BrushToString(eOneTwoSevenLineColor); }
            set { eOneTwoSevenLineColor = Serialize.StringToBrush(value); }
        }
        [Display(Name = "Line Width", Order = 4, GroupName = "One Two Seven Extention")]
        public int OneTwoSevenLineWidth
        {
            get { return nOneTwoSevenLineWidth; }
            set { nOneTwoSevenLineWidth = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "One Two Seven Extention", Order = 3)]
        public DashStyleHelper OneTwoSevenLineStyle
        {
            get { return eOneTwoSevenLineStyle; }
            set { eOneTwoSevenLineStyle = value; }
        }

        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Line", GroupName = "One Two Seven Extention", Order = 0)]
        public bool DislpayOneTwoSevenLine
        {
            get { return bDisplayOneTwoSevenLine; }
            set { bDisplayOneTwoSevenLine = value; }
        }


        /// <summary>
        /// Settings for the 141.2 level, drawn like the others as a pair placed outside the range.
        /// </summary>
        private Brush eOneFourOneLineColor = Brushes.Yellow;
        private int nOneFourOneLineWidth = 1;
        private DashStyleHelper eOneFourOneLineStyle;


        private bool bDisplayOneFourOneLine = true;
        [XmlIgnore()]
        [Display(Name = "141.2 retrace Color", Description = "", GroupName = "One Four One Extention", Order = 2)]
        public Brush OneFourOneLineColor
        {
            get { return eOneFourOneLineColor; }
            set { eOneFourOneLineColor = value; }
        }
        [Browsable(false)]
        public string eOneFourOneLineColorSerialize
        {
            get { return Serialize.BrushToString(eOneFourOneLineColor); }
            set { eOneFourOneLineColor = Serialize.StringToBrush(value); }
        }
        [Display(Name = "Line Width", Order = 4, GroupName = "One Four One Extention")]
        public int OneFourOneLineWidth
        {
            get { return nOneFourOneLineWidth; }
            set { nOneFourOneLineWidth = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "One Four One Extention", Order = 3)]
        public DashStyleHelper OneFourOneLineStyle
        {
            get { return eOneFourOneLineStyle; }
            set { eOneFourOneLineStyle = value; }
        }

        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Line", GroupName = "One Four One Extention", Order = 0)]
        public bool DisplayOneFourOneLine
        {
            get { return bDisplayOneFourOneLine; }
            set { bDisplayOneFourOneLine = value; }
        }



        /// <summary>
        /// Settings for the 161.1 level. By default it is red, dashed and two pixels wide.
        /// </summary>
        private Brush eOneSixOneLineColor = Brushes.Red;
        private int nOneSixOneLineWidth = 2;
        private DashStyleHelper eOneSixOneLineStyle = DashStyleHelper.Dash;
        private bool bDisplayOneSixOneLine = true;
        [XmlIgnore()]
        [Display(Name = "161.1 retrace Color", Description = "", GroupName = "One Six One Extention", Order = 2)]
        public Brush OneSixOneLineColor
        {
            get { return eOneSixOneLineColor; }
            set { eOneSixOneLineColor = value; }
        }
        [Browsable(false)]
        public string eOneSixOneLineColorSerialize
        {
            get { return Serialize.BrushToString(eOneSixOneLineColor); }
            set { eOneSixOneLineColor = Serialize.StringToBrush(value); }
        }
        [Display(Name = "Line Width", Order = 4, GroupName = "One Six One Extention")]
        public int OneSixOneLineWidth
        {
            get { return nOneSixOneLineWidth; }
            set { nOneSixOneLineWidth = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "One Six One Extention", Order = 3)]
        public DashStyleHelper OneSixOneLineStyle
        {
            get { return eOneSixOneLineStyle; }
            set { eOneSixOneLineStyle = value; }
        }

        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Line", GroupName = "One Six One Extention", Order = 0)]
        public bool DisplayOneSixOneLine
        {
            get { return bDisplayOneSixOneLine; }
            set { bDisplayOneSixOneLine = value; }
        }



        /// <summary>
        /// Settings for the 200 level, which lies one full range beyond each extreme.
        /// </summary>
        private Brush eTwoHundredLineColor = Brushes.Indigo;
        private int nTwoHundredLineWidth = 1;
        private DashStyleHelper eTwoHundredLineStyle = DashStyleHelper.Dash;
        private bool bDisplayTwoHundredLine = true;
        [XmlIgnore()]
        [Display(Name = "200 retrace Color", Description = "", GroupName = "Two Hundred Extention", Order = 2)]
        public Brush TwoHundredLineColor
        {
            get { return eTwoHundredLineColor; }
            set { eTwoHundredLineColor = value; }
        }
        [Browsable(false)]
        public string eTwoHundredLineColorSerialize
        {
            get { return Serialize.BrushToString(eTwoHundredLineColor); }
            set { eTwoHundredLineColor = Serialize.StringToBrush(value); }
        }
        [Display(Name = "Line Width", Order = 4, GroupName = "Two Hundred Extention")]
        public int TwoHundredLineWidth
        {
            get { return nTwoHundredLineWidth; }
            set { nTwoHundredLineWidth = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Two Hundred Extention", Order = 3)]
        public DashStyleHelper TwoHundredLineStyle
        {
            get { return eTwoHundredLineStyle; }
            set { eTwoHundredLineStyle = value; }
        }

        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Line", GroupName = "Two Hundred Extention", Order = 0)]
        public bool DisplayTwoHundredLine
        {
            get { return bDisplayTwoHundredLine; }
            set { bDisplayTwoHundredLine = value; }
        }




        /// <summary>
        /// Settings for the 238 level, the widest pair drawn, 2.38 ranges out from each extreme.
        /// </summary>
        private Brush eTwoThreeEightLineColor = Brushes.Aqua;
        private int nTwoThreeEightLineWidth = 1;
        private DashStyleHelper eTwoThreeEightLineStyle = DashStyleHelper.Dash;



        private bool bDisplayTwoThreeEightLine = true;
        [XmlIgnore()]
        [Display(Name = "200 retrace Color", Description = "", GroupName = "Two Three Eight Extention", Order = 2)]
        public Brush TwoThreeEightLineColor
        {
            get { return eTwoThreeEightLineColor; }
            set { eTwoThreeEightLineColor = value; }
        }
        [Browsable(false)]
        public string eTwoThreeEightLineColorSerialize
        {
            get { return Serialize.BrushToString(eTwoThreeEightLineColor); }
            set { eTwoThreeEightLineColor = Serialize.StringToBrush(value); }
        }
        [Display(Name = "Line Width", Order = 4, GroupName = "Two Three Eight Extention")]
        public int TwoThreeEightLineWidth
        {
            get { return nTwoThreeEightLineWidth; }
            set { nTwoThreeEightLineWidth = Math.Max(1, value); }
        }
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Line Style", GroupName = "Two Three Eight Extention", Order = 3)]
        public DashStyleHelper TwoThreeEightLineStyle
        {
            get { return eTwoThreeEightLineStyle; }
            set { eTwoThreeEightLineStyle = value; }
        }

        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Line", GroupName = "Two Three Eight Extention", Order = 0)]
        public bool DisplayTwoThreeEightLine
        {
            get { return bDisplayTwoThreeEightLine; }
            set { bDisplayTwoThreeEightLine = value; }
        }

        /// <summary>
        /// Price labels are raised above their line by this many ticks times TickSize. With 4 ticks
        /// and a tick size of 0.25, the text sits 1.0 above the line. The setter keeps the value at
        /// least 1.
        /// </summary>
        private int nPriceOffsetInTicks = 4;
        [Display(Name = "Price offset in (Ticks)", Order = 4, GroupName = "Price")]
        public int PriceOffsetInTicks
        {
            get { return nPriceOffsetInTicks; }
            set { nPriceOffsetInTicks = Math.Max(1, value); }
        }

        /// <summary>
        /// Turns the price labels on or off. Only FibanacciLogic draws labels; getYesterdaysTimes
        /// draws lines only.
        /// </summary>
        private bool bDisplayPrice = true;
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Price", GroupName = "Price", Order = 0)]
        public bool DisplayPrice
        {
            get { return bDisplayPrice; }
            set { bDisplayPrice = value; }
        }

        /// <summary>
        /// Label font size, at least 1. It is read only when DataLoaded builds fPatternFont, so a
        /// change takes effect on the next data load.
        /// </summary>
        private int nFontSize = 14;
        [Display(Name = "Font Size", Order = 4, GroupName = "Price")]
        public int FontSize
        {
            get { return nFontSize; }
            set { nFontSize = Math.Max(1, value); }
        }
        /// <summary>
        /// Session open. Only its time of day is used, because setMarketOpenCloseTimes replaces the
        /// date with the date of the bar being processed. The scan window ends 30 minutes before
        /// this time.
        /// </summary>
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Market Open", GroupName = "Market Hours", Order = 2)]
        public DateTime dMarketOpen { get; set; }
        /// <summary>
        /// Session close time of day. When it falls earlier in the day than the open,
        /// setMarketOpenCloseTimes moves it to the next day.
        /// </summary>
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Market Close", GroupName = "Market Hours", Order = 3)]
        [PropertyEditor("NinjaTrader.Gui.Tools.TimeEditorKey")]
        public DateTime dMarketClose { get; set; }
        /// <summary>
        /// When on, each session end sets sCurrentBar to that bar's number. The next session's
        /// drawings then get new tags, and earlier sessions' lines remain visible.
        /// </summary>
        private bool bDisplayHistoricalPrice;
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Display Historical Price", GroupName = "Market Hours", Order = 4)]
        public bool DisplayHistoricalPrice
        {
            get { return bDisplayHistoricalPrice; }
            set { bDisplayHistoricalPrice = value; }
        }

        /// <summary>
        /// Read only in the DataLoaded step, where it writes the current settings to the template
        /// file before any load.
        /// </summary>
        private bool bSaveTemplate;
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Save Template", GroupName = "Template", Order = 1)]
        public bool SaveTemplate
        {
            get { return bSaveTemplate; }
            set { bSaveTemplate = value; }
        }
        /// <summary>
        /// Read only in the DataLoaded step, after any save. It replaces the settings with the
        /// template file's values if that file exists.
        /// </summary>
        private bool bLoadTemplate;
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Load Template", GroupName = "Template", Order = 2)]
        public bool LoadTemplate
        {
            get { return bLoadTemplate; }
            set { bLoadTemplate = value; }
        }

        /// <summary>
        /// Forms the front of the template file name, so different names keep separate templates
        /// side by side. It is hidden from the property grid.
        /// </summary>
        private string sReportName = "FibPredictor Parameters";
        [Browsable(false)]
        [Display(ResourceType = typeof(NinjaTrader.Custom.Resource), Name = "Report Name", GroupName = "Template", Order = 3)]
        public string ReportName
        {
            get { return sReportName; }
            set { sReportName = value; }
        }




        /// <summary>
        /// Runs through the platform's states in order. SetDefaults fills the defaults, DataLoaded
        /// handles templates and resets per-run state, and Historical marks the start of bar
        /// processing.
        /// </summary>
        protected override void OnStateChange()
        {
            if (State == State.SetDefaults)
            {

                Description = "Enter the description for your new custom Indicator here.";
                Name = "GalroNor";
                // With OnBarClose, each bar is processed once, when it closes. Levels for the live
                // bar therefore appear only after it completes.
                Calculate = Calculate.OnBarClose;
                IsOverlay = true;
                DisplayInDataBox = true;
                DrawOnPricePanel = true;
                DrawHorizontalGridLines = true;
                DrawVerticalGridLines = true;
                PaintPriceMarkers = true;
                ScaleJustification = NinjaTrader.Gui.Chart.ScaleJustification.Right;
                //Disable this property if your indicator requires custom values that cumulate with each new market data event. 
                //See Help Guide for additional information.
                IsSuspendedWhileInactive = true;

                // Only the times of day, 9:30 and 16:00, are used. setMarketOpenCloseTimes
                // replaces the date on every bar.
                dMarketOpen = new DateTime(2017, 1, 1, 9, 30, 0);
                dMarketClose = new DateTime(2017, 1, 1, 16, 0, 0);

                DataLoaded = false;


                // Keeps this indicator out of the chart's autoscale. The drawing calls below also
                // pass false for their own autoscale argument.
                IsAutoScale = false;

                string VendorLicenseCode = "ABC123SingleIndicator";
                string VendorName = "ABC123Trader";
                string customerEmail = "register@vendor.example";
                
                string customerSite = "https://vendor.example";
                VendorLicense(VendorName, VendorLicenseCode, customerSite, customerEmail);
            }
            else if (State == State.DataLoaded)
            {


                Name = "";
                // The save runs before the load. With both flags on, the file is first written
                // from the current settings and then read back into the same fields, without the
                // setter clamps.
                if (bSaveTemplate) { SaveTemplateParameters(); }
                if (bLoadTemplate) { readParameters(); }
               
                   
                
                
               // Clearing the flag lets FibanacciLogic re-date the open and close times starting
               // from the first processed bar.
               bMarketTimesUpdated = false;

                dDataLoaded = false;

                // Rebuilt after readParameters, so a font size loaded from the template is the one
                // used for labels.
                fPatternFont = new SimpleFont("Arial", nFontSize) { Size = nFontSize, Bold = true };
            }
            else if (State == State.Historical)
            {
                DataLoaded = true;
            }
        }

		/// <summary>
		/// Called once for each closed bar. All work goes through FibanacciLogic.
		/// </summary>
		protected override void OnBarUpdate()
		{
            FibanacciLogic();
        }

        /// <summary>
        /// Per-bar driver. It switches the tag suffix at session ends, re-dates the session times
        /// and rescans and redraws the current levels. Once, on a bar near the end of the loaded
        /// data, it also draws the earlier window.
        /// </summary>
        public void FibanacciLogic()
        {

            // With DisplayHistoricalPrice on, the last bar of each session sets the tag suffix to
            // its own bar number, for example "1234". Drawings from the next bar onward then get
            // tags such as "FibTopRange1234".
            if (Bars.IsLastBarOfSession)
            {
                dMarketOpen = dMarketOpen.AddDays(1);
                dMarketClose = dMarketClose.AddDays(1);
                if (bDisplayHistoricalPrice)
                { 
                    sCurrentBar = CurrentBar.ToString(); 
                }
               
            }

            // Must run before getFibanacciRangeTimes, which builds its bar offsets from the
            // freshly dated dMarketOpen and dMarketClose.
            if (!bMarketTimesUpdated) { setMarketOpenCloseTimes(); }
           

           
            getFibanacciRangeTimes();
            // True on one bar only. That is the bar with index Bars.Count - 2, on the primary
            // series, while the earlier window has not yet been drawn and DisplayPreviousDay is
            // on. It relies on getFibanacciRangeTimes having just set nPreviousDayOpenBar and
            // nPreviousDayCloseBar on this same bar.
            if ((CurrentBar == Bars.Count - 2) && (BarsInProgress == 0)  && (!bDayBackShown) && (bDisplayPreviousDay) )
            {
                getYesterdaysTimes();
                bDayBackShown = true;
            }
        }



        /// <summary>
        /// Turns the session times into bars-ago offsets, scans the window for its extremes and
        /// draws the levels. Example: the current bar index is 500, the bar 30 minutes before the
        /// open is at 480, and the previous close is at 400. The offsets become 20 and 100, and the
        /// scan reads High[20] through High[99], covering the bars from just after the previous
        /// close up to half an hour before the open.
        /// </summary>
        public void getFibanacciRangeTimes() 
        {

            // Bars.GetBar maps a time to an absolute bar index. Here the time is 30 minutes before
            // today's open.
            int nMarketOpenBar = Bars.GetBar(dMarketOpen.AddMinutes(-30));

            // Absolute index of the close one day earlier, the close that comes before today's
            // open.
            int nMarketCloseBar = Bars.GetBar(dMarketClose.AddDays(-1));
              
            // Absolute index of this bar's own time, the base from which the open and close
            // indexes become offsets.
            int nCurrentBar = Bars.GetBar(Time[0]);

            // The same two bounds shifted one day further back, stored as bars-ago offsets from
            // CurrentBar for getYesterdaysTimes.
            nPreviousDayOpenBar = CurrentBar - Bars.GetBar(dMarketOpen.AddMinutes(-30).AddHours(-24));
            nPreviousDayCloseBar = CurrentBar - Bars.GetBar(dMarketClose.AddDays(-2));

            // When the day before is a Sunday, the close three days back is used instead. On a
            // Monday, for example, that is the Friday close.
            if (dMarketClose.AddDays(-1).DayOfWeek == DayOfWeek.Sunday)
                {
                nMarketCloseBar = Bars.GetBar(dMarketClose.AddDays(-3));
                }

            // Both indexes become bars-ago offsets from this bar. The previous close is the older
            // bar, so its offset is the larger one.
            nMarketCloseBar = nCurrentBar - nMarketCloseBar;
           
            nMarketOpenBar = nCurrentBar - nMarketOpenBar;

            // A negative offset, meaning the open's bar index is beyond this bar, is raised to
            // zero so the scan starts at the current bar.
            if (nMarketOpenBar < 0) {nMarketOpenBar = 0;}
            // The scan runs only when the open offset fits inside the loaded bars. If it does not,
            // nothing is reset, and dFibHigh and dFibLow keep their values from the previous bar.
            if (Bars.Count > nMarketOpenBar) 
            {

                // Caps the start offset at the current bar's index, so the first High[i] read does
                // not reach before the first loaded bar.
                if (nCurrentBar < nMarketOpenBar) {nMarketOpenBar = nCurrentBar;}
                
                    // Both bounds are bars-ago offsets, so rising i walks back in time from the
                    // open offset towards the close offset. The extremes are cleared first, so
                    // each call measures only its own session's range. If the close offset is not
                    // larger, the loop does nothing and both stay at zero.
                    dFibHigh = 0;
                    dFibLow = 0;
                    for (int i = nMarketOpenBar ;i < nMarketCloseBar; i++)
                    {
                          
                           
                            // dFibHigh starts at zero and only ever grows here, so the first
                            // positive high replaces it.
                            if (dFibHigh < High[i])
                            {
                                dFibHigh = High[i];
                                nBarHighIndex = i;
                                tHighTime = Bars.GetTime(CurrentBar - i);
                            }
                                   
                            // Zero marks an unset low, so the first scanned bar always sets it.
                            // After that, only a strictly lower low replaces it. The scan moves
                            // from newer bars to older ones, so on a tie the newer bar found first
                            // is kept, which matches how the high is handled above.
                            if ((dFibLow > Low[i]) || (dFibLow == 0))
                            {
                                dFibLow = Low[i];
                                nBarLowIndex = i;
                                tLowTime = Bars.GetTime(CurrentBar - i);
                            }
                    }
            }


                    // Each level is the range times a fixed ratio. With a high of 110 and a low of
                    // 100 the range is 10, so these come to 6.18, 7.64, 12.71, 14.12, 16.11, 20
                    // and 23.8.
                    double dSixtyOneEight = (dFibHigh - dFibLow) * 0.618;
                    double dSevenSixFour = (dFibHigh - dFibLow) * 0.764;
                    double dOneTwoSeven = (dFibHigh - dFibLow) * 1.271;
                    double dOneFourOne = (dFibHigh - dFibLow) * 1.412;
                    double dOneSixOne = (dFibHigh - dFibLow) * 1.611;
                    double dTwoHundred = (dFibHigh - dFibLow) * 2.0;
                    double dTwoThreeEight = (dFibHigh - dFibLow) * 2.38;

					
                    // The mid line and its label are drawn only while the session open lies later
                    // than this bar's time, that is, on bars before the open. Tags carry the
                    // current suffix so they follow the same replace-or-keep rule as the other
                    // lines.
                    if (bDisplayMidLine)
                    {
						if (dMarketOpen.ToOADate() > Time[0].ToOADate())
						{
							DrawingTools.Draw.Line(this, "FibMidLine" + sCurrentBar, false, Time[0].AddHours(-25), (dFibLow + dFibHigh) / 2, Time[0].AddHours(24), (dFibLow + dFibHigh) / 2, eMidLineColor, eMidLineLineStyle, nMidLineWidth);
						}
						else 
						{
							if (dMarketOpen.ToOADate() > Time[0].ToOADate())
							{
								DrawingTools.Draw.Line(this, "FibMidLine" + sCurrentBar + "1", false, Time[0].AddHours(-25), (dFibLow + dFibHigh) / 2, Time[0].AddHours(24), (dFibLow + dFibHigh) / 2, eMidLineColor, eMidLineLineStyle, nMidLineWidth);
							}
						}
						if ((dMarketOpen.ToOADate() > Time[0].ToOADate()) && (bDisplayPrice))
						{
							// The mid label prints the midpoint as computed, without
							// RoundToTickSize, unlike the labels for the other lines.
							DrawingTools.Draw.Text(this, "MidPrice" + sCurrentBar, false, ((dFibLow + dFibHigh) / 2).ToString(), Time[0], (dFibLow + dFibHigh) / 2 + (nPriceOffsetInTicks * this.TickSize), 0, eMidLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
						}
                    }

                    // Range lines span from 25 hours before to 24 hours after this bar. Redrawing
                    // with unchanged tags on each bar slides them along with the current bar.
                    if (bDisplayRangeLine)
                    {
                        // The false argument keeps these lines out of the chart's autoscale, so
                        // far extension levels such as 238 do not squeeze the price bars into a
                        // narrow band.
                        DrawingTools.Draw.Line(this, "FibTopRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibHigh, this.Time[0].AddHours(24), dFibHigh, eRangeLineColor, eRangeLineStyle, nRangeLineWidth);
                        DrawingTools.Draw.Line(this, "FibLowRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibLow, this.Time[0].AddHours(24), dFibLow, eRangeLineColor, eRangeLineStyle, nRangeLineWidth);
                        // Labels sit at this bar's time. Their values are rounded to the
                        // instrument's tick size, and they are raised by the tick offset so the
                        // text clears its line.
                        if(bDisplayPrice)
                        {
                            DrawingTools.Draw.Text(this, "LowRangeFib" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibLow).ToString(), this.Time[0], dFibLow + (nPriceOffsetInTicks * this.TickSize), 0, eRangeLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                            DrawingTools.Draw.Text(this, "HighRangeFib" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibHigh).ToString(), this.Time[0], dFibHigh + (nPriceOffsetInTicks * this.TickSize), 0, eRangeLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                        }
                    }


                    // Each level is drawn twice, once down from the high and once up from the low.
                    // With a high of 110 and a low of 100, the 61.8 lines fall at 110 - 6.18 =
                    // 103.82 and 100 + 6.18 = 106.18.
                    if (bDisplaySixtyOneEightLine)
                    {
                        DrawingTools.Draw.Line(this, "Fib618LowRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibHigh - dSixtyOneEight, this.Time[0].AddHours(24), dFibHigh - dSixtyOneEight, eSixtyOneEightLineColor, eSixtyOneEightLineStyle, nSixtyOneEightWidth);
                        DrawingTools.Draw.Line(this, "Fib618HighRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibLow + dSixtyOneEight, this.Time[0].AddHours(24), dFibLow + dSixtyOneEight, eSixtyOneEightLineColor, eSixtyOneEightLineStyle, nSixtyOneEightWidth);

                        if (bDisplayPrice)
                        {
                            DrawingTools.Draw.Text(this, "Fib618LowTime" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibHigh - dSixtyOneEight).ToString(), this.Time[0], dFibHigh - dSixtyOneEight + (nPriceOffsetInTicks * this.TickSize), 0, eSixtyOneEightLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                            DrawingTools.Draw.Text(this, "Fib618HighPrice" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibLow + dSixtyOneEight).ToString(), this.Time[0], dFibLow + dSixtyOneEight + (nPriceOffsetInTicks * this.TickSize), 0, eSixtyOneEightLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                        }
                    }


                    // For the same example, the 76.4 pair falls at 102.36 and 107.64, a little
                    // wider than the 61.8 pair.
                    if (bDisplaySevenSixFourLine)
                    {
                        DrawingTools.Draw.Line(this, "Fib764LowRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibHigh - dSevenSixFour, this.Time[0].AddHours(24), dFibHigh - dSevenSixFour, eSevenSixFourLineColor, eSevenSixFourLineStyle, nSevenSixFourLineWidth);
                        DrawingTools.Draw.Line(this, "Fib764HighRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibLow + dSevenSixFour, this.Time[0].AddHours(24), dFibLow + dSevenSixFour, eSevenSixFourLineColor, eSevenSixFourLineStyle, nSevenSixFourLineWidth);
                        if (bDisplayPrice) {
                            DrawingTools.Draw.Text(this, "Fib764LowRangePrice" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibHigh - dSevenSixFour).ToString(), this.Time[0], dFibHigh - dSevenSixFour + (nPriceOffsetInTicks * this.TickSize), 0, eSevenSixFourLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                            DrawingTools.Draw.Text(this, "Fib764HighRangePrice" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibLow + dSevenSixFour).ToString(), this.Time[0], dFibLow + dSevenSixFour + (nPriceOffsetInTicks * this.TickSize), 0, eSevenSixFourLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                        }
                    }

                    // The ratio is above one, so the 127.1 pair lies outside the range: 97.29
                    // below the low and 112.71 above the high in the same example.
                    if (bDisplayOneTwoSevenLine)
                    {
                        DrawingTools.Draw.Line(this, "Fib127LowRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibHigh - dOneTwoSeven, this.Time[0].AddHours(24), dFibHigh - dOneTwoSeven, eOneTwoSevenLineColor, eOneTwoSevenLineStyle, nOneTwoSevenLineWidth);
                        DrawingTools.Draw.Line(this, "Fib127HighRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibLow + dOneTwoSeven, this.Time[0].AddHours(24), dFibLow + dOneTwoSeven, eOneTwoSevenLineColor, eOneTwoSevenLineStyle, nOneTwoSevenLineWidth);
                        if (bDisplayPrice)
                        {
                            DrawingTools.Draw.Text(this, "Fib127LowRangePrice" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibHigh - dOneTwoSeven).ToString(), this.Time[0], dFibHigh - dOneTwoSeven + (nPriceOffsetInTicks * this.TickSize), 0, eOneTwoSevenLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                            DrawingTools.Draw.Text(this, "Fib127HighRangePrice" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibLow + dOneTwoSeven).ToString(), this.Time[0], dFibLow + dOneTwoSeven + (nPriceOffsetInTicks * this.TickSize), 0, eOneTwoSevenLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                        }
                    }


                    // The 141.2 pair for that example is 95.88 and 114.12.
                    if (bDisplayOneFourOneLine)
                    {
                        DrawingTools.Draw.Line(this, "Fib141LowRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibHigh - dOneFourOne, this.Time[0].AddHours(24), dFibHigh - dOneFourOne, eOneFourOneLineColor, eOneFourOneLineStyle, nOneFourOneLineWidth);
                        DrawingTools.Draw.Line(this, "Fib141HighRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibLow + dOneFourOne, this.Time[0].AddHours(24), dFibLow + dOneFourOne, eOneFourOneLineColor, eOneFourOneLineStyle, nOneFourOneLineWidth);
                        if (bDisplayPrice)
                        {
                            DrawingTools.Draw.Text(this, "Fib141LowRangePrice" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibHigh - dOneFourOne).ToString(), this.Time[0], dFibHigh - dOneFourOne + (nPriceOffsetInTicks * this.TickSize), 0, eOneFourOneLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                            DrawingTools.Draw.Text(this, "Fib141HighRangePrice" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibLow + dOneFourOne).ToString(), this.Time[0], dFibLow + dOneFourOne + (nPriceOffsetInTicks * this.TickSize), 0, eOneFourOneLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                        }
                    }


                    // The 161.1 pair for that example is 93.89 and 116.11.
                    if (bDisplayOneSixOneLine)
                    {
                        DrawingTools.Draw.Line(this, "Fib161LowRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibHigh - dOneSixOne, this.Time[0].AddHours(24), dFibHigh - dOneSixOne, eOneSixOneLineColor, eOneSixOneLineStyle, nOneSixOneLineWidth);
                        DrawingTools.Draw.Line(this, "Fib161HighRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibLow + dOneSixOne, this.Time[0].AddHours(24), dFibLow + dOneSixOne, eOneSixOneLineColor, eOneSixOneLineStyle, nOneSixOneLineWidth);
                        if (bDisplayPrice)
                        {
                            DrawingTools.Draw.Text(this, "Fib161LowRangePrice" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibHigh - dOneSixOne).ToString(), this.Time[0], dFibHigh - dOneSixOne + (nPriceOffsetInTicks * this.TickSize), 0, eOneSixOneLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                            DrawingTools.Draw.Text(this, "Fib161HighRangePrice" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibLow + dOneSixOne).ToString(), this.Time[0], dFibLow + dOneSixOne + (nPriceOffsetInTicks * this.TickSize), 0, eOneSixOneLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                        }
                    }


                    // The 200 pair lies one full range past each extreme: 90 and 120 for that
                    // example.
                    if (bDisplayTwoHundredLine)
                    {
                        DrawingTools.Draw.Line(this, "Fib200LowRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibHigh - dTwoHundred, this.Time[0].AddHours(24), dFibHigh - dTwoHundred, eTwoHundredLineColor, eTwoHundredLineStyle, nTwoHundredLineWidth);
                        DrawingTools.Draw.Line(this, "Fib200HighRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibLow + dTwoHundred, this.Time[0].AddHours(24), dFibLow + dTwoHundred, eTwoHundredLineColor, eTwoHundredLineStyle, nTwoHundredLineWidth);

                        if (bDisplayPrice)
                        {
                            DrawingTools.Draw.Text(this, "Fib200LowRangePrice" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibHigh - dTwoHundred).ToString(), this.Time[0], dFibHigh - dTwoHundred + (nPriceOffsetInTicks * this.TickSize), 0, eTwoHundredLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                            DrawingTools.Draw.Text(this, "Fib200HighRangePrice" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibLow + dTwoHundred).ToString(), this.Time[0], dFibLow + dTwoHundred + (nPriceOffsetInTicks * this.TickSize), 0, eTwoHundredLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                        }
                    }


                    // The 238 pair, the widest, is 86.2 and 123.8 for that example.
                    if (bDisplayTwoThreeEightLine)
                    {
                        DrawingTools.Draw.Line(this, "Fib238LowRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibHigh - dTwoThreeEight, this.Time[0].AddHours(24), dFibHigh - dTwoThreeEight, eTwoThreeEightLineColor, eTwoThreeEightLineStyle, nTwoThreeEightLineWidth);
                        DrawingTools.Draw.Line(this, "Fib238HighRange" + sCurrentBar, false, this.Time[0].AddHours(-25), dFibLow + dTwoThreeEight, this.Time[0].AddHours(24), dFibLow + dTwoThreeEight, eTwoThreeEightLineColor, eTwoThreeEightLineStyle, nTwoThreeEightLineWidth);
                        if (bDisplayPrice)
                        {
                            DrawingTools.Draw.Text(this, "Fib238LowRangePrice" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibHigh - dTwoThreeEight).ToString(), this.Time[0], dFibHigh - dTwoThreeEight + (nPriceOffsetInTicks * this.TickSize), 0, eTwoThreeEightLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                            DrawingTools.Draw.Text(this, "Fib238HighRangePrice" + sCurrentBar, false, Instrument.MasterInstrument.RoundToTickSize(dFibLow + dTwoThreeEight).ToString(), this.Time[0], dFibLow + dTwoThreeEight + (nPriceOffsetInTicks * this.TickSize), 0, eTwoThreeEightLineColor, fPatternFont, System.Windows.TextAlignment.Center, Brushes.Transparent, Brushes.Transparent, 0);
                        }
                    }
           
        }

        /// <summary>
        /// Draws the same levels, without labels, for the window between the close two days back
        /// and 30 minutes before the open one day back. It uses offsets that getFibanacciRangeTimes
        /// set on this bar. The lines start at the window's oldest bar and run nHoursAhead hours,
        /// 48 by default.
        /// </summary>
        public void getYesterdaysTimes()
        {
            // nPreviousDayCloseBar, the close two days back, is the larger bars-ago offset, which
            // is the older bar. That is why it gives the start time, and the open's offset gives
            // the end.
            DateTime tStart = Time[nPreviousDayCloseBar] ;
            DateTime tEnd = Time[nPreviousDayOpenBar];
            // High and low start from the oldest bar of the window. The loop then moves towards
            // newer bars and stops before reaching nPreviousDayOpenBar.
            dPreviousHigh = High[nPreviousDayCloseBar];
            dPreviousLow = Low[nPreviousDayCloseBar];
            // Example: a close offset of 300 and an open offset of 250. The loop runs i from 300
            // down to 251, so the bar at offset 250 is not included. The first pass compares the
            // starting bar with itself, which changes nothing.
            for (int i = nPreviousDayCloseBar; i > nPreviousDayOpenBar; i--)
            {
                if (dPreviousHigh < High[i]) 
                {
                    dPreviousHigh = High[i];
                }
                if (dPreviousLow > Low[i])
                {
                    dPreviousLow = Low[i];
                }
            }
            // Same ratios as for the current window. A range of 20, for instance, gives a 61.8
            // step of 12.36 and a 200 step of 40.
            double dSixtyOneEight = (dPreviousHigh - dPreviousLow) * 0.618;
            double dSevenSixFour = (dPreviousHigh - dPreviousLow) * 0.764;
            double dOneTwoSeven = (dPreviousHigh - dPreviousLow) * 1.271;
            double dOneFourOne = (dPreviousHigh - dPreviousLow) * 1.412;
            double dOneSixOne = (dPreviousHigh - dPreviousLow) * 1.611;
            double dTwoHundred = (dPreviousHigh - dPreviousLow) * 2.0;
            double dTwoThreeEight = (dPreviousHigh - dPreviousLow) * 2.38;

          
            // These tags end in "y" with no bar suffix, so a repeated call would replace these
            // lines rather than add a second set.
            if (bDisplayMidLine)
            {
                DrawingTools.Draw.Line(this, "FibMidLiney", false, tStart, (dPreviousLow + dPreviousHigh) / 2, tStart.AddHours(nHoursAhead), (dPreviousLow + dPreviousHigh) / 2, eMidLineColor, eMidLineLineStyle, nMidLineWidth);
            }
            if (bDisplayRangeLine)
            {
                DrawingTools.Draw.Line(this, "FibTopRangey", false, tStart, dPreviousHigh, tStart.AddHours(nHoursAhead), dPreviousHigh, eRangeLineColor, eRangeLineStyle, nRangeLineWidth);
                DrawingTools.Draw.Line(this, "FibLowRangey", false, tStart, dPreviousLow, tStart.AddHours(nHoursAhead), dPreviousLow, eRangeLineColor, eRangeLineStyle, nRangeLineWidth);
            }


            if (bDisplaySixtyOneEightLine)
            {
                DrawingTools.Draw.Line(this, "Fib618LowRangey", false, tStart, dPreviousHigh - dSixtyOneEight, tStart.AddHours(nHoursAhead), dPreviousHigh - dSixtyOneEight, eSixtyOneEightLineColor, eSixtyOneEightLineStyle, nSixtyOneEightWidth);
                DrawingTools.Draw.Line(this, "Fib618HighRangey", false, tStart, dPreviousLow + dSixtyOneEight, tStart.AddHours(nHoursAhead), dPreviousLow + dSixtyOneEight, eSixtyOneEightLineColor, eSixtyOneEightLineStyle, nSixtyOneEightWidth);
            }


            if (bDisplaySevenSixFourLine)
            {
                DrawingTools.Draw.Line(this, "Fib764LowRangey", false, tStart, dPreviousHigh - dSevenSixFour, tStart.AddHours(nHoursAhead), dPreviousHigh - dSevenSixFour, eSevenSixFourLineColor, eSevenSixFourLineStyle, nSevenSixFourLineWidth);
                DrawingTools.Draw.Line(this, "Fib764HighRangey", false, tStart, dPreviousLow + dSevenSixFour, tStart.AddHours(nHoursAhead), dPreviousLow + dSevenSixFour, eSevenSixFourLineColor, eSevenSixFourLineStyle, nSevenSixFourLineWidth);
            }


            if (bDisplayOneTwoSevenLine)
            {
                DrawingTools.Draw.Line(this, "Fib127LowRangey", false, tStart, dPreviousHigh - dOneTwoSeven, tStart.AddHours(nHoursAhead), dPreviousHigh - dOneTwoSeven, eOneTwoSevenLineColor, eOneTwoSevenLineStyle, nOneTwoSevenLineWidth);
                DrawingTools.Draw.Line(this, "Fib127HighRangey", false, tStart, dPreviousLow + dOneTwoSeven, tStart.AddHours(nHoursAhead), dPreviousLow + dOneTwoSeven, eOneTwoSevenLineColor, eOneTwoSevenLineStyle, nOneTwoSevenLineWidth);
            }


            if (bDisplayOneFourOneLine)
            {
                DrawingTools.Draw.Line(this, "Fib141LowRangey", false, tStart, dPreviousHigh - dOneFourOne, tStart.AddHours(nHoursAhead), dPreviousHigh - dOneFourOne, eOneFourOneLineColor, eOneFourOneLineStyle, nOneFourOneLineWidth);
                DrawingTools.Draw.Line(this, "Fib141HighRangey", false, tStart, dPreviousLow + dOneFourOne, tStart.AddHours(nHoursAhead), dPreviousLow + dOneFourOne, eOneFourOneLineColor, eOneFourOneLineStyle, nOneFourOneLineWidth);
            }


            if (bDisplayOneSixOneLine)
            {
                DrawingTools.Draw.Line(this, "Fib161LowRangey", false, tStart, dPreviousHigh - dOneSixOne, tStart.AddHours(nHoursAhead), dPreviousHigh - dOneSixOne, eOneSixOneLineColor, eOneSixOneLineStyle, nOneSixOneLineWidth);
                DrawingTools.Draw.Line(this, "Fib161HighRangey", false, tStart, dPreviousLow + dOneSixOne, tStart.AddHours(nHoursAhead), dPreviousLow + dOneSixOne, eOneSixOneLineColor, eOneSixOneLineStyle, nOneSixOneLineWidth);
            }


            if (bDisplayTwoHundredLine)
            {
                DrawingTools.Draw.Line(this, "Fib200LowRangey", false, tStart, dPreviousHigh - dTwoHundred, tStart.AddHours(nHoursAhead), dPreviousHigh - dTwoHundred, eTwoHundredLineColor, eTwoHundredLineStyle, nTwoHundredLineWidth);
                DrawingTools.Draw.Line(this, "Fib200HighRangey", false, tStart, dPreviousLow + dTwoHundred, tStart.AddHours(nHoursAhead), dPreviousLow + dTwoHundred, eTwoHundredLineColor, eTwoHundredLineStyle, nTwoHundredLineWidth);
            }


            if (bDisplayTwoThreeEightLine)
            {
                DrawingTools.Draw.Line(this, "Fib238LowRangey", false, tStart, dPreviousHigh - dTwoThreeEight, tStart.AddHours(nHoursAhead), dPreviousHigh - dTwoThreeEight, eTwoThreeEightLineColor, eTwoThreeEightLineStyle, nTwoThreeEightLineWidth);
                DrawingTools.Draw.Line(this, "Fib238HighRangey", false, tStart, dPreviousLow + dTwoThreeEight, tStart.AddHours(nHoursAhead), dPreviousLow + dTwoThreeEight, eTwoThreeEightLineColor, eTwoThreeEightLineStyle, nTwoThreeEightLineWidth);
            }
        }
        public void setMarketOpenCloseTimes() 
        {
            // The stored values keep only their time of day. They are placed on the date of the
            // bar being processed (Time[0]), so each bar measures its own session's range.
            dMarketOpen = new DateTime(Time[0].Year, Time[0].Month, Time[0].Day, dMarketOpen.Hour, dMarketOpen.Minute, dMarketOpen.Second);

            dMarketClose = new DateTime(Time[0].Year, Time[0].Month, Time[0].Day, dMarketClose.Hour, dMarketClose.Minute, dMarketClose.Second);

            // An overnight session, for example an 18:00 open with a 17:00 close, has its close
            // moved to the next day. This keeps the close after the open, which the offsets in
            // getFibanacciRangeTimes rely on.
            if (dMarketOpen.ToOADate() > dMarketClose.ToOADate())
            {
                dMarketClose = dMarketClose.AddDays(1);
               
            }
        }

        /// <summary>
        /// Writes every setting as one comma-separated line. readParameters expects the same 43
        /// fields in the same order, so the two methods must change together.
        /// </summary>
        public void SaveTemplateParameters()
        {
            // Template folder under the user's Documents, created on the first save if it does not
            // exist.
            string templateDir = @Environment.ExpandEnvironmentVariables("%userprofile%") + @"\Documents\ABC123IndicatorTemplates";
            if (!Directory.Exists(templateDir))
            {
                Directory.CreateDirectory(templateDir);
            }
          

            String lineCsv = "";


            // The StreamWriter constructor given a path overwrites an existing file of that name.
            // Each save therefore replaces the previous template for this ReportName.
            StreamWriter sw = new StreamWriter(@Environment.ExpandEnvironmentVariables("%userprofile%") + @"\Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_FibPredictor.csv");


            // Values are written with their default text form. Brushes appear as their "#AARRGGBB"
            // color text, which FindColor matches; dash styles as enum names; booleans as True or
            // False; and the two times as current-culture date text. A comma inside any value
            // would split it into extra fields.
            lineCsv = bDisplayPreviousDay + "," + nHoursAhead + "," + eMidLineColor + "," + nMidLineWidth + "," + eMidLineLineStyle
                  + "," + bDisplayMidLine + "," + eRangeLineColor + "," + nRangeLineWidth + "," + eRangeLineStyle
                  + "," + bDisplayRangeLine + "," + eSixtyOneEightLineColor + "," + nSixtyOneEightWidth + "," + eSixtyOneEightLineStyle
                  + "," + bDisplaySixtyOneEightLine + "," + eSevenSixFourLineColor + "," + nSevenSixFourLineWidth + "," + eSevenSixFourLineStyle
                  + "," + bDisplaySevenSixFourLine + "," + eOneTwoSevenLineColor + "," + nOneTwoSevenLineWidth + "," + eOneTwoSevenLineStyle
                  + "," + bDisplayOneTwoSevenLine + "," + eOneFourOneLineColor + "," + nOneFourOneLineWidth + "," + eOneFourOneLineStyle
                  + "," + bDisplayOneFourOneLine + "," + eOneSixOneLineColor + "," + nOneSixOneLineWidth + "," + eOneSixOneLineStyle
                  + "," + bDisplayOneSixOneLine + "," + eTwoHundredLineColor + "," + nTwoHundredLineWidth + "," + eTwoHundredLineStyle
                  + "," + bDisplayTwoHundredLine + "," + eTwoThreeEightLineColor + "," + nTwoThreeEightLineWidth + "," + eTwoThreeEightLineStyle
                  + "," + bDisplayTwoThreeEightLine + "," + nPriceOffsetInTicks + "," + bDisplayPrice + "," + nFontSize + "," + dMarketOpen + "," + dMarketClose;
            sw.WriteLine(lineCsv);
           
            sw.Close();
        }
     
        /// <summary>
        /// Loads the 43 fields written by SaveTemplateParameters, reading only the first line of
        /// the file. It returns false and changes nothing when the file does not exist.
        /// </summary>
        public bool readParameters()
        {

            char[] csvSeparator = {','};
            

            String filename = @Environment.ExpandEnvironmentVariables("%userprofile%") + @"\Documents\ABC123IndicatorTemplates\" + sReportName + " OBVIVAN_FibPredictor.csv" ;

          
            if (File.Exists(filename))
            {
                StreamReader sr = new StreamReader(filename);
                String csvLine = sr.ReadLine();
                // RemoveEmptyEntries drops empty fields, which shifts every later index. A line
                // with fewer than 43 fields throws at the first missing index.
                string[] fields = csvLine.Split(csvSeparator, StringSplitOptions.RemoveEmptyEntries);
                // Values go straight into the backing fields, so the setter clamps (widths at
                // least 1, HoursAhead at least 24) are not applied. A field that fails Boolean,
                // Int32 or DateTime parsing throws, and the fields already assigned before it keep
                // their new values.
                bDisplayPreviousDay = Boolean.Parse(fields[0]);

                nHoursAhead = Int32.Parse(fields[1]);
                eMidLineColor = FindColor(fields[2]);
                nMidLineWidth = Int32.Parse(fields[3]);
                eMidLineLineStyle = FindDashStyleValue(fields[4]);
                bDisplayMidLine = Boolean.Parse(fields[5]);
                eRangeLineColor = FindColor(fields[6]);
                nRangeLineWidth = Int32.Parse(fields[7]);
                eRangeLineStyle = FindDashStyleValue(fields[8]);
                bDisplayRangeLine = Boolean.Parse(fields[9]);
                eSixtyOneEightLineColor = FindColor(fields[10]);
                nSixtyOneEightWidth = Int32.Parse(fields[11]);
                eSixtyOneEightLineStyle = FindDashStyleValue(fields[12]);
                bDisplaySixtyOneEightLine = Boolean.Parse(fields[13]);
                eSevenSixFourLineColor = FindColor(fields[14]);
                nSevenSixFourLineWidth = Int32.Parse(fields[15]);
                eSevenSixFourLineStyle = FindDashStyleValue(fields[16]);
                bDisplaySevenSixFourLine = Boolean.Parse(fields[17]);
                eOneTwoSevenLineColor = FindColor(fields[18]);
                nOneTwoSevenLineWidth = Int32.Parse(fields[19]);
                eOneTwoSevenLineStyle = FindDashStyleValue(fields[20]);
                bDisplayOneTwoSevenLine = Boolean.Parse(fields[21]);
                eOneFourOneLineColor = FindColor(fields[22]);
                nOneFourOneLineWidth = Int32.Parse(fields[23]);
                eOneFourOneLineStyle = FindDashStyleValue(fields[24]);
                bDisplayOneFourOneLine = Boolean.Parse(fields[25]);
                eOneSixOneLineColor = FindColor(fields[26]);
                nOneSixOneLineWidth = Int32.Parse(fields[27]);
                eOneSixOneLineStyle = FindDashStyleValue(fields[28]);
                bDisplayOneSixOneLine = Boolean.Parse(fields[29]);
                eTwoHundredLineColor = FindColor(fields[30]);
                nTwoHundredLineWidth = Int32.Parse(fields[31]);
                eTwoHundredLineStyle = FindDashStyleValue(fields[32]);
                bDisplayTwoHundredLine = Boolean.Parse(fields[33]);
                eTwoThreeEightLineColor = FindColor(fields[34]);
                nTwoThreeEightLineWidth = Int32.Parse(fields[35]);
                eTwoThreeEightLineStyle = FindDashStyleValue(fields[36]);
                bDisplayTwoThreeEightLine = Boolean.Parse(fields[37]);
                nPriceOffsetInTicks = Int32.Parse(fields[38]);
                bDisplayPrice = Boolean.Parse(fields[39]);
                nFontSize = Int32.Parse(fields[40]);
                // The saved dates come back with the times, but setMarketOpenCloseTimes later
                // keeps only the time of day, so the stored date does not matter.
                dMarketOpen = DateTime.Parse(fields[41]);
                dMarketClose = DateTime.Parse(fields[42]);
                sr.Close();
                return true;
            }
            else
            {
                return false;
            }
        }



        /// <summary>
        /// Turns a saved DashStyleHelper name back into the enum value. Text matching none of the
        /// five names, including a difference in letter case, yields Solid.
        /// </summary>
        public DashStyleHelper FindDashStyleValue(String sEnumType)
        {

            DashStyleHelper eEnumType = DashStyleHelper.Solid;
            if (sEnumType == "Solid") { eEnumType = DashStyleHelper.Solid; }
            if (sEnumType == "DashDotDot") { eEnumType = DashStyleHelper.DashDotDot; }
            if (sEnumType == "Dot") { eEnumType = DashStyleHelper.Dot; }
            if (sEnumType == "Dash") { eEnumType = DashStyleHelper.Dash; }
            if (sEnumType == "DashDot") { eEnumType = DashStyleHelper.DashDot; }

            return eEnumType;
        }
        /// <summary>
        /// The same name-to-enum mapping for PlotStyle, giving Line for any text that matches no
        /// listed name.
        /// </summary>
        public PlotStyle FindPlotStyleValue(String sEnumType)
        {

            PlotStyle eEnumType = PlotStyle.Line;
            if (sEnumType == "Line") { eEnumType = PlotStyle.Line; }
            if (sEnumType == "Bar") { eEnumType = PlotStyle.Bar; }
            if (sEnumType == "Block") { eEnumType = PlotStyle.Block; }
            if (sEnumType == "Cross") { eEnumType = PlotStyle.Cross; }
            if (sEnumType == "Dot") { eEnumType = PlotStyle.Dot; }
            if (sEnumType == "Hash") { eEnumType = PlotStyle.Hash; }
            if (sEnumType == "HLine") { eEnumType = PlotStyle.HLine; }
            if (sEnumType == "Square") { eEnumType = PlotStyle.Square; }
            if (sEnumType == "TriangleDown") { eEnumType = PlotStyle.TriangleDown; }
            if (sEnumType == "TriangleLeft") { eEnumType = PlotStyle.TriangleLeft; }
            if (sEnumType == "TriangleRight") { eEnumType = PlotStyle.TriangleRight; }
            if (sEnumType == "TriangleUp") { eEnumType = PlotStyle.TriangleUp; }
            return eEnumType;
        }
        /// <summary>
        /// Turns the color text written by SaveTemplateParameters back into one of the named
        /// Brushes. Matching is exact and case-sensitive. Any other color, or a brush whose text is
        /// not a single named color, returns Green. Every check runs, so when two entries compare
        /// against the same text, the later one wins.
        /// </summary>
        public Brush FindColor(String sColor)
        {

            Brush eColor = Brushes.Green;
            if (sColor == "#FFF0F8FF") {eColor = Brushes.AliceBlue; };
            if (sColor == "#FFFAEBD7") { eColor = Brushes.AntiqueWhite; };
            if (sColor == "#FF00FFFF") { eColor = Brushes.Aqua; };
            if (sColor == "#FF7FFFD4") { eColor = Brushes.Aquamarine; };
            if (sColor == "#FFF0FFFF") { eColor = Brushes.Azure; };
            if (sColor == "#FFF5F5DC") { eColor = Brushes.Beige; };
            if (sColor == "#FFFFE4C4") { eColor = Brushes.Bisque; };
            if (sColor == "#FF000000") { eColor = Brushes.Black; };
            if (sColor == "#FFFFEBCD") { eColor = Brushes.BlanchedAlmond; };
            if (sColor == "#FF0000FF") { eColor = Brushes.Blue; };
            if (sColor == "#FF8A2BE2") { eColor = Brushes.BlueViolet; };
            if (sColor == "#FFA52A2A") { eColor = Brushes.Brown; };
            if (sColor == "#FFDEB887") { eColor = Brushes.BurlyWood; };
            if (sColor == "#FF5F9EA0") { eColor = Brushes.CadetBlue; };
            if (sColor == "#FF7FFF00") { eColor = Brushes.Chartreuse; };
            if (sColor == "#FFD2691E") { eColor = Brushes.Chocolate; };
            if (sColor == "#FFFF7F50") { eColor = Brushes.Coral; };
            if (sColor == "#FF6495ED") { eColor = Brushes.CornflowerBlue; };
            if (sColor == "#FFFFF8DC") { eColor = Brushes.Cornsilk; };
            if (sColor == "#FFDC143C") { eColor = Brushes.Crimson; };
            // This compares against the same text as the Aqua check above, so that text yields
            // Cyan.
            if (sColor == "#FF00FFFF") { eColor = Brushes.Cyan; };
            if (sColor == "#FF00008B") { eColor = Brushes.DarkBlue; };
            if (sColor == "#FF008B8B") { eColor = Brushes.DarkCyan; };
            if (sColor == "#FFB8860B") { eColor = Brushes.DarkGoldenrod; };
            if (sColor == "#FFA9A9A9") { eColor = Brushes.DarkGray; };
            if (sColor == "#FF006400") { eColor = Brushes.DarkGreen; };
            if (sColor == "#FFBDB76B") { eColor = Brushes.DarkKhaki; };
            if (sColor == "#FF8B008B") { eColor = Brushes.DarkMagenta; };
            if (sColor == "#FF556B2F") { eColor = Brushes.DarkOliveGreen; };
            if (sColor == "#FFFF8C00") { eColor = Brushes.DarkOrange; };
            if (sColor == "#FF9932CC") { eColor = Brushes.DarkOrchid; };
            if (sColor == "#FF8B0000") { eColor = Brushes.DarkRed; };
            if (sColor == "#FFE9967A") { eColor = Brushes.DarkSalmon; };
            if (sColor == "#FF8FBC8F") { eColor = Brushes.DarkSeaGreen; };
            if (sColor == "#FF483D8B") { eColor = Brushes.DarkSlateBlue; };
            if (sColor == "#FF2F4F4F") { eColor = Brushes.DarkSlateGray; };
            if (sColor == "#FF00CED1") { eColor = Brushes.DarkTurquoise; };
            if (sColor == "#FF9400D3") { eColor = Brushes.DarkViolet; };
            if (sColor == "#FFFF1493") { eColor = Brushes.DeepPink; };
            if (sColor == "#FF00BFFF") { eColor = Brushes.DeepSkyBlue; };
            if (sColor == "#FF696969") { eColor = Brushes.DimGray; };
            if (sColor == "#FF1E90FF") { eColor = Brushes.DodgerBlue; };
            if (sColor == "#FFB22222") { eColor = Brushes.Firebrick; };
            if (sColor == "#FFFFFAF0") { eColor = Brushes.FloralWhite; };
            if (sColor == "#FF228B22") { eColor = Brushes.ForestGreen; };
            if (sColor == "#FFFF00FF") { eColor = Brushes.Fuchsia; };
            if (sColor == "#FFDCDCDC") { eColor = Brushes.Gainsboro; };
            if (sColor == "#FFF8F8FF") { eColor = Brushes.GhostWhite; };
            if (sColor == "#FFFFD700") { eColor = Brushes.Gold; };
            if (sColor == "#FFDAA520") { eColor = Brushes.Goldenrod; };
            if (sColor == "#FF808080") { eColor = Brushes.Gray; };
            if (sColor == "#FF008000") { eColor = Brushes.Green; };
            if (sColor == "#FFADFF2F") { eColor = Brushes.GreenYellow; };
            if (sColor == "#FFF0FFF0") { eColor = Brushes.Honeydew; };
            if (sColor == "#FFFF69B4") { eColor = Brushes.HotPink; };
            if (sColor == "#FFCD5C5C") { eColor = Brushes.IndianRed; };
            if (sColor == "#FF4B0082") { eColor = Brushes.Indigo; };
            if (sColor == "#FFFFFFF0") { eColor = Brushes.Ivory; };
            if (sColor == "#FFF0E68C") { eColor = Brushes.Khaki; };
            if (sColor == "#FFE6E6FA") { eColor = Brushes.Lavender; };
            if (sColor == "#FFFFF0F5") { eColor = Brushes.LavenderBlush; };
            if (sColor == "#FF7CFC00") { eColor = Brushes.LawnGreen; };
            if (sColor == "#FFFFFACD") { eColor = Brushes.LemonChiffon; };
            if (sColor == "#FFADD8E6") { eColor = Brushes.LightBlue; };
            if (sColor == "#FFF08080") { eColor = Brushes.LightCoral; };
            if (sColor == "#FFE0FFFF") { eColor = Brushes.LightCyan; };
            if (sColor == "#FFFAFAD2") { eColor = Brushes.LightGoldenrodYellow; };
            if (sColor == "#FFD3D3D3") { eColor = Brushes.LightGray; };
            if (sColor == "#FF90EE90") { eColor = Brushes.LightGreen; };
            if (sColor == "#FFFFB6C1") { eColor = Brushes.LightPink; };
            if (sColor == "#FFFFA07A") { eColor = Brushes.LightSalmon; };
            if (sColor == "#FF20B2AA") { eColor = Brushes.LightSeaGreen; };
            if (sColor == "#FF87CEFA") { eColor = Brushes.LightSkyBlue; };
            if (sColor == "#FF778899") { eColor = Brushes.LightSlateGray; };
            if (sColor == "#FFB0C4DE") { eColor = Brushes.LightSteelBlue; };
            if (sColor == "#FFFFFFE0") { eColor = Brushes.LightYellow; };
            if (sColor == "#FF00FF00") { eColor = Brushes.Lime; };
            if (sColor == "#FF32CD32") { eColor = Brushes.LimeGreen; };
            if (sColor == "#FFFAF0E6") { eColor = Brushes.Linen; };
            // This compares against the same text as the Fuchsia check above, so that text yields
            // Magenta.
            if (sColor == "#FFFF00FF") { eColor = Brushes.Magenta; };
            if (sColor == "#FF800000") { eColor = Brushes.Maroon; };
            if (sColor == "#FF66CDAA") { eColor = Brushes.MediumAquamarine; };
            if (sColor == "#FF0000CD") { eColor = Brushes.MediumBlue; };
            if (sColor == "#FFBA55D3") { eColor = Brushes.MediumOrchid; };
            if (sColor == "#FF9370DB") { eColor = Brushes.MediumPurple; };
            if (sColor == "#FF3CB371") { eColor = Brushes.MediumSeaGreen; };
            if (sColor == "#FF7B68EE") { eColor = Brushes.MediumSlateBlue; };
            if (sColor == "#FF00FA9A") { eColor = Brushes.MediumSpringGreen; };
            if (sColor == "#FF48D1CC") { eColor = Brushes.MediumTurquoise; };
            if (sColor == "#FFC71585") { eColor = Brushes.MediumVioletRed; };
            if (sColor == "#FF191970") { eColor = Brushes.MidnightBlue; };
            if (sColor == "#FFF5FFFA") { eColor = Brushes.MintCream; };
            if (sColor == "#FFFFE4E1") { eColor = Brushes.MistyRose; };
            if (sColor == "#FFFFE4B5") { eColor = Brushes.Moccasin; };
            if (sColor == "#FFFFDEAD") { eColor = Brushes.NavajoWhite; };
            if (sColor == "#FF000080") { eColor = Brushes.Navy; };
            if (sColor == "#FFFDF5E6") { eColor = Brushes.OldLace; };
            if (sColor == "#FF808000") { eColor = Brushes.Olive; };
            if (sColor == "#FF6B8E23") { eColor = Brushes.OliveDrab; };
            if (sColor == "#FFFFA500") { eColor = Brushes.Orange; };
            if (sColor == "#FFFF4500") { eColor = Brushes.OrangeRed; };
            if (sColor == "#FFDA70D6") { eColor = Brushes.Orchid; };
            if (sColor == "#FFEEE8AA") { eColor = Brushes.PaleGoldenrod; };
            if (sColor == "#FF98FB98") { eColor = Brushes.PaleGreen; };
            if (sColor == "#FFAFEEEE") { eColor = Brushes.PaleTurquoise; };
            if (sColor == "#FFDB7093") { eColor = Brushes.PaleVioletRed; };
            if (sColor == "#FFFFEFD5") { eColor = Brushes.PapayaWhip; };
            if (sColor == "#FFFFDAB9") { eColor = Brushes.PeachPuff; };
            if (sColor == "#FFCD853F") { eColor = Brushes.Peru; };
            if (sColor == "#FFFFC0CB") { eColor = Brushes.Pink; };
            if (sColor == "#FFDDA0DD") { eColor = Brushes.Plum; };
            if (sColor == "#FFB0E0E6") { eColor = Brushes.PowderBlue; };
            if (sColor == "#FF800080") { eColor = Brushes.Purple; };
            if (sColor == "#FFFF0000") { eColor = Brushes.Red; };
            if (sColor == "#FFBC8F8F") { eColor = Brushes.RosyBrown; };
            if (sColor == "#FF4169E1") { eColor = Brushes.RoyalBlue; };
            if (sColor == "#FF8B4513") { eColor = Brushes.SaddleBrown; };
            if (sColor == "#FFFA8072") { eColor = Brushes.Salmon; };
            if (sColor == "#FFF4A460") { eColor = Brushes.SandyBrown; };
            if (sColor == "#FF2E8B57") { eColor = Brushes.SeaGreen; };
            if (sColor == "#FFFFF5EE") { eColor = Brushes.SeaShell; };
            if (sColor == "#FFA0522D") { eColor = Brushes.Sienna; };
            if (sColor == "#FFC0C0C0") { eColor = Brushes.Silver; };
            if (sColor == "#FF87CEEB") { eColor = Brushes.SkyBlue; };
            if (sColor == "#FF6A5ACD") { eColor = Brushes.SlateBlue; };
            if (sColor == "#FF708090") { eColor = Brushes.SlateGray; };
            if (sColor == "#FFFFFAFA") { eColor = Brushes.Snow; };
            if (sColor == "#FF00FF7F") { eColor = Brushes.SpringGreen; };
            if (sColor == "#FF4682B4") { eColor = Brushes.SteelBlue; };
            if (sColor == "#FFD2B48C") { eColor = Brushes.Tan; };
            if (sColor == "#FF008080") { eColor = Brushes.Teal; };
            if (sColor == "#FFD8BFD8") { eColor = Brushes.Thistle; };
            if (sColor == "#FFFF6347") { eColor = Brushes.Tomato; };
            if (sColor == "#00FFFFFF") { eColor = Brushes.Transparent; };
            if (sColor == "#FF40E0D0") { eColor = Brushes.Turquoise; };
            if (sColor == "#FFEE82EE") { eColor = Brushes.Violet; };
            if (sColor == "#FFF5DEB3") { eColor = Brushes.Wheat; };
            if (sColor == "#FFFFFFFF") { eColor = Brushes.White; };
            if (sColor == "#FFF5F5F5") { eColor = Brushes.WhiteSmoke; };
            if (sColor == "#FFFFFF00") { eColor = Brushes.Yellow; };
            if (sColor == "#FF9ACD32") { eColor = Brushes.YellowGreen; };

            


            return eColor;
        }
    }
}
