/*
 * Converts a bound value to a System.Drawing.Color by parsing its string form with
 * ColorTranslator.FromHtml, so "#FF0000" yields red. A null value throws on ToString.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace PAP_GoFast_Desktop.Interfaces.Rating
{
    public class FunctionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Drawing.Color color = System.Drawing.ColorTranslator.FromHtml(value.ToString());
            
            return color;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return "Não";
        }
    }
}
