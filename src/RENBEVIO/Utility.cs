/*
 * Small numeric helpers. GetDigit returns the decimal exponent of a value, truncated toward zero.
 * RoundDown cuts a value down to the step of its rounded magnitude. IsNumber checks whether a
 * string parses as a double.
 */
using System;

namespace RENBEVIO
{
    internal class Utility
    {
        public static int GetDigit(double value)
        {
            // Zero returns 1. Otherwise the cast truncates toward zero: 250 gives 2 and 0.05 gives
            // -1.
            int digit = 1;
            if (value != 0d)
            {
                digit = (int)Math.Log10(value);
            }
            return digit;
        }

        public static double RoundDown(double val)
        {
            // Values from about 0.316 upward round to an exponent of zero or more and are simply
            // floored, so 0.5 gives 0 and 3.7 gives 3. 0.0034 has exponent -2 and gives 0.
            double exponent = Math.Round(Math.Log10(val));
            if (exponent < 0d)
            {
                double scale = Math.Pow(10d, Math.Abs(exponent));
                // Rounds down to the step, e.g. 0.26 with scale 10 gives 0.2.
                double scaled = Math.Floor(val * scale);
                return scaled / scale;
            }
            return Math.Floor(val);
        }

        public static bool IsNumber(string value)
        {
            try
            {
                // Parsing uses the current culture, and null or unparsable text lands in the catch
                // and returns false.
                double.Parse(value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
