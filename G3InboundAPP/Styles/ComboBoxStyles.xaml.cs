/*
 * Declares a Xamarin.Forms resource dictionary whose XAML is compiled at build time and whose
 * members are kept from linker removal.
 */
namespace G3InboundAPP.Styles {
    
    
    [global::Xamarin.Forms.Internals.PreserveAttribute(AllMembers=true)]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ComboBoxStyles : global::Xamarin.Forms.ResourceDictionary {
        
        public ComboBoxStyles() {
            // Loads the resources declared in the paired XAML into this dictionary.
            this.InitializeComponent();
        }
    }
}
