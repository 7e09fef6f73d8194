using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace G3InboundAPP.Models
{
    /// <summary>
    /// A text field with its validation state, as SimpleEmailEntry binds it: Value, IsValid and
    /// the Errors whose first entry it shows.
    /// </summary>
    public class ValidatableText : INotifyPropertyChanged
    {
        private string value;
        private bool isValid = true;
        private ICollection<string> errors = new List<string>();

        public event PropertyChangedEventHandler PropertyChanged;

        public string Value
        {
            get => value;
            set { this.value = value; OnPropertyChanged(); }
        }

        public bool IsValid
        {
            get => isValid;
            set { isValid = value; OnPropertyChanged(); }
        }

        public ICollection<string> Errors
        {
            get => errors;
            set { errors = value; OnPropertyChanged(); }
        }

        private void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
