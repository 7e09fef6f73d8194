/*
 * Turns an Entry's text and placeholder red whenever the bindable IsValid becomes false. When it
 * becomes true again, the colours captured at attach time come back. IsValid's change callback
 * calls Show. The behaviour copies its entry's binding context and follows its changes, so a
 * binding on IsValid resolves against the same view model as the entry.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace G3InboundAPP.Behaviors
{
    /// <summary>
    /// Colours the entry's placeholder and text red while IsValid is false.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class EntryLineValidationBehaviour : Behavior<Entry>
    {
        /// <summary>
        /// The default of true leaves colours untouched until a binding sets false. The callback
        /// runs only when the value actually changes.
        /// </summary>
        public static readonly BindableProperty IsValidProperty = BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(EntryLineValidationBehaviour), true,
            propertyChanged: (bindable, oldValue, newValue) => ((EntryLineValidationBehaviour)bindable).Show());

        private Entry entry;
        private Color textColor;
        private Color placeholderColor;

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            entry = bindable;
            // Captured once, when attached, so a colour set on the entry later is overwritten by
            // these when IsValid returns to true.
            textColor = entry.TextColor;
            placeholderColor = entry.PlaceholderColor;
            // A behaviour does not inherit the binding context, so it follows its entry's.
            BindingContext = entry.BindingContext;
            entry.BindingContextChanged += Entry_BindingContextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            // Unhooked before entry is cleared. Show checks for null, so an IsValid change after
            // detaching does nothing.
            entry.BindingContextChanged -= Entry_BindingContextChanged;
            entry = null;
            base.OnDetachingFrom(bindable);
        }

        private void Entry_BindingContextChanged(object sender, System.EventArgs e)
        {
            BindingContext = entry.BindingContext;
        }

        private void Show()
        {
            if (entry != null)
            {
                entry.TextColor = IsValid ? textColor : Color.Red;
                entry.PlaceholderColor = IsValid ? placeholderColor : Color.Red;
            }
        }
    }
}
