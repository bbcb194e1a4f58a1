/*
 * Compares two bound numbers in a WPF multi-binding and returns the result as a bool, with the
 * converter parameter naming the comparison operator.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace QuataVia.Client.Converters
{
    [ValueConversion(typeof(int), typeof(bool))]
    [ValueConversion(typeof(ushort), typeof(bool))]
    [ValueConversion(typeof(byte), typeof(bool))]
    [ValueConversion(typeof(uint), typeof(bool))]
    [ValueConversion(typeof(double), typeof(bool))]
    public class DecimalToBoolConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Both values become double, so mixed int, byte, ushort, uint and double bindings
            // compare by value; fewer than two values throws IndexOutOfRangeException.
            var val1 = System.Convert.ToDouble(values[0]);
            var val2 = System.Convert.ToDouble(values[1]);

            string parameterString = parameter as string;
            // Stays false when the parameter is null, empty, not a string or not one of the six
            // operators, so the binding gets false rather than an error.
            bool result = false;

            if (!string.IsNullOrEmpty(parameterString))
            {
                // The pattern is anchored, so the parameter must be exactly one operator with no
                // spaces. In XAML, < has to be written as &lt;.
                var match = Regex.Match(parameterString, @"^(?<operator>(==)|(<=)|(>=)|(!=)|(<)|(>))$");
                if (match.Success)
                {
                    var op = match.Groups["operator"].Value;

                    // Example: values 3 and 5 with parameter "<=" reach that case and return true;
                    // with ">" the same values return false.
                    switch (op)
                    {
                        case "==":
                            result = val1 == val2;
                            break;
                        case "!=":
                            result = val1 != val2;
                            break;
                        case ">":
                            result = val1 > val2;
                            break;
                        case ">=":
                            result = val1 >= val2;
                            break;
                        case "<":
                            result = val1 < val2;
                            break;
                        case "<=":
                            result = val1 <= val2;
                            break;
                        // Not reached, because the anchored pattern only matches the six listed
                        // operators.
                        default:
                            break;
                    }
                }
            }
            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The comparison only runs one way; a binding that writes back through this converter
            // throws here.
            throw new NotSupportedException();
        }
    }
}
