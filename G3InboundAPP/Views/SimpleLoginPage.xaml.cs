/*
 * Validates the typed email. When it passes, the email becomes both the session user and the
 * notice address, is saved under "Usuario" so App skips this page on the next launch, and Load
 * opens. The page is its own binding context, so the XAML can bind to Email and to the Errors and
 * IsValid results stored in it.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using G3InboundAPP.Globales;
using G3InboundAPP.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleLoginPage : ContentPage
    {
        public SimpleLoginPage()
        {
            InitializeComponent();
            BindingContext = this;
        }

        /// <summary>
        /// The worker's email: it names the user on every record and receives the BOL notices.
        /// </summary>
        public ValidatableText Email { get; } = new ValidatableText();

        private void btnLogin_Clicked(object sender, EventArgs e)
        {
            string email = Email.Value?.Trim() ?? "";
            var errors = new List<string>();
            if (email == "")
            {
                errors.Add("Email cannot be empty");
            }
            else if (!Regex.IsMatch(email, @"^[^@\s;]+@[^@\s;]+\.[^@\s;]+$"))
            {
                errors.Add("Invalid email");
            }
            Email.Errors = errors;
            Email.IsValid = errors.Count == 0;

            if (Email.IsValid)
            {
                Global.Username = email;
                Global.Emails = email;
                Preferences.Set("Usuario", email);
                Application.Current.MainPage = new Load();
            }
        }
    }
}
