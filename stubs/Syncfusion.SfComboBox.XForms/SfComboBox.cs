// Stand-in for the Syncfusion Xamarin combo box (not served by NuGet here). Only the members that
// the app's styles name; no page shows one.
using Xamarin.Forms;

namespace Syncfusion.XForms.ComboBox
{
    /// <summary>
    /// Stores the text and drop-down settings but shows nothing, with no entry and no drop-down
    /// list, unlike the Syncfusion combo box, which renders both from these values.
    /// </summary>
    public class SfComboBox : ContentView
    {
        public static readonly BindableProperty TextSizeProperty = BindableProperty.Create(nameof(TextSize), typeof(double), typeof(SfComboBox), 14d);
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfComboBox), Color.Default);
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfComboBox), null);
        public static readonly BindableProperty ShowBorderProperty = BindableProperty.Create(nameof(ShowBorder), typeof(bool), typeof(SfComboBox), true);
        public static readonly BindableProperty WatermarkColorProperty = BindableProperty.Create(nameof(WatermarkColor), typeof(Color), typeof(SfComboBox), Color.Default);
        public static readonly BindableProperty DropDownTextColorProperty = BindableProperty.Create(nameof(DropDownTextColor), typeof(Color), typeof(SfComboBox), Color.Default);
        public static readonly BindableProperty DropDownTextSizeProperty = BindableProperty.Create(nameof(DropDownTextSize), typeof(double), typeof(SfComboBox), 14d);
        public static readonly BindableProperty DropDownItemFontFamilyProperty = BindableProperty.Create(nameof(DropDownItemFontFamily), typeof(string), typeof(SfComboBox), null);
        public static readonly BindableProperty DropDownBorderColorProperty = BindableProperty.Create(nameof(DropDownBorderColor), typeof(Color), typeof(SfComboBox), Color.Default);
        public static readonly BindableProperty DropDownBackgroundColorProperty = BindableProperty.Create(nameof(DropDownBackgroundColor), typeof(Color), typeof(SfComboBox), Color.Default);
        public static readonly BindableProperty SelectedDropDownItemColorProperty = BindableProperty.Create(nameof(SelectedDropDownItemColor), typeof(Color), typeof(SfComboBox), Color.Default);

        public double TextSize { get => (double)GetValue(TextSizeProperty); set => SetValue(TextSizeProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public bool ShowBorder { get => (bool)GetValue(ShowBorderProperty); set => SetValue(ShowBorderProperty, value); }
        public Color WatermarkColor { get => (Color)GetValue(WatermarkColorProperty); set => SetValue(WatermarkColorProperty, value); }
        public Color DropDownTextColor { get => (Color)GetValue(DropDownTextColorProperty); set => SetValue(DropDownTextColorProperty, value); }
        public double DropDownTextSize { get => (double)GetValue(DropDownTextSizeProperty); set => SetValue(DropDownTextSizeProperty, value); }
        public string DropDownItemFontFamily { get => (string)GetValue(DropDownItemFontFamilyProperty); set => SetValue(DropDownItemFontFamilyProperty, value); }
        public Color DropDownBorderColor { get => (Color)GetValue(DropDownBorderColorProperty); set => SetValue(DropDownBorderColorProperty, value); }
        public Color DropDownBackgroundColor { get => (Color)GetValue(DropDownBackgroundColorProperty); set => SetValue(DropDownBackgroundColorProperty, value); }
        public Color SelectedDropDownItemColor { get => (Color)GetValue(SelectedDropDownItemColorProperty); set => SetValue(SelectedDropDownItemColorProperty, value); }
    }
}
