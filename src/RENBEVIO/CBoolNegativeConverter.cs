/*
 * Negates a bool for WPF bindings in both directions: false becomes true, true becomes false, and
 * null or any non-bool value becomes true.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Xml.Serialization;

namespace RENBEVIO
{
 public class CBoolNegativeConverter : IValueConverter
 {
  public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
  {
   return !(value is bool) || !(bool)value;
  }

  public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
  {
   return !(value is bool) || !(bool)value; 
  }
 }
}
