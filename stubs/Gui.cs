// Stand-in for the trading platform's GUI types that the indicator uses: the property-grid
// attributes, line and plot styles, the brush serializer, the price scale side, the label font
// and the resource type that the Display attributes name.
using System;
using System.Globalization;
using System.Windows.Media;

namespace NinjaTrader.Gui
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class CategoryOrderAttribute : Attribute
    {
        public CategoryOrderAttribute(string category, int order)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyEditorAttribute : Attribute
    {
        public PropertyEditorAttribute(string editorKey)
        {
        }
    }

    public enum DashStyleHelper { Solid, Dash, DashDot, DashDotDot, Dot }

    public enum PlotStyle { Bar, Block, Cross, Dot, Hash, HLine, Line, Square, TriangleDown, TriangleLeft, TriangleRight, TriangleUp }

    /// <summary>
    /// Turns a brush into the string that a workspace stores, and that string back into a brush.
    /// </summary>
    public static class Serialize
    {
        public static string BrushToString(Brush brush)
        {
            return brush.ToString();
        }

        public static Brush StringToBrush(string value)
        {
            return new Brush(System.Drawing.Color.FromArgb(int.Parse(value.TrimStart('#'), NumberStyles.HexNumber)));
        }
    }
}

namespace NinjaTrader.Gui.Chart
{
    public enum ScaleJustification { Right }
}

namespace NinjaTrader.Gui.Tools
{
    public class SimpleFont
    {
        public SimpleFont(string familyName, double size)
        {
            Size = size;
        }

        public double Size { get; set; }

        public bool Bold { get; set; }
    }
}

namespace NinjaTrader.Custom
{
    public class Resource
    {
    }
}
