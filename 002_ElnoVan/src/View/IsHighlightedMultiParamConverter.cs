/*
 * Multi-binding converter that returns true only when the first bound value is a string found in
 * the second, a list of strings. Any other input, such as nulls, a wrong value count or wrong
 * types, gives false. Converting back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace ElnoVan.View
{
    public class IsHighlightedMultiParamConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
            {
                return false;
            }

            if (values.Length != 2 || values[0] == null || values[1] == null)
            {
                return false;
            }

            string s = values[0] as string;
            IList<string> f = values[1] as IList<string>;

            // For a List<string>, IndexOf compares with the default string equality, so the match
            // is exact and case-sensitive.
            return (s != null && f != null && f.IndexOf(s) >= 0);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
