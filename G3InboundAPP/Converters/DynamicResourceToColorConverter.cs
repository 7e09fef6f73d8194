/*
 * Binding converter that looks up a DynamicResource's key in the application's resources and
 * returns the found value cast to Color; ConvertBack always yields null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace G3InboundAPP.Converters
{
    [Preserve(AllMembers = true)]
    public class DynamicResourceToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var dynResource = value as DynamicResource;
            // Any value that is not a DynamicResource, null included, passes through unchanged.
            if (dynResource == null)
                return value;

            Application.Current.Resources.TryGetValue(dynResource.Key, out object returnColor);
            return (Color)returnColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
