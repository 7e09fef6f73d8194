/*
 * Searches deleted inbound locations: five text filters are read, checked for at least one value,
 * sent as query parameters to the GetDeletedLocations web service, and the returned JSON list of
 * DeletedInboundItem is bound to dataGrid. A loading dialog is shown before each request and
 * hidden on every exit path. Reset clears the shared Global fields and replaces the app's main
 * page with Load. While the page is visible, every connectivity change raises an alert.
 */
using Acr.UserDialogs;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using System.Net.Http;
using Xamarin.Essentials;
using G3InboundAPP.Models;
using G3InboundAPP.Globales;

namespace G3InboundAPP.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeleteLocations : ContentPage
    {
        public DeleteLocations()
        {
            InitializeComponent();
            // Hides any loading dialog still on screen when the page is built.
            UserDialogs.Instance.HideLoading();

        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The page hears network changes only while it shows.
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
            UserDialogs.Instance.HideLoading();
            // Puts the cursor in the Client field so the user can type at once.
            txtClient.Focus();
        }
        protected override void OnDisappearing()
        {
            // Pairs with the subscription in OnAppearing; without it the handler would keep
            // raising alerts after the page is gone.
            Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
            base.OnDisappearing();
        }
        void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Only NetworkAccess.None counts as offline; any other level, such as Local or
            // ConstrainedInternet, shows the "available" alert. The alert is not awaited.
            if (e.NetworkAccess == NetworkAccess.None)
            {
                DisplayAlert("ALERT", "No Internet Conexion", "OK");

                // No internet is available
            }
            else
            {
                DisplayAlert("ALERT", "Internet Conexion Available", "OK");

                // Connection to internet is available
            }
        }
        void btnReset_Clicked(object sender, EventArgs e)
        {
            // Blanks every Global value used by the inbound flow so the next screen starts empty.
            Global.Location = "";
            Global.Store = "";
            Global.TotalCartons = "";
            Global.BOL = "";
            Global.CartonsQTY = "";
            Global.WMS = "";
            Global.IdOutbound = "";
            UserDialogs.Instance.HideLoading();
            // Replacing MainPage discards the current navigation stack instead of pushing a page
            // onto it.
            Application.Current.MainPage = new Load();
        }
        async void btnSearch_Clicked(object sender, EventArgs e)
        {
            // Null text becomes "", so an untouched field counts as empty, but a field holding
            // only spaces counts as filled.
            var Client = txtClient.Text == null ? "" : txtClient.Text;
            var Style = txtStyle.Text == null ? "" : txtStyle.Text;
            var Color = txtColor.Text == null ? "" : txtColor.Text;
            var Size = txtSize.Text == null ? "" : txtSize.Text;
            string Location = txtLocation.Text == null ? "" : txtLocation.Text;
           

            if (( Client != "" || Style != "" || Color != "" || Size != "" || Location != ""))
            {
                // Color decides the query shape: when it is empty the Color parameter is left out
                // entirely, while the other empty fields are still sent as empty values. For
                // example, Client "A1" with all else blank gives
                // ?Client=A1&Style=&Size=&Location=.
                if (Color != "")
                {
                    try
                    {
                        UserDialogs.Instance.ShowLoading("Processing");

                        // Field values are escaped, so a value holding '&', '#' or '=' cannot change
                        // which parameters the service receives.
                        var uri = new Uri($"http://warehouse-api.example:44290/api/GetDeletedLocations?Client={Uri.EscapeDataString(Client)}&Style={Uri.EscapeDataString(Style)}&Color={Uri.EscapeDataString(Color)}&Size={Uri.EscapeDataString(Size)}&Location={Uri.EscapeDataString(Location)}");
                      
                       
                        // A new HttpClient is created and disposed for each search.
                        using (var client = new HttpClient())
                        {
                            var response = await client.GetAsync(uri);

                            // On a non-success status the loading dialog is hidden, the grid keeps
                            // its previous rows, and no message is shown.
                            if (response.IsSuccessStatusCode)
                            {
                                // A JSON body of "null" yields a null list, which clears the grid.
                                List<DeletedInboundItem> items = JsonConvert.DeserializeObject<List<DeletedInboundItem>>(await response.Content.ReadAsStringAsync());
                                dataGrid.ItemsSource = items;
                                UserDialogs.Instance.HideLoading();
                               
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        UserDialogs.Instance.HideLoading();
                        await DisplayAlert("ERROR", ex.Message, "OK");
                    }
                }
                else
                {
                    try
                    {
                        UserDialogs.Instance.ShowLoading("Processing");

                        var uri = new Uri($"http://warehouse-api.example:44290/api/GetDeletedLocations?Client={Uri.EscapeDataString(Client)}&Style={Uri.EscapeDataString(Style)}&Size={Uri.EscapeDataString(Size)}&Location={Uri.EscapeDataString(Location)}");


                        using (var client = new HttpClient())
                        {
                            var response = await client.GetAsync(uri);

                            if (response.IsSuccessStatusCode)
                            {
                                List<DeletedInboundItem> items = JsonConvert.DeserializeObject<List<DeletedInboundItem>>(await response.Content.ReadAsStringAsync());
                                dataGrid.ItemsSource = items;
                                UserDialogs.Instance.HideLoading();

                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                            }
                            
                        }

                    }
                    catch (Exception ex)
                    {
                        UserDialogs.Instance.HideLoading();
                        await DisplayAlert("ERROR", ex.Message, "OK");
                    }
                }
            }
            else
            {
                
                    // Reached only when all five fields are empty; no request is made.
                    await DisplayAlert("ALERT", "Please fill at least one field", "OK");
                
            }
        }
    }
}
