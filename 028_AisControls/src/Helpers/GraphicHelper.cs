using System;
using System.Web;
using System.Drawing;
using System.Web.UI; 

using AisControls.Data.Collections;

namespace AisControls.Helpers
{
    /// <summary>
    /// Help for converting data for the AIS chart control library. A Helper defines data an 
    /// routines that are nescesaary in the standard operation of the library
    /// </summary>
    public class GraphicHelper
    {
        /// <summary>
        /// Converts a array of the ByteClass to a regural bitmap
        /// </summary>
        internal static Bitmap BufferToBitmap(byte[] buffer)
        {
            // The stream must hold a complete image in a format GDI+ can read, or the constructor
            // throws.
            Bitmap Image = new Bitmap(new System.IO.MemoryStream(buffer));
            return Image;
        }

        //COLORS SECTION
        internal static SolidBrush[] StringToBrushes(string LineColors)
        {
            Color color;
            if (LineColors != null)
            {
                LineColors = LineColors.Trim();
                if (LineColors.Length != 0)
                {
                    // Entries are separated by semicolons, one brush per entry; "Red;#00FF00"
                    // gives two brushes.
                    string[] cArr = BasicHelper.Split(LineColors, ';');
                    SolidBrush[] brushes = new SolidBrush[cArr.Length ];
                    for (int i = 0; i < brushes.Length; i++)
                    {
                        // An unknown name gives Color.Empty, so a brush is still made for that
                        // entry.
                        color = StringToColor(cArr[i]);
                        brushes[i] = new SolidBrush(color);
                    }
                    return brushes;
                }
            }
            // Null, empty or whitespace-only input gives null, not an empty array.
            return null;
        }

        internal static SolidBrush[] ColorCollectionToBrushes(ColorCollection collection)
        {
            if (collection == null)
                return null;

            SolidBrush[] brushes = new SolidBrush[collection.Count];
            for (int i = 0; i < collection.Count; i++)
            {
                // One brush per entry, in collection order; an empty collection gives an empty
                // array.
                brushes[i] = new SolidBrush(collection[i].Color);            
            }

            return brushes;
        }


        internal static Color StringToColor(string colorName)
        {
            if (colorName == null || colorName == "")
                return Color.Empty;
            colorName = colorName.Trim();

            Color current;

            // A leading "#" marks a hex value; the name lookup is skipped.
            if (colorName.StartsWith("#")) //Hexadezimal Value
            {
                current = HexToColor(colorName);
                return current;
            }

            current = Color.FromName(colorName);
            // FromName returns a colour for any name, so the flags decide validity; an unknown
            // name becomes Color.Empty.
            if (!current.IsNamedColor && !current.IsKnownColor) //Name Invalid
                current = Color.Empty;
            return current;
        }


        internal static Color HexToColor(string Hex)
        {
            int R, G, B;

            Hex = Hex.Replace("#", "");

            int intUbound = Hex.Length;

            // Digits are read from the end: "#1A2B3C" gives R=0x1A, G=0x2B, B=0x3C. Fewer than six
            // digits make Substring throw, and extra leading digits are ignored.
            B = int.Parse(Hex.Substring(intUbound - 2, 2), System.Globalization.NumberStyles.HexNumber);
            G = int.Parse(Hex.Substring(intUbound - 4, 2), System.Globalization.NumberStyles.HexNumber);
            R = int.Parse(Hex.Substring(intUbound - 6, 2), System.Globalization.NumberStyles.HexNumber);

            return Color.FromArgb(R, G, B);
        }

        internal static string ColorToHex(System.Drawing.Color color)
        {
            string Hex_Red, Hex_Green, Hex_Blue;
            string HexValue;

            HexValue = "#"; //Initialize the String
            // An empty colour returns an empty string.
            if (!color.IsEmpty)
            {
                Hex_Red = Microsoft.VisualBasic.Conversion.Hex(System.Convert.ToString(color.R));
                Hex_Green = Microsoft.VisualBasic.Conversion.Hex(System.Convert.ToString(color.G));
                Hex_Blue = Microsoft.VisualBasic.Conversion.Hex(System.Convert.ToString(color.B));

                //Dont forget that Hex numbers has to be 2 digits
                if (Hex_Red.Length == 1)
                    Hex_Red = "0" + Hex_Red;
                if (Hex_Green.Length == 1)
                    Hex_Green = "0" + Hex_Green;
                if (Hex_Blue.Length == 1)
                    Hex_Blue = "0" + Hex_Blue;

                //The digits are written in RGB order,
                //the same order HexToColor reads them in
                HexValue = HexValue + Hex_Red + Hex_Green + Hex_Blue;

                return HexValue;
            }
            else
            {
                return "";
            }
        }
    }
}
