using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace ElnoVan.View
{
    /// <summary>
    /// Binds a bool the other way round, both ways; written as {view:BoolInverter} in XAML.
    /// </summary>
    public class BoolInverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
