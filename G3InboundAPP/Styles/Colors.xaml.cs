/*
 * Constructing this resource dictionary loads its entries from the XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Styles
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Colors : ResourceDictionary
	{
		public Colors()
		{
			InitializeComponent();
		}
	}
}
