/*
 * Code-behind for a resource dictionary declared in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RadioButtonStyles : ResourceDictionary
    {
        public RadioButtonStyles()
        {
            // Fills this dictionary from its XAML when it is constructed.
            InitializeComponent();
        }
    }
}
