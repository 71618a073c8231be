// Stand-in for Teigha.Colors of the Teigha .NET SDK (ODA): a colour by layer, by block, by index (ACI),
// by RGB or by name in a colour book, made from its names.
using System;
using System.Globalization;
using Teigha.Runtime;

namespace Teigha.Colors
{
    public enum ColorMethod { ByLayer = 192, ByBlock = 193, ByColor = 194, ByAci = 195, None = 200 }

    public sealed class Color : RXObject
    {
        static readonly string[] s_aciNames = { "red", "yellow", "green", "cyan", "blue", "magenta", "white" };

        public Color() { ColorMethod = ColorMethod.None; ColorName = ""; BookName = ""; }

        public ColorMethod ColorMethod { get; private set; }
        public short ColorIndex { get; private set; }
        public string ColorName { get; private set; }
        public string BookName { get; private set; }

        public static Color FromColorIndex(ColorMethod method, short index)
        {
            return new Color { ColorMethod = method, ColorIndex = index };
        }

        /// <summary>The colour a name stands for: ByLayer, ByBlock, an ACI name or "Color n", else by RGB or a book's name.</summary>
        public static Color FromNames(string colorName, string bookName)
        {
            Color c = new Color { ColorName = colorName ?? "", BookName = bookName ?? "" };
            string n = c.ColorName.Trim().ToLowerInvariant();
            short aci;
            if (n == "") return c;
            if (n == "bylayer") { c.ColorMethod = ColorMethod.ByLayer; c.ColorIndex = 256; }
            else if (n == "byblock") { c.ColorMethod = ColorMethod.ByBlock; c.ColorIndex = 0; }
            else if (Array.IndexOf(s_aciNames, n) >= 0) { c.ColorMethod = ColorMethod.ByAci; c.ColorIndex = (short)(Array.IndexOf(s_aciNames, n) + 1); }
            else if (short.TryParse(n.StartsWith("color ") ? n.Substring(6) : n, NumberStyles.None, CultureInfo.InvariantCulture, out aci) && aci >= 1 && aci <= 255)
            { c.ColorMethod = ColorMethod.ByAci; c.ColorIndex = aci; }
            else c.ColorMethod = ColorMethod.ByColor;
            return c;
        }
    }
}
