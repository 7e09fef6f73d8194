/*
 * Code-behind for a resource dictionary whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SegmentedControlStyles : ResourceDictionary
    {
        public SegmentedControlStyles()
        {
            // Adds the XAML-defined entries to this dictionary.
            InitializeComponent();
        }
    }
}
