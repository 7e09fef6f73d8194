/*
 * Code-behind for a resource dictionary whose entries come from compiled XAML and are loaded by
 * InitializeComponent when it is constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Styles
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CheckBoxStyles : ResourceDictionary
	{
		public CheckBoxStyles()
		{
			InitializeComponent();
		}
	}
}
