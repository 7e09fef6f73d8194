/*
 * Acts as a menu page whose buttons replace the application's root page with another screen, ask
 * before logging out, and ask before ending the process when the hardware back button is pressed.
 * Because each button sets MainPage instead of pushing a page, the new screen becomes the root.
 */
using System;
using System.Net.Http;
using Xamarin.Forms;
using Acr.UserDialogs;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Load : ContentPage
    {
        
        public Load()
        {
            InitializeComponent();
        }
        
        private async void btnCerrarSession_Clicked(object sender, EventArgs e)
        {
            var action = await Application.Current.MainPage.DisplayAlert("LOGOUT", "Are you sure you want to close this session?", "yes", "no");
            if (action){
                // On a confirmed logout, the stored "Usuario" preference is overwritten before the
                // login page becomes the root.
                Preferences.Set("Usuario","");
                Application.Current.MainPage = new SimpleLoginPage();
            }
        }
        protected override bool OnBackButtonPressed()
        {
            // The override must return synchronously, so the confirmation is queued on the main
            // thread.
            Device.BeginInvokeOnMainThread(async () =>
            {

                var action = await Application.Current.MainPage.DisplayAlert("Alert", "Are you sure you want to exit this page", "yes", "no");
                if (action)
                {

                    base.OnBackButtonPressed();
                    System.Diagnostics.Process.GetCurrentProcess().Kill();

                }
            });
            // Returning true cancels the default back navigation whatever the user later answers.
            return true;
        }
        
        private void btnGFL_Clicked(object sender, EventArgs e)
        {
            // This handler shows the loading indicator but does not hide it.
            UserDialogs.Instance.ShowLoading("Processing");
            Application.Current.MainPage = new GFL();
        }

        private void btnLT_Clicked(object sender, EventArgs e)
        {
            UserDialogs.Instance.ShowLoading("Processing");
            Application.Current.MainPage = new LT();
        }
        private void btnDELlocations_Clicked(object sender, EventArgs e)
        {
            UserDialogs.Instance.ShowLoading("Processing");
            Application.Current.MainPage = new DeleteLocations();
        }
        private void btnScan_Clicked(object sender, EventArgs e)
        {
            // Unlike the other buttons, this one shows no loading indicator.
            Application.Current.MainPage = new ScanLocation();
        }

    }
}
