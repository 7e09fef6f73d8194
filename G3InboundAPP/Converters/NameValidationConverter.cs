/*
 * Binding converter that shows only the first string of a string collection; ConvertBack always
 * yields null.
 */
using Syncfusion.XForms.TextInputLayout;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace G3InboundAPP.Converters
{
    [Preserve(AllMembers = true)]
    public class NameValidationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ICollection<string> collection)
            {
                // An empty collection gives null, and so does any value that is not an
                // ICollection<string>, null included; for example ["a","b"] gives "a".
                return collection.Count > 0 ? collection.ElementAt(0) : null;
            }
            else
            {
                return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
