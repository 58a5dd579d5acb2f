// Stand-in for the WPF value types that the trading platform's API hands to scripts (WPF is not
// on this machine): a solid brush whose string form is #AARRGGBB, the named brushes, and
// TextAlignment. The colour values come from System.Drawing's named-colour table.
using System.Drawing;

namespace System.Windows
{
    /// <summary>
    /// Only Center is declared here, so its underlying value is 0; WPF's TextAlignment also has
    /// Left, Right and Justify, and Center there is 2.
    /// </summary>
    public enum TextAlignment { Center }
}

namespace System.Windows.Media
{
    /// <summary>
    /// In this stub Brush is a concrete class holding one colour that it never exposes; in WPF
    /// Brush is abstract, a solid colour comes as a SolidColorBrush, and its Color can be read.
    /// </summary>
    public class Brush
    {
        private readonly Color color;

        public Brush(Color color)
        {
            this.color = color;
        }

        public override string ToString()
        {
            return "#" + color.ToArgb().ToString("X8");
        }
    }

    /// <summary>
    /// These are readonly static fields built from System.Drawing's colours; WPF's Brushes exposes
    /// read-only properties that return frozen SolidColorBrush objects.
    /// </summary>
    public static class Brushes
    {
        public static readonly Brush AliceBlue = new Brush(Color.AliceBlue);
        public static readonly Brush AntiqueWhite = new Brush(Color.AntiqueWhite);
        public static readonly Brush Aqua = new Brush(Color.Aqua);
        public static readonly Brush Aquamarine = new Brush(Color.Aquamarine);
        public static readonly Brush Azure = new Brush(Color.Azure);
        public static readonly Brush Beige = new Brush(Color.Beige);
        public static readonly Brush Bisque = new Brush(Color.Bisque);
        public static readonly Brush Black = new Brush(Color.Black);
        public static readonly Brush BlanchedAlmond = new Brush(Color.BlanchedAlmond);
        public static readonly Brush Blue = new Brush(Color.Blue);
        public static readonly Brush BlueViolet = new Brush(Color.BlueViolet);
        public static readonly Brush Brown = new Brush(Color.Brown);
        public static readonly Brush BurlyWood = new Brush(Color.BurlyWood);
        public static readonly Brush CadetBlue = new Brush(Color.CadetBlue);
        public static readonly Brush Chartreuse = new Brush(Color.Chartreuse);
        public static readonly Brush Chocolate = new Brush(Color.Chocolate);
        public static readonly Brush Coral = new Brush(Color.Coral);
        public static readonly Brush CornflowerBlue = new Brush(Color.CornflowerBlue);
        public static readonly Brush Cornsilk = new Brush(Color.Cornsilk);
        public static readonly Brush Crimson = new Brush(Color.Crimson);
        public static readonly Brush Cyan = new Brush(Color.Cyan);
        public static readonly Brush DarkBlue = new Brush(Color.DarkBlue);
        public static readonly Brush DarkCyan = new Brush(Color.DarkCyan);
        public static readonly Brush DarkGoldenrod = new Brush(Color.DarkGoldenrod);
        public static readonly Brush DarkGray = new Brush(Color.DarkGray);
        public static readonly Brush DarkGreen = new Brush(Color.DarkGreen);
        public static readonly Brush DarkKhaki = new Brush(Color.DarkKhaki);
        public static readonly Brush DarkMagenta = new Brush(Color.DarkMagenta);
        public static readonly Brush DarkOliveGreen = new Brush(Color.DarkOliveGreen);
        public static readonly Brush DarkOrange = new Brush(Color.DarkOrange);
        public static readonly Brush DarkOrchid = new Brush(Color.DarkOrchid);
        public static readonly Brush DarkRed = new Brush(Color.DarkRed);
        public static readonly Brush DarkSalmon = new Brush(Color.DarkSalmon);
        public static readonly Brush DarkSeaGreen = new Brush(Color.DarkSeaGreen);
        public static readonly Brush DarkSlateBlue = new Brush(Color.DarkSlateBlue);
        public static readonly Brush DarkSlateGray = new Brush(Color.DarkSlateGray);
        public static readonly Brush DarkTurquoise = new Brush(Color.DarkTurquoise);
        public static readonly Brush DarkViolet = new Brush(Color.DarkViolet);
        public static readonly Brush DeepPink = new Brush(Color.DeepPink);
        public static readonly Brush DeepSkyBlue = new Brush(Color.DeepSkyBlue);
        public static readonly Brush DimGray = new Brush(Color.DimGray);
        public static readonly Brush DodgerBlue = new Brush(Color.DodgerBlue);
        public static readonly Brush Firebrick = new Brush(Color.Firebrick);
        public static readonly Brush FloralWhite = new Brush(Color.FloralWhite);
        public static readonly Brush ForestGreen = new Brush(Color.ForestGreen);
        public static readonly Brush Fuchsia = new Brush(Color.Fuchsia);
        public static readonly Brush Gainsboro = new Brush(Color.Gainsboro);
        public static readonly Brush GhostWhite = new Brush(Color.GhostWhite);
        public static readonly Brush Gold = new Brush(Color.Gold);
        public static readonly Brush Goldenrod = new Brush(Color.Goldenrod);
        public static readonly Brush Gray = new Brush(Color.Gray);
        public static readonly Brush Green = new Brush(Color.Green);
        public static readonly Brush GreenYellow = new Brush(Color.GreenYellow);
        public static readonly Brush Honeydew = new Brush(Color.Honeydew);
        public static readonly Brush HotPink = new Brush(Color.HotPink);
        public static readonly Brush IndianRed = new Brush(Color.IndianRed);
        public static readonly Brush Indigo = new Brush(Color.Indigo);
        public static readonly Brush Ivory = new Brush(Color.Ivory);
        public static readonly Brush Khaki = new Brush(Color.Khaki);
        public static readonly Brush Lavender = new Brush(Color.Lavender);
        public static readonly Brush LavenderBlush = new Brush(Color.LavenderBlush);
        public static readonly Brush LawnGreen = new Brush(Color.LawnGreen);
        public static readonly Brush LemonChiffon = new Brush(Color.LemonChiffon);
        public static readonly Brush LightBlue = new Brush(Color.LightBlue);
        public static readonly Brush LightCoral = new Brush(Color.LightCoral);
        public static readonly Brush LightCyan = new Brush(Color.LightCyan);
        public static readonly Brush LightGoldenrodYellow = new Brush(Color.LightGoldenrodYellow);
        public static readonly Brush LightGray = new Brush(Color.LightGray);
        public static readonly Brush LightGreen = new Brush(Color.LightGreen);
        public static readonly Brush LightPink = new Brush(Color.LightPink);
        public static readonly Brush LightSalmon = new Brush(Color.LightSalmon);
        public static readonly Brush LightSeaGreen = new Brush(Color.LightSeaGreen);
        public static readonly Brush LightSkyBlue = new Brush(Color.LightSkyBlue);
        public static readonly Brush LightSlateGray = new Brush(Color.LightSlateGray);
        public static readonly Brush LightSteelBlue = new Brush(Color.LightSteelBlue);
        public static readonly Brush LightYellow = new Brush(Color.LightYellow);
        public static readonly Brush Lime = new Brush(Color.Lime);
        public static readonly Brush LimeGreen = new Brush(Color.LimeGreen);
        public static readonly Brush Linen = new Brush(Color.Linen);
        public static readonly Brush Magenta = new Brush(Color.Magenta);
        public static readonly Brush Maroon = new Brush(Color.Maroon);
        public static readonly Brush MediumAquamarine = new Brush(Color.MediumAquamarine);
        public static readonly Brush MediumBlue = new Brush(Color.MediumBlue);
        public static readonly Brush MediumOrchid = new Brush(Color.MediumOrchid);
        public static readonly Brush MediumPurple = new Brush(Color.MediumPurple);
        public static readonly Brush MediumSeaGreen = new Brush(Color.MediumSeaGreen);
        public static readonly Brush MediumSlateBlue = new Brush(Color.MediumSlateBlue);
        public static readonly Brush MediumSpringGreen = new Brush(Color.MediumSpringGreen);
        public static readonly Brush MediumTurquoise = new Brush(Color.MediumTurquoise);
        public static readonly Brush MediumVioletRed = new Brush(Color.MediumVioletRed);
        public static readonly Brush MidnightBlue = new Brush(Color.MidnightBlue);
        public static readonly Brush MintCream = new Brush(Color.MintCream);
        public static readonly Brush MistyRose = new Brush(Color.MistyRose);
        public static readonly Brush Moccasin = new Brush(Color.Moccasin);
        public static readonly Brush NavajoWhite = new Brush(Color.NavajoWhite);
        public static readonly Brush Navy = new Brush(Color.Navy);
        public static readonly Brush OldLace = new Brush(Color.OldLace);
        public static readonly Brush Olive = new Brush(Color.Olive);
        public static readonly Brush OliveDrab = new Brush(Color.OliveDrab);
        public static readonly Brush Orange = new Brush(Color.Orange);
        public static readonly Brush OrangeRed = new Brush(Color.OrangeRed);
        public static readonly Brush Orchid = new Brush(Color.Orchid);
        public static readonly Brush PaleGoldenrod = new Brush(Color.PaleGoldenrod);
        public static readonly Brush PaleGreen = new Brush(Color.PaleGreen);
        public static readonly Brush PaleTurquoise = new Brush(Color.PaleTurquoise);
        public static readonly Brush PaleVioletRed = new Brush(Color.PaleVioletRed);
        public static readonly Brush PapayaWhip = new Brush(Color.PapayaWhip);
        public static readonly Brush PeachPuff = new Brush(Color.PeachPuff);
        public static readonly Brush Peru = new Brush(Color.Peru);
        public static readonly Brush Pink = new Brush(Color.Pink);
        public static readonly Brush Plum = new Brush(Color.Plum);
        public static readonly Brush PowderBlue = new Brush(Color.PowderBlue);
        public static readonly Brush Purple = new Brush(Color.Purple);
        public static readonly Brush Red = new Brush(Color.Red);
        public static readonly Brush RosyBrown = new Brush(Color.RosyBrown);
        public static readonly Brush RoyalBlue = new Brush(Color.RoyalBlue);
        public static readonly Brush SaddleBrown = new Brush(Color.SaddleBrown);
        public static readonly Brush Salmon = new Brush(Color.Salmon);
        public static readonly Brush SandyBrown = new Brush(Color.SandyBrown);
        public static readonly Brush SeaGreen = new Brush(Color.SeaGreen);
        public static readonly Brush SeaShell = new Brush(Color.SeaShell);
        public static readonly Brush Sienna = new Brush(Color.Sienna);
        public static readonly Brush Silver = new Brush(Color.Silver);
        public static readonly Brush SkyBlue = new Brush(Color.SkyBlue);
        public static readonly Brush SlateBlue = new Brush(Color.SlateBlue);
        public static readonly Brush SlateGray = new Brush(Color.SlateGray);
        public static readonly Brush Snow = new Brush(Color.Snow);
        public static readonly Brush SpringGreen = new Brush(Color.SpringGreen);
        public static readonly Brush SteelBlue = new Brush(Color.SteelBlue);
        public static readonly Brush Tan = new Brush(Color.Tan);
        public static readonly Brush Teal = new Brush(Color.Teal);
        public static readonly Brush Thistle = new Brush(Color.Thistle);
        public static readonly Brush Tomato = new Brush(Color.Tomato);
        public static readonly Brush Transparent = new Brush(Color.Transparent);
        public static readonly Brush Turquoise = new Brush(Color.Turquoise);
        public static readonly Brush Violet = new Brush(Color.Violet);
        public static readonly Brush Wheat = new Brush(Color.Wheat);
        public static readonly Brush White = new Brush(Color.White);
        public static readonly Brush WhiteSmoke = new Brush(Color.WhiteSmoke);
        public static readonly Brush Yellow = new Brush(Color.Yellow);
        public static readonly Brush YellowGreen = new Brush(Color.YellowGreen);
    }
}
