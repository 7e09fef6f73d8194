/*
 * Code-behind for a XAML resource dictionary whose build-time compiled resources are loaded by its
 * constructor.
 */
namespace G3InboundAPP.Styles
{
    using Xamarin.Forms;

    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class TextInputLayoutStyles : ResourceDictionary
    {
        public TextInputLayoutStyles()
        {
            // Fills this dictionary with the resources declared in the paired XAML; without it the
            // dictionary stays empty.
            InitializeComponent();
        }
    }
}
