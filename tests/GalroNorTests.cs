/*
 * Tests GalroNor by loading synthetic half-hour bars into the stub ChartHost and reading the lines
 * and texts it leaves in DrawObjects by tag. Run follows the platform's order: Add sets the
 * defaults and records the licence refusal, the test's settings are applied next, then Run moves
 * through DataLoaded and Historical and calls OnBarUpdate once a bar. Because Draw replaces what a
 * tag held, each tag ends holding what the last bar drew. Template tests point the userprofile
 * variable at a fresh temporary folder, so the CSV the indicator writes and reads lands there. The
 * remaining tests set properties and call look-ups directly, some by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Media;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using NinjaTrader.NinjaScript.Indicators.OBVIVAN;
using Xunit;

public class GalroNorTests
{
    private static readonly DateTime Today = DateTime.Today;
    /// <summary>
    /// MakeBars's last bar by default; line ends and label times are measured from it.
    /// </summary>
    private static readonly DateTime LastBar = Today.AddHours(12);

    // Half-hour bars from three days back to today's noon, at 0.25 ticks. The overnight range,
    // after yesterday's 16:00 close up to today's 09:00 bar, holds the high of 110 (02:00) and the
    // low of 100 (yesterday 20:00). The previous day's range, from the 16:00 close two days back up
    // to yesterday's 09:00 bar, holds 108 and 101. Every other bar lies within both, so the levels
    // are the same whether or not the Sunday rule reaches back to Friday's close.
    // Another day in place of today shifts every bar by the same days.
    private static Bars MakeBars(double weekendHigh = 105, DateTime? lastDay = null)
    {
        DateTime today = lastDay ?? Today;
        Bars bars = new Bars(new Instrument(0.25));
        // From midnight three days back to today's 12:00 inclusive: 144 + 24 + 1 = 169 bars,
        // indexes 0 to 168, so each earlier day ends at 23:30 with index 47, 95 or 143.
        for (DateTime t = today.AddDays(-3); t <= today.AddHours(12); t = t.AddMinutes(30))
        {
            double high = t == today.AddHours(2) ? 110 : t == today.AddDays(-2).AddHours(20) ? 108 : 105;
            // today.AddHours(-4) is yesterday's 20:00 bar, the overnight low of 100; yesterday's
            // 03:00 bar gives 101.
            double low = t == today.AddHours(-4) ? 100 : t == today.AddDays(-1).AddHours(3) ? 101 : 103;
            // The 12:00 bar two days back lies before that day's 16:00 close, so it sits in
            // neither normal range and weekendHigh shows only when the range reaches further back.
            bars.Add(t, t == today.AddDays(-2).AddHours(12) ? weekendHigh : high, low);
        }
        return bars;
    }

    // As the platform runs it: defaults and the licence check (refused), then behind the check the
    // user's settings, DataLoaded, Historical and one OnBarUpdate a bar.
    private static GalroNor Run(Action<GalroNor> settings = null, Bars bars = null)
    {
        GalroNor indicator = new GalroNor();
        ChartHost host = new ChartHost(bars ?? MakeBars());
        // The refusal string is discarded and the test goes on to run the indicator.
        host.Add(indicator);
        // Applied after Add, as a user's edits come after the defaults.
        settings?.Invoke(indicator);
        host.Run(indicator);
        return indicator;
    }

    private static Line LineOf(GalroNor indicator, string tag)
    {
        // Throws if the tag was never drawn or holds a Text rather than a Line.
        return (Line)indicator.DrawObjects[tag];
    }

    private static Text TextOf(GalroNor indicator, string tag)
    {
        return (Text)indicator.DrawObjects[tag];
    }

    private static string UseOwnUserProfile()
    {
        // A unique folder per call keeps one test's template file out of another's.
        string folder = Path.Combine(Path.GetTempPath(), "galronor-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        // The expected template path is built under this variable; it stays set for the rest of
        // the process.
        Environment.SetEnvironmentVariable("userprofile", folder);
        return Path.Combine(folder, "Documents", "ABC123IndicatorTemplates", "FibPredictor Parameters OBVIVAN_FibPredictor.csv");
    }

    [Fact]
    public void AddingSetsTheDefaultsAndTheLicenceServerRefuses()
    {
        GalroNor indicator = new GalroNor();
        // Add alone, with no Run: the defaults and the refusal, and no bar processed.
        string refusal = new ChartHost(MakeBars()).Add(indicator);

        Assert.Equal("GalroNor", indicator.Name);
        Assert.Equal(new TimeSpan(9, 30, 0), indicator.dMarketOpen.TimeOfDay);
        Assert.Equal(new TimeSpan(16, 0, 0), indicator.dMarketClose.TimeOfDay);
        Assert.True(indicator.DisplayMidLine && indicator.DisplayRangeLine && indicator.DisplayPrice);
        Assert.Equal("GalroNor is not licensed: the licence server refused vendor ABC123Trader, product ABC123SingleIndicator"
            + " (https://vendor.example, register@vendor.example)", refusal);
        Assert.Empty(indicator.DrawObjects);
    }

    [Fact]
    public void DrawsTheOvernightRangeAndItsLevelsAroundTheLastBar()
    {
        GalroNor indicator = Run();

        // Range 110 - 100 = 10; each low-side level is the high less range times ratio and each
        // high-side level the low plus it: 110 - 6.18 = 103.82, 100 + 6.18 = 106.18, 110 - 12.71 =
        // 97.29, 100 + 23.8 = 123.8.
        var levels = new[]
        {
            ("FibTopRange", 110.0), ("FibLowRange", 100.0), ("Fib618LowRange", 103.82), ("Fib618HighRange", 106.18),
            ("Fib764LowRange", 102.36), ("Fib764HighRange", 107.64), ("Fib127LowRange", 97.29), ("Fib127HighRange", 112.71),
            ("Fib141LowRange", 95.88), ("Fib141HighRange", 114.12), ("Fib161LowRange", 93.89), ("Fib161HighRange", 116.11),
            ("Fib200LowRange", 90.0), ("Fib200HighRange", 120.0), ("Fib238LowRange", 86.2), ("Fib238HighRange", 123.8),
        };
        foreach (var (tag, price) in levels)
        {
            Line line = LineOf(indicator, tag);
            // Compared to 9 decimals since the levels are floating-point products.
            Assert.Equal(price, line.StartY, 9);
            Assert.Equal(price, line.EndY, 9);
            // Every line runs from 25 hours before the last bar to 24 hours after it.
            Assert.Equal(LastBar.AddHours(-25), line.StartTime);
            Assert.Equal(LastBar.AddHours(24), line.EndTime);
        }
        Line range = LineOf(indicator, "FibTopRange");
        Assert.Equal((Brushes.Gray, DashStyleHelper.Dash, 1), (range.Brush, range.DashStyle, range.Width));
        Line retrace = LineOf(indicator, "Fib618HighRange");
        Assert.Equal((Brushes.Yellow, DashStyleHelper.Solid, 2), (retrace.Brush, retrace.DashStyle, retrace.Width));
    }

    [Fact]
    public void LabelsShowThePriceRoundedToTheTickAndSitOffsetTicksAboveTheLine()
    {
        GalroNor indicator = Run(g => { g.PriceOffsetInTicks = 2; g.FontSize = 20; });

        Text label = TextOf(indicator, "Fib618LowTime");
        // The label text is rounded to the tick: 103.82 / 0.25 = 415.28, rounded to 415, gives
        // 103.75; Y keeps the unrounded price plus 2 ticks of 0.25.
        Assert.Equal("103.75", label.DisplayText);
        Assert.Equal(103.82 + 2 * 0.25, label.Y, 9);
        Assert.Equal(LastBar, label.Time);
        Assert.Same(Brushes.Yellow, label.TextBrush);
        Assert.Equal(20, label.Font.Size);
        // 123.8 / 0.25 = 495.2 rounds to 495, giving 123.75; 110 is already on a tick.
        Assert.Equal("123.75", TextOf(indicator, "Fib238HighRangePrice").DisplayText);
        Assert.Equal("110", TextOf(indicator, "HighRangeFib").DisplayText);
    }

    [Fact]
    public void MidLineIsDrawnOnlyWhileTheBarIsBeforeTodaysOpen()
    {
        GalroNor indicator = Run();

        Line mid = LineOf(indicator, "FibMidLine");
        // Today's 09:00 bar is the last before the 09:30 open, so the mid line's final drawing is
        // anchored there rather than at the last bar.
        DateTime lastBeforeOpen = Today.AddHours(9);
        // (110 + 100) / 2 = 105.
        Assert.Equal(105, mid.StartY, 9);
        Assert.Equal(lastBeforeOpen.AddHours(-25), mid.StartTime);
        Assert.Equal(lastBeforeOpen.AddHours(24), mid.EndTime);
        Assert.Same(Brushes.Red, mid.Brush);
        Text label = TextOf(indicator, "MidPrice");
        // The label sits at 106, one point above 105, which is 4 ticks of 0.25 under the default
        // offset.
        Assert.Equal(("105", 106.0), (label.DisplayText, label.Y));

        // Both bars fall after 09:30, so no bar draws the mid line.
        Bars afterOpen = new Bars(new Instrument(0.25));
        afterOpen.Add(Today.AddHours(10), 110, 100);
        afterOpen.Add(Today.AddHours(11), 110, 100);
        Assert.DoesNotContain("FibMidLine", Run(null, afterOpen).DrawObjects.Keys);
    }

    [Fact]
    public void EachDisplaySettingTurnsItsLinesAndLabelsOff()
    {
        GalroNor indicator = Run(g =>
        {
            // The display names are used as spelled; every toggle is cleared here except the 0.618
            // lines'.
            g.DisplayMidLine = g.DisplayRangeLine = g.DislpaySevenFourLine = g.DislpayOneTwoSevenLine = false;
            g.DisplayOneFourOneLine = g.DisplayOneSixOneLine = g.DisplayTwoHundredLine = g.DisplayTwoThreeEightLine = false;
            g.DisplayPrice = false;
        });

        Assert.Equal(new[] { "Fib618HighRange", "Fib618LowRange" }, indicator.DrawObjects.Keys.OrderBy(k => k));
    }

    [Fact]
    public void DisplayHistoricalPriceKeepsOneSetOfLevelsEachSession()
    {
        // With DisplayHistoricalPrice each earlier session's last bar leaves its own lines under
        // the tag with its bar index appended, alongside the plain tag of the current session.
        string[] TopRanges(GalroNor g) => g.DrawObjects.Keys.Where(k => k.StartsWith("FibTopRange")).OrderBy(k => k).ToArray();

        // The last bars of the three earlier days are 47, 95 and 143.
        Assert.Equal(new[] { "FibTopRange", "FibTopRange143", "FibTopRange47", "FibTopRange95" },
            TopRanges(Run(g => g.DisplayHistoricalPrice = true)));
        // Without the setting only the plain tag remains, each bar replacing the previous drawing.
        Assert.Equal(new[] { "FibTopRange" }, TopRanges(Run()));
    }

    [Fact]
    public void MarketHoursArePlacedOnTheBarsDateAndAnOvernightSessionClosesTheNextDay()
    {
        GalroNor day = Run();
        Assert.Equal((Today.AddHours(9.5), Today.AddHours(16)), (day.dMarketOpen, day.dMarketClose));

        // Bars that end on an earlier Wednesday take that day's hours and overnight range.
        DateTime wednesday = new DateTime(2026, 3, 4);
        // Market hours follow the date of the bars, not the clock, so a past week gets that day's
        // open.
        GalroNor past = Run(null, MakeBars(lastDay: wednesday));
        Assert.Equal(wednesday.AddHours(9.5), past.dMarketOpen);
        Assert.Equal((110.0, 100.0), (LineOf(past, "FibTopRange").StartY, LineOf(past, "FibLowRange").StartY));

        // An open of 18:00 after a close of 17:00 makes an overnight session, so the close moves
        // to the next day; the set values' own date is replaced by the bars' date.
        GalroNor overnight = Run(g => { g.dMarketOpen = new DateTime(2017, 1, 1, 18, 0, 0); g.dMarketClose = new DateTime(2017, 1, 1, 17, 0, 0); });
        Assert.Equal((Today.AddHours(18), Today.AddDays(1).AddHours(17)), (overnight.dMarketOpen, overnight.dMarketClose));
    }

    [Fact]
    public void SundayRuleTakesTheRangeFromTheCloseThreeDaysBackOnMondays()
    {
        // The 200 high lies on the day before yesterday, inside the range only when today is Monday.
        GalroNor indicator = Run(null, MakeBars(weekendHigh: 200));

        // Depends on when the test runs: only on a Monday does the range reach back to 16:00 three
        // days before, taking in the 200 bar.
        double expectedHigh = DateTime.Now.DayOfWeek == DayOfWeek.Monday ? 200 : 110;
        Assert.Equal(expectedHigh, LineOf(indicator, "FibTopRange").StartY);
    }

    [Fact]
    public void PreviousDayGetsItsLevelsFromItsStartForHoursAhead()
    {
        // The y-suffixed set starts at 16:00 two days back and lasts HoursAhead hours; its range
        // is 108 to 101, size 7, mid 104.5.
        GalroNor indicator = Run(g => { g.DisplayPreviousDay = true; g.HoursAhead = 30; });

        DateTime start = Today.AddDays(-2).AddHours(16);
        Line mid = LineOf(indicator, "FibMidLiney");
        Assert.Equal((start, start.AddHours(30)), (mid.StartTime, mid.EndTime));
        Assert.Equal(104.5, mid.StartY, 9);
        Assert.Equal(108, LineOf(indicator, "FibTopRangey").StartY);
        Assert.Equal(101, LineOf(indicator, "FibLowRangey").StartY);
        // 108 - 7 * 0.618 = 103.674, and the 2.38 high is 101 + 16.66 = 117.66.
        Assert.Equal(108 - 7 * 0.618, LineOf(indicator, "Fib618LowRangey").StartY, 9);
        Assert.Equal(101 + 7 * 2.38, LineOf(indicator, "Fib238HighRangey").EndY, 9);
        // DisplayPreviousDay is off by default, so no y-suffixed line appears.
        Assert.DoesNotContain("FibMidLiney", Run().DrawObjects.Keys);
    }

    [Fact]
    public void SaveTemplateWritesAllSettingsAsOneCsvLine()
    {
        string file = UseOwnUserProfile();

        Run(g => { g.SaveTemplate = true; g.MidLineWidth = 5; g.RangeLineStyle = DashStyleHelper.DashDot; });

        string[] lines = File.ReadAllLines(file);
        Assert.Single(lines);
        string[] fields = lines[0].Split(',');
        // 43 fields; as the expected values show, field 3 holds the MidLineWidth of 5, field 8 the
        // DashDot range style, and fields 2 and 6 the red and gray brushes in #AARRGGBB form.
        Assert.Equal(43, fields.Length);
        Assert.Equal(new[] { "False", "48", "#FFFF0000", "5", "Solid", "True", "#FF808080", "1", "DashDot" }, fields.Take(9));
        Assert.Equal(new[] { "4", "True", "14" }, fields.Skip(38).Take(3));
    }

    [Fact]
    public void LoadTemplateReadsTheSavedSettingsBack()
    {
        UseOwnUserProfile();
        // A first run saves non-default settings; the second run only loads them.
        Run(g =>
        {
            g.SaveTemplate = true;
            g.MidLineColor = Brushes.Blue;
            g.TwoThreeEightLineStyle = DashStyleHelper.DashDotDot;
            g.DisplayOneSixOneLine = false;
            g.HoursAhead = 30;
            g.FontSize = 20;
            g.dMarketOpen = new DateTime(2017, 1, 1, 8, 0, 0);
        });

        GalroNor loaded = Run(g => g.LoadTemplate = true);

        Assert.Same(Brushes.Blue, loaded.MidLineColor);
        Assert.Equal(DashStyleHelper.DashDotDot, loaded.TwoThreeEightLineStyle);
        Assert.False(loaded.DisplayOneSixOneLine);
        Assert.Equal(30, loaded.HoursAhead);
        // Only the time of day of the saved open carries over, placed on the bars' date.
        Assert.Equal(Today.AddHours(8), loaded.dMarketOpen);
        // The loaded font size reaches the drawn labels, so loading takes effect before bars are
        // drawn.
        Assert.Equal(20, TextOf(loaded, "HighRangeFib").Font.Size);
    }

    [Fact]
    public void LoadTemplateWithNoFileReturnsFalseAndKeepsTheSettings()
    {
        UseOwnUserProfile();

        GalroNor indicator = Run(g => { g.LoadTemplate = true; g.MidLineWidth = 7; });

        // With no template file the width set before Run is kept, and a direct readParameters call
        // gives false.
        Assert.Equal(7, indicator.MidLineWidth);
        Assert.False(indicator.readParameters());
    }

    [Fact]
    public void EachColourIsStoredThroughItsStringProxy()
    {
        GalroNor indicator = new GalroNor();
        var proxies = typeof(GalroNor).GetProperties().Where(p => p.Name.EndsWith("Serialize")).ToList();
        // Nine brush properties each have a string twin whose name ends in Serialize.
        Assert.Equal(9, proxies.Count);
        foreach (var proxy in proxies)
        {
            // Substring(1, Length - 10) drops the first character and the nine-letter Serialize
            // suffix, giving the name of the brush property.
            var brush = typeof(GalroNor).GetProperty(proxy.Name.Substring(1, proxy.Name.Length - 10));
            // Writing the string sets the brush; writing the brush changes what the string reads,
            // here Tan's #FFD2B48C form.
            proxy.SetValue(indicator, "#FF0000FF");
            Assert.Equal("#FF0000FF", brush.GetValue(indicator).ToString());
            brush.SetValue(indicator, Brushes.Tan);
            Assert.Equal("#FFD2B48C", proxy.GetValue(indicator));
        }
    }

    [Fact]
    public void SettingsAreRaisedToTheirMinimums()
    {
        // Values below 24 are raised to 24; larger ones are kept.
        GalroNor indicator = new GalroNor { HoursAhead = 23 };
        Assert.Equal(24, indicator.HoursAhead);
        indicator.HoursAhead = 30;
        Assert.Equal(30, indicator.HoursAhead);

        string[] atLeastOne =
        {
            "MidLineWidth", "RangeLineWidth", "SixtyOneEightWidth", "SevenSixFourLineWidth", "OneTwoSevenLineWidth",
            "OneFourOneLineWidth", "OneSixOneLineWidth", "TwoHundredLineWidth", "TwoThreeEightLineWidth", "PriceOffsetInTicks", "FontSize",
        };
        foreach (string name in atLeastOne)
        {
            var property = typeof(GalroNor).GetProperty(name);
            // 0 is raised to 1; 3 is kept as set.
            property.SetValue(indicator, 0);
            Assert.Equal(1, property.GetValue(indicator));
            property.SetValue(indicator, 3);
            Assert.Equal(3, property.GetValue(indicator));
        }
    }

    [Fact]
    public void LookUpsMapNamesAndFallBack()
    {
        GalroNor indicator = new GalroNor();

        // Colours match the #AARRGGBB form of a named brush, and a string matching none, such as a
        // plain name, gives Green.
        Assert.Same(Brushes.Cyan, indicator.FindColor("#FF00FFFF"));
        Assert.Same(Brushes.Magenta, indicator.FindColor("#FFFF00FF"));
        Assert.Same(Brushes.Transparent, indicator.FindColor("#00FFFFFF"));
        Assert.Same(Brushes.SeaGreen, indicator.FindColor("#FF2E8B57"));
        Assert.Same(Brushes.Green, indicator.FindColor("Red"));
        // Dash and plot styles match enum names exactly, case included, falling back to Solid and
        // Line.
        Assert.Equal(DashStyleHelper.DashDot, indicator.FindDashStyleValue("DashDot"));
        Assert.Equal(DashStyleHelper.Solid, indicator.FindDashStyleValue("dash"));
        Assert.Equal(PlotStyle.TriangleLeft, indicator.FindPlotStyleValue("TriangleLeft"));
        Assert.Equal(PlotStyle.Line, indicator.FindPlotStyleValue("Triangle"));
    }
}
