/*
 * A resource dictionary whose entries come from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BoxViewStyles : ResourceDictionary
    {
        public BoxViewStyles()
        {
            // Fills the dictionary from its XAML; without this call it stays empty.
            InitializeComponent();
        }
    }
}
