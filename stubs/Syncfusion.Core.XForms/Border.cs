// Stand-in for the Syncfusion Xamarin border control (not served by NuGet here): a Frame that
// draws its content inside a coloured border.
using Xamarin.Forms;

namespace Syncfusion.XForms.Border
{
    public class SfBorder : Frame
    {
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(SfBorder), 1d);

        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
    }
}
