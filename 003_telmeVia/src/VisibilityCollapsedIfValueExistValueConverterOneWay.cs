/*
 * A one-way binding converter that maps null to Visibility.Visible and any other value to
 * Visibility.Collapsed, so an element shows only while its bound value is absent. ConvertBack
 * throws NotSupportedException.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace telmeVia
{
    public class VisibilityCollapsedIfValueExistValueConverterOneWay : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return Visibility.Visible;
            else
                return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
