/*
 * Code-behind for a content view whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class SimpleEmailEntry : ContentView
    {
        /// <summary>
        /// InitializeComponent builds the child elements declared in the paired XAML.
        /// </summary>
        public SimpleEmailEntry() => InitializeComponent();
    }
}
