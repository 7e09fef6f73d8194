/*
 * Code-behind for a XAML resource dictionary, compiled at build time, with members kept from
 * linker removal.
 */
namespace G3InboundAPP.Styles
{
    [Xamarin.Forms.Internals.PreserveAttribute(AllMembers=true)]
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class LabelStyles : Xamarin.Forms.ResourceDictionary
    {
        public LabelStyles()
        {
            // Loads the resources declared in the matching XAML; without this call the dictionary
            // stays empty.
            InitializeComponent();
        }
    }
}
