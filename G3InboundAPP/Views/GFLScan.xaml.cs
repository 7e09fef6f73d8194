/*
 * Shows one shipment held in the shared Global state and has the user confirm its location, BOL
 * and carton count before reporting the scan to a remote API. The constructor and OnAppearing copy
 * Global values into labels. The Completed handlers check format and match, moving focus from
 * location to BOL to carton quantity. On submit the fields are checked again and an insert and an
 * update request are sent. A report row is then added to listHTML, the current listGFL entry may
 * be removed, and the user returns to the GFL page.
 */
using Acr.UserDialogs;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static G3InboundAPP.Globales.Global;
using Syncfusion.XForms.Buttons;
using Newtonsoft.Json;
using G3InboundAPP.Models;

namespace G3InboundAPP.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GFLScan : ContentPage
    {
        public GFLScan()
        {
            InitializeComponent();

            // Labels come from Global values set before this page is built. OnAppearing copies
            // them again so the labels match Global whenever the page is shown.
            lbScannedLocation.Text = Globales.Global.Location;
            lbBOL.Text = Globales.Global.BOL;
            lbStore.Text = Globales.Global.Store;
            lbCartons.Text = Globales.Global.CartonsQTY;
            lbWMS.Text = Globales.Global.WMS;

            // Scanning starts at the location entry, and each Completed handler moves focus
            // forward only when its value matches.
            txtLocations.Focus();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            lbScannedLocation.Text = Globales.Global.Location;
            lbBOL.Text = Globales.Global.BOL;
            lbStore.Text = Globales.Global.Store;
            lbCartons.Text = Globales.Global.CartonsQTY;
            lbWMS.Text = Globales.Global.WMS;

            txtLocations.Focus();
        }

        /// <summary>
        /// Only the shipment fields are cleared. listGFL, listGFLIndex, Username and IdOutbound
        /// keep their values for the GFL page.
        /// </summary>
        private void btnReset_Clicked(object sender, EventArgs e)
        {
            G3InboundAPP.Globales.Global.Location = "";
            G3InboundAPP.Globales.Global.Store = "";
            G3InboundAPP.Globales.Global.TotalCartons = "";
            G3InboundAPP.Globales.Global.BOL = "";
            G3InboundAPP.Globales.Global.CartonsQTY = "";
            G3InboundAPP.Globales.Global.WMS = "";


            UserDialogs.Instance.HideLoading();
            // Setting MainPage swaps the whole root page, so there is no previous page to go back
            // to.
            Application.Current.MainPage = new GFL();
        }

        private async void SfButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // These checks reject empty or untouched fields, and a location or BOL other than
                // the shipment's, whether or not its entry was completed. Format checks happen in
                // the Completed handlers.
                if (string.IsNullOrEmpty(txtLocations.Text))
                {
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("ERROR", "Please enter a Locations.", "OK");
                    return;
                }
                if (txtLocations.Text != Globales.Global.Location)
                {
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("ERROR", "Incorrect Location", "OK");
                    return;
                }
                if (string.IsNullOrEmpty(txtBOL.Text))
                {
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("ERROR", "Please enter a BOL.", "OK");
                    return;
                }
                if (txtBOL.Text != Globales.Global.BOL)
                {
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("ERROR", "Incorrect BOL", "OK");
                    return;
                }
                if (string.IsNullOrEmpty(txtCartonId.Text))
                {
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("ERROR", "Please enter a Cartons Qty.", "OK");
                    return;
                }
                // A quantity that is not a whole number throws here and reaches the catch below,
                // before anything is sent.
                int scannedCartons = Convert.ToInt32(txtCartonId.Text);
                // The loading overlay is shown only after these checks pass. Every path
                // that ends this attempt hides it again.
                UserDialogs.Instance.ShowLoading("Processing");
                // Every value goes through QueryValue so spaces or ampersands cannot split the
                // query string. Carton takes the label text, which holds CartonsQTY, while
                // CartonQTY takes the count the user entered.
                Uri uri = new Uri("http://remote.inbound.example:44290/api/" + "GFLInsertBOLbyWMS?WHS=" + QueryValue(Globales.Global.WMS)
                    + "&Store=" + QueryValue(Globales.Global.Store) + "&BOL=" + QueryValue(Globales.Global.BOL) + "&Carton=" + QueryValue(lbCartons.Text) + "&CartonQTY=" + QueryValue(txtCartonId.Text)
                        + "&Locations=" + QueryValue(Globales.Global.Location) + "&Status=LT&Usuario=" + QueryValue(Globales.Global.Username) + "&IdOutbound=" + QueryValue(Globales.Global.IdOutbound));
                HttpClient client = new HttpClient();
                HttpResponseMessage response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    string content = await response.Content.ReadAsStringAsync().ConfigureAwait(true);
                    // Braces, quotes and brackets are stripped so the reply can be tested with a
                    // plain substring search for OK instead of being parsed as JSON. Any other reply,
                    // FAIL among them, is a failure.
                    string clean = content.Replace("{", "")
                         .Replace("}", "")
                         .Replace("\"", "")
                          .Replace("[", "")
                           .Replace("]", "");
                    // Stripping turns a reply such as [{"Result":"OK"}] into Result:OK, which
                    // passes. The test matches OK anywhere in the stripped text.
                    if (clean.Contains("OK"))
                    {
                        // The alert is awaited before the overlay is hidden, so the overlay stays
                        // up until the user dismisses it.
                        await DisplayAlert("SUCCESS", "Outbound Location Processed", "OK");
                        UserDialogs.Instance.HideLoading();


                        // The follow-up sends the entered count for the same IdOutbound. The
                        // report row and navigation below run whatever this request returns.
                        Uri uri_Update = new Uri("http://remote.inbound.example:44290/api/" + "GFLUpdateBOLbyWMS?IdOutbound=" + QueryValue(Globales.Global.IdOutbound) + "&ScannedCarton=" + QueryValue(txtCartonId.Text));
                        HttpClient client_Update = new HttpClient();
                        HttpResponseMessage response_Update = await client_Update.GetAsync(uri_Update);
                        if (response_Update.IsSuccessStatusCode)
                        {
                            await response_Update.Content.ReadAsStringAsync().ConfigureAwait(true);
                        }

                        // WMS comes from Global, but Store, BOL, Cartons and Locations come from
                        // the listGFL entry at listGFLIndex. If that index is out of range, the
                        // exception goes to the catch after the insert request has already been
                        // sent. Both branches of Diferencia give the absolute gap: 20 expected
                        // with 23 scanned gives 3, and with 17 scanned it also gives 3.
                        Globales.Global.listHTML.Add(new HTMLModel
                        {
                            WMS = Globales.Global.WMS,
                            Store = Globales.Global.listGFL[Globales.Global.listGFLIndex].Store,
                            BOL = Globales.Global.listGFL[Globales.Global.listGFLIndex].BOL,
                            Cartons = Globales.Global.listGFL[Globales.Global.listGFLIndex].Cartons,
                            ScannedCartons = scannedCartons,
                            Diferencia = Globales.Global.listGFL[Globales.Global.listGFLIndex].Cartons >= scannedCartons ? Globales.Global.listGFL[Globales.Global.listGFLIndex].Cartons - scannedCartons : Math.Abs(Globales.Global.listGFL[Globales.Global.listGFLIndex].Cartons - scannedCartons),
                            Locations = Globales.Global.listGFL[Globales.Global.listGFLIndex].Locations,
                            Status = "LT",
                            User = Globales.Global.Username
                        });
                        // The shipment leaves the list only when the entered count meets or
                        // exceeds CartonsQTY. For example, CartonsQTY "20" with 20 or 21 entered
                        // removes it, but 19 keeps it for another pass.
                        if (Convert.ToInt32(Globales.Global.CartonsQTY) <= scannedCartons)
                        {
                            // RemoveAt shifts later entries down by one, so the same index now
                            // points at the next shipment.
                            Globales.Global.listGFL.RemoveAt(Globales.Global.listGFLIndex);
                        }
                        Application.Current.MainPage = new GFL();
                    }
                    else
                    {
                        // Reached when the reply does not contain OK. The page stays open with the
                        // fields as entered, so the user can submit again.
                        UserDialogs.Instance.HideLoading();
                        await DisplayAlert("ERROR", "Outbound Location Not Processed", "OK");
                    }
                }
                else
                {
                    // A non-success status only hides the overlay. No message is shown and the
                    // page stays as it is.
                    UserDialogs.Instance.HideLoading();
                }
            }
            catch (Exception ex)
            {
                // This handles conversion errors, network failures and list lookups alike. The
                // exception message is shown as is.
                UserDialogs.Instance.HideLoading();
                await DisplayAlert("ERROR", ex.Message, "OK");
            }

        }

        /// <summary>
        /// Converts any value to a string and percent-encodes it for a query string. For example,
        /// "A 1&amp;B" becomes "A%201%26B". A null value gives an empty string, so the parameter is
        /// sent with no value.
        /// </summary>
        private static string QueryValue(object value)
        {
            return Uri.EscapeDataString(Convert.ToString(value) ?? "");
        }

        private async void btnContinueScanning_Clicked(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns true right away so the platform does not handle Back itself. The confirmation
        /// runs afterwards on the main thread. Answering yes ends the whole process instead of
        /// returning to an earlier page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var result = await Application.Current.MainPage.DisplayAlert("Alert", "Are you sure you want to exit this page", "yes", "no");
                if (result == true)
                {
                    base.OnBackButtonPressed();
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            });
            return true;
        }

        private async void txtCartonId_Completed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Accepts a location longer than five characters that contains a hyphen and equals
        /// Global.Location exactly. For example, a six-character "A-0102" passes the format checks.
        /// "A-01" is too short and gets Incorrect Location, and "ABCDEF" gets Invalid Format. Each
        /// failure clears the entry and refocuses it. Empty text does nothing.
        /// </summary>
        private async void txtLocations_Completed(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtLocations.Text))
            {
                if (txtLocations.Text.Length > 5)
                {
                    if (txtLocations.Text.Contains("-"))
                    {
                        if (Globales.Global.Location == txtLocations.Text)
                        {
                            txtBOL.Focus();
                        }
                        else
                        {
                            await DisplayAlert("ERROR", "Incorrect Location", "OK");
                            txtLocations.Text = "";
                            txtLocations.Focus();

                        }
                    }
                    else
                    {
                        await DisplayAlert("ERROR", "Invalid Format", "OK");
                        txtLocations.Text = "";
                        txtLocations.Focus();

                    }
                }
                else
                {
                    await DisplayAlert("ERROR", "Incorrect Location", "OK");
                    txtLocations.Text = "";
                    txtLocations.Focus();

                }
            }
        }

        /// <summary>
        /// Accepts a BOL longer than seven characters made only of the digits 0 to 9 and equal to
        /// Global.BOL. For example, "12345678" passes the format checks, while "1234567" is too
        /// short and gets Incorrect BOL. Letters give Invalid Format. Every rejection clears the
        /// entry and refocuses it.
        /// </summary>
        private async void txtBOL_Completed(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtBOL.Text))
            {
                if (txtBOL.Text.Length > 7)
                {
                    // The pattern also matches an empty string, but the length check above has
                    // already ruled that out, so a match here means eight or more digits.
                    var pattern = "^[0-9]*$";
                    var matchResults = System.Text.RegularExpressions.Regex.Match(txtBOL.Text, pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (matchResults.Success)
                    {
                        if (Globales.Global.BOL == txtBOL.Text)
                        {
                            txtCartonId.Focus();
                        }
                        else
                        {
                            await DisplayAlert("ERROR", "Incorrect BOL", "OK");
                            txtBOL.Text = "";
                            txtBOL.Focus();

                        }
                    }
                    else
                    {
                        await DisplayAlert("ERROR", "Invalid Format", "OK");
                        txtBOL.Text = "";
                        txtBOL.Focus();

                    }
                }
                else
                {
                    await DisplayAlert("ERROR", "Incorrect BOL", "OK");
                    txtBOL.Text = "";
                    txtBOL.Focus();

                }
            }
        }
    }
}
