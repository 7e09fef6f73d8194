/*
 * Handles the location-scan step of an inventory flow. On construction it restores any saved
 * in-process load from Preferences into Global and offers to continue it. A completed entry longer
 * than six characters that contains a hyphen is stored as Global.Location, and the app then moves
 * to ScanUPC. While the page is visible, connectivity changes raise alerts. Logout, return and
 * back-button handlers replace the main page or end the process.
 */
using G3InboundAPP.Globales;
using G3InboundAPP.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanLocation : ContentPage
    {
        public ScanLocation()
        {
            InitializeComponent();
            txtCartonId.Focus();
            // LoadSaved is async void and not awaited, so the constructor returns before the
            // continue prompt is answered.
            LoadSaved();
        }

        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            if (e.NetworkAccess == NetworkAccess.None)
            {
                DisplayAlert("ALERT", "No Internet Conexion", "OK");
            }
            else
            {
                DisplayAlert("ALERT", "Internet Conexion Available","OK");
            }
        }

        async void LoadSaved()
        {
            string read = Preferences.Get("Load", "");
            // An empty string is the default when nothing is stored, and "[]" is a serialized
            // empty list; in both cases nothing is restored or asked.
            if(read!="" && read != "[]")
            {
                Global.list = JsonConvert.DeserializeObject<List<LoadModel>>(read);
                // The last saved entry supplies the current product fields: with three saved
                // entries, the third one's UPC, Style, Color, Size and Units are loaded.
                var item = Global.list.LastOrDefault();
                if (item != null)
                {
                    Global.Upc = item.UPC;
                    Global.Style = item.Style;
                    Global.Color = item.Color;
                    Global.Size = item.Size;
                    Global.CartonsQTY = Convert.ToString(item.Units);
                }

                // Answering "no" still leaves Global.list restored but switches to Proccess; "yes"
                // stays here.
                if (!await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Alert", "You have an inventory in process. Continue scanning for this inventory?", "yes", "no"))
                {
                    Xamarin.Forms.Application.Current.MainPage = new Proccess();
                }
            }
        }

        protected override void OnAppearing()
        {
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
            txtCartonId.Focus();
            base.OnAppearing();
        }

        /// <summary>
        /// Unsubscribing here pairs with OnAppearing, so reappearing does not add the handler
        /// twice.
        /// </summary>
        protected override void OnDisappearing()
        {
            Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
            base.OnDisappearing();
        }

        private async void txtCartonId_Completed(object sender, EventArgs e)
        {
            // Null text counts as length 0. "A-12" (4 characters) is silently ignored, while
            // "A1-0203" (7) goes on to the hyphen check.
            if ((txtCartonId.Text?.Length ?? 0) > 6)
            {
                if (txtCartonId.Text.Contains("-"))
                {
                    Global.Location = txtCartonId.Text;
                    Xamarin.Forms.Application.Current.MainPage = new ScanUPC();
                }
                else
                {
                    await DisplayAlert("ERROR", "Invalid Format", "OK");
                    txtCartonId.Text = "";
                    txtCartonId.Focus();
                }
            }
        }

        async private void btnCerrarSession_Clicked(object sender, EventArgs e)
        {
            if (await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("LOGOUT", "Are you sure you want to close this session?", "yes", "no"))
            {
                // Only the stored user is cleared; the saved "Load" entry stays in Preferences.
                Preferences.Set("Usuario", "");

                Xamarin.Forms.Application.Current.MainPage = new SimpleLoginPage();
            }
        }

        private void btnReturn_Clicked(object sender, EventArgs e)
        {
            Xamarin.Forms.Application.Current.MainPage =  new Proccess();
        }

        protected override bool OnBackButtonPressed()
        {
            // The dialog runs asynchronously. Returning true cancels the default back navigation
            // at once, and the process is killed only on "yes".
            Device.BeginInvokeOnMainThread(async () => {
                if (await Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Alert", "Are you sure you want to exit this page", "yes", "no"))
                {
                    base.OnBackButtonPressed();
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            });
            return true;
        }
    }
}
