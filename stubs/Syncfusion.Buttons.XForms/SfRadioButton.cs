// Stand-in for the Syncfusion Xamarin check box, radio button and radio group (not served by NuGet
// here). A check box is a label that a tap checks or unchecks; a radio button is checked by a tap
// and its group keeps one button checked and returns it as CheckedItem.
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class SfCheckBox : Label
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SfCheckBox), false,
            propertyChanged: (bindable, oldValue, newValue) => ((SfCheckBox)bindable).OnCheckedChanged((bool)newValue));
        public static readonly BindableProperty CheckedColorProperty = BindableProperty.Create(nameof(CheckedColor), typeof(Color), typeof(SfCheckBox), Color.Default);
        public static readonly BindableProperty UncheckedColorProperty = BindableProperty.Create(nameof(UncheckedColor), typeof(Color), typeof(SfCheckBox), Color.Default);

        public SfCheckBox()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => OnTapped();
            GestureRecognizers.Add(tap);
        }

        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
        public Color CheckedColor { get => (Color)GetValue(CheckedColorProperty); set => SetValue(CheckedColorProperty, value); }
        public Color UncheckedColor { get => (Color)GetValue(UncheckedColorProperty); set => SetValue(UncheckedColorProperty, value); }

        protected virtual void OnTapped() => IsChecked = !IsChecked;

        protected virtual void OnCheckedChanged(bool isChecked) { }
    }

    public class SfRadioButton : SfCheckBox
    {
        protected override void OnTapped() => IsChecked = true;

        protected override void OnCheckedChanged(bool isChecked)
        {
            if (isChecked && Parent is SfRadioGroup group)
            {
                foreach (var other in group.Children.OfType<SfRadioButton>().Where(b => b != this))
                {
                    other.IsChecked = false;
                }
            }
        }
    }

    public class SfRadioGroup : StackLayout
    {
        public SfRadioButton CheckedItem => Children.OfType<SfRadioButton>().FirstOrDefault(b => b.IsChecked);
    }

    public class SfRadioGroupKey
    {
    }
}
