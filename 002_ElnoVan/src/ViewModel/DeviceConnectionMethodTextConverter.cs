using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// Connection method number (DeviceConnectionMethod: 0 network, 1 USB) to its text and back, as
    /// an auto-sorting CONNECTION condition stores it. An unknown number gives null, an unknown
    /// text gives null.
    /// </summary>
    public class DeviceConnectionMethodTextConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            int method;
            if (value == null || int.TryParse(value.ToString(), out method) == false)
            {
                return null;
            }

            string text;
            if (new DeviceConnectionMethod().GetDict.TryGetValue(method, out text))
            {
                return text;
            }
            return null;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            foreach (KeyValuePair<int, string> pair in new DeviceConnectionMethod().GetDict)
            {
                if (pair.Value == value as string)
                {
                    return pair.Key;
                }
            }
            return null;
        }
    }
}
