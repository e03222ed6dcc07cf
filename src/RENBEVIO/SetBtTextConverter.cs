using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace RENBEVIO
{
    /// <summary>
    /// Joins bound values into one button text, separated by single spaces. For example, "Start"
    /// and 5 become "Start 5". A single value is returned as it is, and an empty array makes
    /// Aggregate throw. ConvertBack splits on colons, so "a:b" gives two parts.
    /// </summary>
    internal class SetBtTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.Aggregate((lhs, rhs) => string.Format("{0} {1}", lhs, rhs));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            object[] parts = value.ToString().Split(':');
            return parts;
        }
    }
}
