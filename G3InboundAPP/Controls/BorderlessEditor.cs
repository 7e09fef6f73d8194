/*
 * Editor that asks for a new layout measurement on every text change, so its size can follow its
 * content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace G3InboundAPP.Controls
{
	[Preserve(AllMembers = true)]
	public class BorderlessEditor : Editor
	{
		public BorderlessEditor()
		{
			this.TextChanged += BorderlessEditor_TextChanged;
		}

		private void BorderlessEditor_TextChanged(object sender, TextChangedEventArgs e)
		{
			this.InvalidateMeasure();
		}
	}
}
