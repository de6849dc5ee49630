using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SytaNor.Sms.Tools.Helpers
{
    /// <summary>
    /// Text form of the values kept in the user preferences. The invariant culture is used both
    /// ways, so a value saved under one regional setting reads back the same under another.
    /// </summary>
    public static class ConversionHelper
    {
        private static readonly CultureInfo invariant = CultureInfo.InvariantCulture;

        public static string ToString(int value)
        {
            return value.ToString(invariant);
        }

        public static string ToString(FormWindowState value)
        {
            return value.ToString();
        }

        public static string ToString(SortOrder value)
        {
            return value.ToString();
        }

        /// <summary>
        /// "X,Y,Width,Height"
        /// </summary>
        public static string ToString(Rectangle value)
        {
            return string.Join(",", ToString(value.X), ToString(value.Y), ToString(value.Width), ToString(value.Height));
        }

        /// <summary>
        /// "Width,Height"; "R" keeps every digit, so the value compares equal once read back.
        /// </summary>
        public static string ToString(SizeF value)
        {
            return value.Width.ToString("R", invariant) + "," + value.Height.ToString("R", invariant);
        }

        public static int ToInt32(string value)
        {
            return int.Parse(value, NumberStyles.Integer, invariant);
        }

        public static Rectangle ToRectangle(string value)
        {
            string[] parts = value.Split(',');
            return new Rectangle(ToInt32(parts[0]), ToInt32(parts[1]), ToInt32(parts[2]), ToInt32(parts[3]));
        }

        public static SizeF ToSizeF(string value)
        {
            string[] parts = value.Split(',');
            return new SizeF(float.Parse(parts[0], NumberStyles.Float, invariant), float.Parse(parts[1], NumberStyles.Float, invariant));
        }

        public static FormWindowState ToFormWindowState(string value)
        {
            return (FormWindowState)Enum.Parse(typeof(FormWindowState), value);
        }

        /// <summary>
        /// Nothing saved (null or empty) means no sort order.
        /// </summary>
        public static SortOrder ToSortOrder(string value)
        {
            if (string.IsNullOrEmpty(value))
                return SortOrder.None;

            return (SortOrder)Enum.Parse(typeof(SortOrder), value);
        }
    }
}
