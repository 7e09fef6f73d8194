using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace G3InboundAPP.Controls
{
	/// <summary>
	/// An entry without its own underline; the border around it draws the frame.
	/// </summary>
	[Preserve(AllMembers = true)]
	public class BorderlessEntry : Entry
	{
	}
}
