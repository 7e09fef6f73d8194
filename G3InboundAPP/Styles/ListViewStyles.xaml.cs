/*
 * Code-behind for a XAML resource dictionary that is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ListViewStyles : ResourceDictionary
    {
        public ListViewStyles()
        {
            // Loads the entries declared in the XAML into this dictionary.
            InitializeComponent();
        }
    }
}
