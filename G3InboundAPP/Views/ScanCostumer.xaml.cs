/*
 * Reads a code from the entry field and requires it to start with a letter followed only by
 * letters or digits. A valid code is stored in Global.Store and the main page is replaced with
 * CartonQTY. On a back press, the user is asked to confirm before the process is ended.
 */
using G3InboundAPP.Globales;
using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanCostumer : ContentPage
    {
        public ScanCostumer()
        {
            InitializeComponent();
            // Focus is set here and again in OnAppearing, so input goes straight to the entry.
            txtCartonId.Focus();
        }

        protected override void OnAppearing()
        {
            txtCartonId.Focus();
            base.OnAppearing();
        }

        async void txtCartonId_Completed(object sender, EventArgs e)
        {
            // Null text or text under five characters is ignored without an alert.
            if (txtCartonId.Text?.Length > 4)
            {
                // For example, "A1234" matches, while "1ABCD" and "AB-12" fail.
                string ToBeMatched = @"^[a-zA-Z][a-zA-Z0-9]*$";
                Match match = Regex.Match(txtCartonId.Text, ToBeMatched, RegexOptions.IgnoreCase);

                if (match.Success)
                {
                    Global.Store = txtCartonId.Text;
                    // This replaces the root page instead of pushing onto a stack, so there is no
                    // back navigation to this page.
                    Application.Current.MainPage = new CartonQTY();
                }
                else
                {
                    await DisplayAlert("ERROR", "Alpha Data Only", "OK");
                    txtCartonId.Text = "";
                    txtCartonId.Focus();
                    return;
                }
            }
        }

        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var navigate = await Application.Current.MainPage.DisplayAlert(
                "Alert",
                "Are you sure you want to exit this page",
                "yes",
                "no");

                if (navigate)
                {
                    base.OnBackButtonPressed();
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
                else
                    return;
            });
            // Returning true cancels the default back action at once, while the prompt runs
            // asynchronously and kills the process only on "yes".
            return true;
        }


    }
}
