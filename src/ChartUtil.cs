/*
 * Static helpers that measure text with WPF FormattedText and parse colour codes for the chart.
 * Every measurement is truncated to whole units. ChartParam.ChartAdjust uses MeasureText to size
 * its axis text bands.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Globalization;

class ChartUtil
{
    /// <summary>
    /// Uses the TextBlock's text, font family and size, but not its weight or style. Trailing
    /// spaces count toward the width.
    /// </summary>
    public static int MeasureTextWidth(TextBlock tb)
    {
        FormattedText formattedText = new FormattedText(
            tb.Text,
            CultureInfo.CurrentCulture,
            FlowDirection.LeftToRight,
            new Typeface(tb.FontFamily.Source),
            tb.FontSize,
            new SolidColorBrush());
        return (int)formattedText.WidthIncludingTrailingWhitespace;
    }
    public static int MeasureTextHeight(TextBlock tb)
    {
        FormattedText formattedText = new FormattedText(
            tb.Text,
            CultureInfo.CurrentCulture,
            FlowDirection.LeftToRight,
            new Typeface(tb.FontFamily.Source),
            tb.FontSize,
            new SolidColorBrush());

        return (int)formattedText.Height;
    }
    /// <summary>
    /// Builds a throwaway TextBlock only so the measurement picks up its default font family; both
    /// dimensions are truncated to int.
    /// </summary>
    public static Size MeasureText(string text, int fontSize)
    {
        TextBlock tb = new TextBlock();
        tb.FontSize = fontSize;
        tb.Text = text;
        FormattedText formattedText = new FormattedText(
            tb.Text,
            CultureInfo.CurrentCulture,
            FlowDirection.LeftToRight,
            new Typeface(tb.FontFamily.Source),
            tb.FontSize,
            new SolidColorBrush());

        return new Size((int)formattedText.WidthIncludingTrailingWhitespace, (int)formattedText.Height);
    }
    /// <summary>
    /// Parses '#AARRGGBB' with alpha first, so '#80FF0000' gives alpha 128, red 255, green 0, blue
    /// 0.
    /// </summary>
    public static System.Windows.Media.Color GetArbgColor(string colorCode)
    {
        try
        {
            int index = colorCode.IndexOf("#", System.StringComparison.Ordinal);
            
            // A length other than nine, or a '#' that is not at index 0, is rethrown as
            // ArgumentOutOfRangeException. A pair that is not hex raises FormatException, which
            // none of the handlers below catches.
            if (colorCode.Length != 9 || index != 0)
            {
                throw new System.ArgumentOutOfRangeException();
            }
            var a = System.Convert.ToByte(System.Convert.ToInt32(colorCode.Substring(1, 2), 16));
            var r = System.Convert.ToByte(System.Convert.ToInt32(colorCode.Substring(3, 2), 16));
            var g = System.Convert.ToByte(System.Convert.ToInt32(colorCode.Substring(5, 2), 16));
            var b = System.Convert.ToByte(System.Convert.ToInt32(colorCode.Substring(7, 2), 16));
            return System.Windows.Media.Color.FromArgb(a, r, g, b);
        }
        catch (System.ArgumentOutOfRangeException)
        {
            throw new System.ArgumentOutOfRangeException("GetArbgColor : colorCode OutOfRange");
        }
        catch (System.ArgumentNullException)
        {
            throw new System.ArgumentOutOfRangeException("GetArbgColor : \"#\" not found");
        }
        catch (System.AggregateException)
        {
            throw new System.ArgumentOutOfRangeException("GetArbgColor : \"#\" not found");
        }
    }
}
