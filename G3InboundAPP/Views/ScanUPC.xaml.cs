/*
 * Takes a 12-digit code from txtUPC, looks it up over HTTP, and on success stores the code and
 * three reply fields in shared Global state before replacing the main page with ScanCostumer. The
 * reply is parsed by stripping braces, brackets and quotes and splitting on commas, so its first
 * three values become Style, Color and Size in that order. A connectivity alert handler is
 * attached in OnAppearing and detached in OnDisappearing. The back button asks for confirmation
 * and ends the process on yes.
 */
using G3InboundAPP.Globales;
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanUPC : ContentPage
    {
        /// <summary>
        /// Input of any length other than 12, or null text, is ignored with no message.
        /// </summary>
        async void txtUPC_Completed(object sender, EventArgs e)
        {
            if (txtUPC.Text?.Length == 12)
            {
                string NumericRegex = "^[0-9]*$";
                // The pattern accepts digits only, so with the length check "012345678905" passes
                // while "01234567890A" shows an alert and clears the field.
                if (Regex.Match(txtUPC.Text, NumericRegex, RegexOptions.IgnoreCase).Success)
                {
                    try
                    {
                        Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Processing");
                        string url = "http://remote.inbound.example:44290/api/GetUPCData?UPC=" + txtUPC.Text;
                        HttpClient httpClient = new HttpClient();
                        HttpResponseMessage response = await httpClient.GetAsync(new Uri(url));
                        if (response.IsSuccessStatusCode)
                        {
                            var result = await response.Content.ReadAsStringAsync();
                            // Example: a reply of ["A1","RED","M"] becomes A1,RED,M, so the splits
                            // below give Style A1, Color RED and Size M.
                            string clean = result.Replace("{", "").Replace("}", "").Replace("\"", "").Replace("[", "").Replace("]", "");

                            // FAIL anywhere in the reply selects the failure branch instead of
                            // this one.
                            if (!clean.Contains("FAIL"))
                            {
                                Globales.Global.Upc = txtUPC.Text;
                                Globales.Global.Style = clean.Split(',')[0];
                                Globales.Global.Color = clean.Split(',')[1];
                                Globales.Global.Size = clean.Split(',')[2];
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                Application.Current.MainPage = new ScanCostumer();
                            }

                            if (clean.Contains("FAIL"))
                            {
                                // The entry is cleared and refocused so the next scan starts
                                // empty.
                                txtUPC.Text = "";
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                                txtUPC.Focus();
                                await DisplayAlert("ERROR", "Numeric Value Only", "OK");
                            }
                        }
                        else
                        {
                            // A non-success status only hides the loading indicator.
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Request errors, and a reply with fewer than three comma-separated
                        // fields, end here and show the exception message.
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        await DisplayAlert("ERROR", ex.Message, "OK");
                    }
                }
                else
                {
                    await DisplayAlert("ERROR", "Numeric Value Only", "OK");
                    txtUPC.Text = "";
                    txtUPC.Focus();
                }
            }
        }

        public ScanUPC()
        {
            InitializeComponent();
            // Focus is set so input lands in the entry without a tap, and OnAppearing repeats this
            // each time the page is shown.
            txtUPC.Focus();
        }

        void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            if (e.NetworkAccess == NetworkAccess.None)
            {
                DisplayAlert("ALERT", "No Internet Conexion", "OK");
            }
            else
            {
                DisplayAlert("ALERT", "Internet Conexion Available", "OK");
            }
        }
        protected override void OnAppearing()
        {
            // Connectivity.ConnectivityChanged is a static event, so removing the handler in
            // OnDisappearing stops alerts from a page that is no longer shown.
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
            txtUPC.Focus();
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            // The question is awaited on the main thread while the method returns true at once,
            // which stops the default back navigation. A yes answer kills the current process.
            Device.BeginInvokeOnMainThread(async () =>
            {
                var result = await Application.Current.MainPage.DisplayAlert("Alert", "Are you sure you want to exit this page", "yes", "no");
                if (result)
                {
                    base.OnBackButtonPressed();
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            });

            return true;
        }
    }


}
