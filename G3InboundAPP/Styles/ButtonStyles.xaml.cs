/*
 * Code-behind that fills a resource dictionary from its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Styles {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ButtonStyles : ResourceDictionary {
        public ButtonStyles() {
            // Loads the entries declared in XAML; without this call the dictionary stays empty.
            this.InitializeComponent();
        }
    }
}
