// Stand-in for the trading platform's drawing tools: Draw puts a line or a text on the owner's
// chart under its tag, replacing the object drawn before under the same tag.
using System;
using System.Windows;
using System.Windows.Media;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Tools;
using NinjaTrader.NinjaScript.Indicators;

namespace NinjaTrader.NinjaScript.DrawingTools
{
    /// <summary>
    /// This stub keeps only the text, time, y, brush and font; isAutoScale, yPixelOffset,
    /// alignment, outline brush, area brush and opacity are dropped, whereas the platform uses them
    /// when it renders the drawing.
    /// </summary>
    public abstract class DrawingTool
    {
    }

    public class Line : DrawingTool
    {
        public DateTime StartTime { get; internal set; }
        public double StartY { get; internal set; }
        public DateTime EndTime { get; internal set; }
        public double EndY { get; internal set; }
        public Brush Brush { get; internal set; }
        public DashStyleHelper DashStyle { get; internal set; }
        public int Width { get; internal set; }
    }

    public class Text : DrawingTool
    {
        public string DisplayText { get; internal set; }
        public DateTime Time { get; internal set; }
        public double Y { get; internal set; }
        public Brush TextBrush { get; internal set; }
        public SimpleFont Font { get; internal set; }
    }

    public static class Draw
    {
        public static Line Line(Indicator owner, string tag, bool isAutoScale, DateTime startTime, double startY,
            DateTime endTime, double endY, Brush brush, DashStyleHelper dashStyle, int width)
        {
            Line line = new Line { StartTime = startTime, StartY = startY, EndTime = endTime, EndY = endY, Brush = brush, DashStyle = dashStyle, Width = width };
            owner.DrawObjects[tag] = line;
            return line;
        }

        public static Text Text(Indicator owner, string tag, bool isAutoScale, string text, DateTime time, double y,
            int yPixelOffset, Brush textBrush, SimpleFont font, TextAlignment alignment, Brush outlineBrush,
            Brush areaBrush, int areaOpacity)
        {
            Text drawn = new Text { DisplayText = text, Time = time, Y = y, TextBrush = textBrush, Font = font };
            owner.DrawObjects[tag] = drawn;
            return drawn;
        }
    }
}
