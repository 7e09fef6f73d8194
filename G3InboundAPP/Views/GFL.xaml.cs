/*
 * Lets a user search inbound records by filter. The search handler checks that at least one filter
 * box has text, sends a GET to the inbound API built from the escaped box values, reads the JSON
 * reply as InboundModel items and binds them to the grid. Whether the end-date box is empty
 * decides which of two query strings is sent. Reset empties the shared Global values and swaps the
 * main page for Load. The connectivity handler is attached in OnAppearing and detached in
 * OnDisappearing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Acr.UserDialogs;
using G3InboundAPP.Globales;
using G3InboundAPP.Models;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;
using Exception = System.Exception;

namespace G3InboundAPP.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GFL : ContentPage
    {
        public GFL()
        {
            InitializeComponent();
            // Clears any loading dialog still on screen when the page is built. HideLoading is
            // also called in OnAppearing and on every path out of a search.
            UserDialogs.Instance.HideLoading();

        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // While the page shows, every network change shows an alert whether it was a loss or
            // a return.
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
            
            UserDialogs.Instance.HideLoading();
            // Puts the cursor in the client box each time the page appears.
            txtClient.Focus();
        }

        protected override void OnDisappearing()
        {
            // This detach matches the attach in OnAppearing. Without it, the static event would
            // keep calling this page after it leaves the screen.
            Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
            base.OnDisappearing();
        }

        /// <summary>
        /// The alerts are not awaited, so the handler returns at once. Any access other than None
        /// is reported as available.
        /// </summary>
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

        private void btnReset_Clicked(object sender, EventArgs e)
        {
            // Sets seven shared Global values to empty strings, so pages that read them afterwards
            // see no leftover data.
            Global.Location = "";
            Global.Store = "";
            Global.TotalCartons = "";
            Global.BOL = "";
            Global.CartonsQTY = "";
            Global.WMS = "";
            Global.IdOutbound = "";
            UserDialogs.Instance.HideLoading();        
            // Replaces the whole main page rather than pushing a new one, so there is no back
            // navigation to this page.
            Application.Current.MainPage = new Load();
        }

        private async void btnSearch_Clicked(object sender, EventArgs e)
        {
            // Runs only if one of these seven boxes has text. The end-date box is not in this
            // list, so filling only FechaHasta still gives the "fill at least one field" alert.
            if (!string.IsNullOrEmpty(txtClient.Text) || !string.IsNullOrEmpty(txtStyle.Text) || !string.IsNullOrEmpty(txtColor.Text) || !string.IsNullOrEmpty(txtSize.Text) || !string.IsNullOrEmpty(txtLocation.Text) || !string.IsNullOrEmpty(txtRegUser.Text) || !string.IsNullOrEmpty(txtFechaDesde.Text))
            {
                try
                {
                    UserDialogs.Instance.ShowLoading("Processing");

                    // With no end date, the FechaHasta parameter is left out of the query
                    // entirely. The else branch appends it.
                    if (txtFechaHasta.Text == "" || txtFechaHasta.Text == null)
                    {
                        // Box values go into the query string escaped. Empty boxes are still sent
                        // as empty parameters, e.g. "Client=&Style=ABC".
                        var uri = new Uri("http://inbound-api.example:44290/api/GetInboundByFilters?" +
                                          "Client=" + QueryValue(txtClient.Text) + "&Style=" + QueryValue(txtStyle.Text) + "&Color=" +
                                          QueryValue(txtColor.Text) + "&" +
                                          "Size=" + QueryValue(txtSize.Text) + "&Location=" + QueryValue(txtLocation.Text) + "&RegUser=" +
                                          QueryValue(txtRegUser.Text) + "&FechaDesde=" + QueryValue(txtFechaDesde.Text));
                        var client = new HttpClient();
                        var response = await client.GetAsync(uri);
                        if (response.IsSuccessStatusCode)
                        {
                            // Reads the body as a JSON array of InboundModel. A malformed body
                            // throws and lands in the catch, which shows the exception message.
                            var result = JsonConvert.DeserializeObject<List<InboundModel>>(await response.Content.ReadAsStringAsync());
                            // Produces a new list with the same items in the same order.
                            var inboundinfo = result.AsEnumerable().Select(q => q).ToList();

                         
                            dataGrid.ItemsSource = inboundinfo;


                    UserDialogs.Instance.HideLoading();
                        }
                        else
                        {
                            // A non-success status only hides the loading dialog. No alert is
                            // shown, and the grid keeps its earlier rows.
                            UserDialogs.Instance.HideLoading();
                        }

                    }

              

                    else
                    {
                        var uri = new Uri("http://inbound-api.example:44290/api/GetInboundByFilters?" +
                                          "Client=" + QueryValue(txtClient.Text) + "&Style=" + QueryValue(txtStyle.Text) + "&Color=" +
                                          QueryValue(txtColor.Text) + "&" +
                                          "Size=" + QueryValue(txtSize.Text) + "&Location=" + QueryValue(txtLocation.Text) + "&RegUser=" +
                                          QueryValue(txtRegUser.Text) + "&FechaDesde=" + QueryValue(txtFechaDesde.Text) + "&FechaHasta=" +
                                          QueryValue(txtFechaHasta.Text));
                        var client = new HttpClient();
                        var response = await client.GetAsync(uri);
                        if (response.IsSuccessStatusCode)
                        {
                            var result = JsonConvert.DeserializeObject<List<InboundModel>>(await response.Content.ReadAsStringAsync());
                            var inboundinfo = result.AsEnumerable().Select(q => q).ToList();


                            dataGrid.ItemsSource = inboundinfo;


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
                    // Exceptions from building the Uri, sending the request or deserializing all
                    // end here. The loading dialog is hidden first so the error alert is not left
                    // behind it.
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("ERROR", ex.Message, "OK");

                }
            }
            else
            {
                await DisplayAlert("ALERT", "Please fill at least one field", "OK");
            }

               }

        private static string QueryValue(string value)
        {
            // Null becomes an empty string, and reserved characters are percent-encoded. For
            // example, "A&B C" becomes "A%26B%20C", so one box value cannot split into extra
            // parameters.
            return Uri.EscapeDataString(value ?? "");
        }
    }
}
