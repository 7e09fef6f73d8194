/*
 * Binding converter for entry borders. A bool with the string parameter "3" becomes the app
 * resource PrimaryColor or Gray-300. Any other value or parameter, including an int 3, gives
 * Color.Default, and ConvertBack always returns null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace G3InboundAPP.Converters
{
    [Preserve(AllMembers = true)]
    public class BooleanToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Parameter 3 colours an entry's border: the primary colour while focused, grey otherwise.
            if (value is bool isFocused && Equals(parameter, "3"))
            {
                return Application.Current.Resources[isFocused ? "PrimaryColor" : "Gray-300"];
            }

            return Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
