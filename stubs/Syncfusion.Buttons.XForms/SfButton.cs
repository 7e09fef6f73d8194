// Stand-in for the Syncfusion Xamarin button (not served by NuGet here): a ContentView that shows
// its content and raises Clicked when it is tapped. Only the members that the app's XAML names.
using System;
using Syncfusion.XForms.Graphics;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class SfButton : ContentView
    {
        public static readonly BindableProperty BackgroundGradientProperty = BindableProperty.Create(nameof(BackgroundGradient), typeof(SfLinearGradientBrush), typeof(SfButton), null);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfButton), Color.Default);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfButton), null);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfButton), 14d);
        public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(SfButton), 0d);
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(SfButton), 0d);
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(SfButton), TextAlignment.Center);
        public static readonly BindableProperty VerticalTextAlignmentProperty = BindableProperty.Create(nameof(VerticalTextAlignment), typeof(TextAlignment), typeof(SfButton), TextAlignment.Center);

        /// <summary>
        /// Only a tap does anything here: it raises Clicked. The styling properties below are
        /// stored but never read, whereas Syncfusion's SfButton draws its gradient, border, corners
        /// and text with them.
        /// </summary>
        public SfButton()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => Clicked?.Invoke(this, EventArgs.Empty);
            GestureRecognizers.Add(tap);
        }

        public event EventHandler Clicked;

        public SfLinearGradientBrush BackgroundGradient { get => (SfLinearGradientBrush)GetValue(BackgroundGradientProperty); set => SetValue(BackgroundGradientProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
        public double CornerRadius { get => (double)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        public TextAlignment VerticalTextAlignment { get => (TextAlignment)GetValue(VerticalTextAlignmentProperty); set => SetValue(VerticalTextAlignmentProperty, value); }
    }
}
