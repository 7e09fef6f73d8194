/*
 * Searches outbound shipments by the filter Entries on this page, shows the JSON result in a
 * Syncfusion grid, and on a row tap copies that shipment and the whole grid into the Global
 * session before swapping the main page to a scan page. The search click builds the query string
 * from the filled Entries through GetEntryValue, then shows a loading dialog that each outcome
 * hides again. Reset clears several session values and returns to the Load page.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using G3InboundAPP.Globales;
using G3InboundAPP.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LT : ContentPage
    {
        public LT()
        {
            InitializeComponent();
            // Dismisses any loading dialog still open when this page is constructed.
            UserDialogs.Instance.HideLoading();
        }

        private void btnReset_Clicked(object sender, EventArgs e)
        {
            Global.Location = "";
            Global.Store = "";
            Global.TotalCartons = "";
            Global.BOL = "";
            Global.CartonsQTY = "";
            Global.WMS = "";

            UserDialogs.Instance.HideLoading();
            // Replacing MainPage discards this page and its grid contents.
            Application.Current.MainPage = new Load();
        }

        private async void btnSearch_Clicked(object sender, EventArgs e)
        {
            // Search is only sent when at least one Entry is non-empty; with every field empty or
            // untouched (null) the click does nothing.
            if (string.IsNullOrEmpty(txtClient.Text) && string.IsNullOrEmpty(txtStyle.Text) && string.IsNullOrEmpty(txtLocation.Text) && string.IsNullOrEmpty(txtRegUser.Text) && string.IsNullOrEmpty(txtFechaDesde.Text))
            {
                
            }
            else
            {
                try
                {
                    // Crear la URL de la consulta
                    string url = $"http://remote.warehouse-api.example:44290/api/GetOutboundByFilters?";

                    // Agregar los parámetros de la consulta
                    string[] filters = { "Client", "Style", "Location", "RegUser", "FechaDesde" };
                    // Only non-empty Entries become parameters, so the API receives just the
                    // filters the user filled.
                    Dictionary<string, string> queryParams = new Dictionary<string, string>();
                    foreach (var filter in filters)
                    {
                        // Entry names are built as "txt" plus the filter name, so each filter
                        // string must match a case in GetEntryValue; an unmatched name yields null
                        // and is skipped.
                        string entryValue = GetEntryValue("txt" + filter);
                        if (!string.IsNullOrEmpty(entryValue))
                        {
                            queryParams.Add(filter, entryValue);
                        }
                    }

                    string urlWithParams = url;
                    foreach (var param in queryParams)
                    {
                        // Each pair gets a trailing '&' that is trimmed after the loop; for
                        // example Client "A B" and Location "X" give "?Client=A%20B&Location=X".
                        urlWithParams += $"{param.Key}={Uri.EscapeDataString(param.Value)}&";
                    }

                    // Quitar el último caracter '&'
                    urlWithParams = urlWithParams.TrimEnd('&');

                    // The loading dialog is shown only after the URL is built.
                    UserDialogs.Instance.ShowLoading("Processing");

                    // Realizar la consulta a la URL
                    var uri = new Uri(urlWithParams);
                    var client = new HttpClient();
                    var response = await client.GetAsync(uri);

                    // Admitir respuestas exitosas
                    if (response.IsSuccessStatusCode)
                    {
                        var content = await response.Content.ReadAsStringAsync();
                        var searches = JsonConvert.DeserializeObject<List<OutboundModel>>(content);

                        // The Select returns each item unchanged, so this only copies the same
                        // objects into a new list.
                        var source = searches.AsEnumerable().Select(q =>
                        {
                            return q;
                        }).ToList();

                        // Bind the data to the DataGrid
                        dataGrid.ItemsSource = source;

                        UserDialogs.Instance.HideLoading();
                    }
                    else
                    {
                        // A non-success status leaves the grid showing whatever rows it had
                        // before, with no message.
                        UserDialogs.Instance.HideLoading();
                    }
                }
                catch (Exception ex)
                {
                    // Network failures, invalid URIs and JSON errors all end here: the loading
                    // dialog is hidden first so the alert is not covered.
                    UserDialogs.Instance.HideLoading();
                    // Handle any exceptions that may occur during the query
                    await DisplayAlert("ERROR", ex.Message, "OK");
                }
            }
        }

        /// <summary>
        /// A tapped shipment is scanned at its location (GFLScan) or onto the truck (LTScan). Both
        /// pages read it from the session: the grid's shipments and the tapped one.
        /// </summary>
        private async void dataGrid_GridTapped(object sender, Syncfusion.SfDataGrid.XForms.GridTappedEventArgs e)
        {
            var shipment = (OutboundModel)e.RowData;
            var action = await DisplayActionSheet("BOL " + shipment.BOL, "Cancel", null, "Scan Location", "Scan Load Truck");
            // The sheet returns "Cancel" or null when dismissed, and both leave the page
            // unchanged.
            if (action != "Scan Location" && action != "Scan Load Truck")
            {
                return;
            }

            // Assumes ItemsSource holds OutboundModel items, which the search sets before any row
            // can be tapped.
            var shipments = ((IEnumerable<OutboundModel>)dataGrid.ItemsSource).ToList();
            Global.listGFL = shipments.Select(q => new GFLModel { IdOutbound = q.IdOutbound.ToString(), BOL = q.BOL, Cartons = q.Cartons ?? 0, Locations = q.Locations, Store = q.Store }).ToList();
            // Missing carton counts become 0, and the server's TotalCartons is carried as the
            // scanned count.
            Global.listInsertedGFL = shipments.Select(q => new GFLInsertedModel { IdOutboundWSH = q.IdOutbound, BOL = q.BOL, Cartons = q.Cartons ?? 0, ScannedCartons = q.TotalCartons ?? 0, Locations = q.Locations, Store = q.Store }).ToList();
            Global.listGFLIndex = shipments.IndexOf(shipment);
            // Both lists are built from the same rows in the same order, so one index selects the
            // tapped shipment in each.
            Global.listInsertedGFLIndex = Global.listGFLIndex;
            Global.IdOutbound = shipment.IdOutbound.ToString();
            Global.IdOutboundWSH = shipment.IdOutbound;
            Global.BOL = shipment.BOL;
            Global.Store = shipment.Store;
            // A null Cartons value converts to an empty string here.
            Global.CartonsQTY = Convert.ToString(shipment.Cartons);
            Global.Location = shipment.Locations;

            Application.Current.MainPage = action == "Scan Location" ? (Page)new GFLScan() : new LTScan();
        }

        private static string GetEntryValue(string entryName)
        {
            // Entries are looked up on Application.Current.MainPage, so this returns the right
            // values only while this page is the one shown.
            switch (entryName)
            {
                case "txtClient":
                    return ((Entry)Application.Current.MainPage.FindByName("txtClient")).Text;
                case "txtStyle":
                    return ((Entry)Application.Current.MainPage.FindByName("txtStyle")).Text;
                case "txtLocation":
                    return ((Entry)Application.Current.MainPage.FindByName("txtLocation")).Text;
                case "txtRegUser":
                    return ((Entry)Application.Current.MainPage.FindByName("txtRegUser")).Text;
                case "txtFechaDesde":
                    return ((Entry)Application.Current.MainPage.FindByName("txtFechaDesde")).Text;
                default:
                    return null;
            }
        }
    }
}
