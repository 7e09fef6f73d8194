/*
 * Confirms the BOL and enters a scanned carton count for an outbound pallet whose details are held
 * in the shared Global state, then reports the count to the inbound web API. The Global fields and
 * the current entry at Global.listInsertedGFLIndex must be set before this page is built, because
 * the labels and the submission both read them. When the response contains "OK", the page adds a
 * summary HTMLModel to Global.listHTML, removes that entry from Global.listInsertedGFL and
 * switches to LT. Reset clears the pallet fields and returns to GFL, and the back button asks
 * before ending the process.
 */
using G3InboundAPP.Globales;
using G3InboundAPP.Models;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;

namespace G3InboundAPP.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LTScan : ContentPage
    {
        public LTScan()
        {
            InitializeComponent();
            txtCartonId.Focus();
            // The labels are filled once, at construction, so later changes to Global do not show
            // on this page.
            lbScannedLocation.Text = Global.Location;
            lbBOL.Text = Global.BOL;
            lbStore.Text = Global.Store;
            lbCartons.Text = Global.CartonsQTY;
            lbWMS.Text = Global.WMS;
            
        }
        private void btnReset_Clicked(object sender, EventArgs e)
        {
            // Only these six strings are cleared; Global.IdOutboundWSH, listInsertedGFL and
            // listInsertedGFLIndex keep their values.
            Global.Location = "";
            Global.Store = "";
            Global.TotalCartons = "";
            Global.BOL = "";
            Global.CartonsQTY = "";
            Global.WMS = "";
            UserDialogs.Instance.HideLoading();
            // Replacing MainPage, rather than pushing a page, leaves no navigation stack to return
            // through.
            App.Current.MainPage = new GFL();
        }
        private async void SfButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The typed BOL must match Global.BOL here too, whether or not the BOL entry was
                // completed; its format is checked only when the entry is completed.
                if (string.IsNullOrEmpty(txtBOL.Text))
                {
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("ERROR", "Please enter a BOL.", "OK");
                }
                else if (txtBOL.Text != Global.BOL)
                {
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("ERROR", "Incorrect BOL", "OK");
                }
                else if (string.IsNullOrEmpty(txtCartonId.Text))
                {
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("ERROR", "Please enter a Cartons Qty.", "OK");
                }
                else
                {
                    // The entry allows any text up to four characters despite its numeric
                    // keyboard, so non-digit input makes Convert.ToInt32 throw a FormatException
                    // before anything is sent, which the catch below shows as an alert.
                    int scannedCartons = Convert.ToInt32(txtCartonId.Text);
                    // The loading indicator appears only after validation and the integer parse
                    // have succeeded.
                    UserDialogs.Instance.ShowLoading("Processing");
                    // The carton text is sent as typed, not as the parsed number, so "007" is sent
                    // as "007" while scannedCartons is 7.
                    var uri = new Uri($"http://inbound-server.example:44290/api/LTUpdateBOLbyWMS?IdOutboundWSH=" + Global.IdOutboundWSH + "&ScannedCarton=" + txtCartonId.Text);
                    var httpClient = new HttpClient();
                    HttpResponseMessage response = await httpClient.GetAsync(uri);
                    if (response.IsSuccessStatusCode == true)
                    {
                        var result = await response.Content.ReadAsStringAsync();
                        // Braces, quotes and brackets are stripped so the body can be matched by
                        // substring; a body without "OK" is a failure.
                        var clean = result.Replace("{", "").Replace("}", "").Replace("\"", "").Replace("[", "").Replace("]", "");
                        // The match is a case-sensitive substring test, so any body that contains
                        // uppercase OK anywhere counts as success.
                        if (clean.Contains("OK"))
                        {
                            await DisplayAlert("SUCCESS", "Outbound Pallet Processed", "OK");
                            // The success alert is awaited first, so the loading indicator stays
                            // up until the user dismisses it.
                            UserDialogs.Instance.HideLoading();
                            HTMLModel item = new HTMLModel();

                                        item.WMS = Global.WMS;
                                        // The same list entry supplies Store, BOL, Cartons and
                                        // Locations, and it must still be present when these lines
                                        // run.
                                        item.Store = Global.listInsertedGFL[Global.listInsertedGFLIndex].Store;
                                        item.BOL = Global.listInsertedGFL[Global.listInsertedGFLIndex].BOL;
                                        item.Cartons = Global.listInsertedGFL[Global.listInsertedGFLIndex].Cartons;
                                        item.ScannedCartons = scannedCartons;
                                        // Expected minus scanned: 10 expected and 8 scanned gives
                                        // 2, while 12 scanned gives -2.
                                        item.Diferencia = (Global.listInsertedGFL[Global.listInsertedGFLIndex].Cartons - scannedCartons);
                                        item.Locations = Global.listInsertedGFL[Global.listInsertedGFLIndex].Locations;
                                        item.Status = "LT";
                                        item.User = Global.Username;
                                        Global.listHTML.Add(item);

                                        // The entry is removed only after its fields have been
                                        // copied into item, so the index now refers to the
                                        // following entry or lies past the end.
                                        Global.listInsertedGFL.RemoveAt(Global.listInsertedGFLIndex);
                                        App.Current.MainPage = new LT();
                                    }
                                    else
                        {
                            UserDialogs.Instance.HideLoading();
                            await DisplayAlert("ERROR", "Outbound Pallet Not Processed", "OK");
                        }
                    }
                    else
                    {
                        // A non-success status hides the loading indicator without showing any
                        // message.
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
       
        private async void btnContinueScanning_Clicked(object sender, System.EventArgs e)
        {
            
        }

        protected override bool OnBackButtonPressed()
        {
            // The override has to return at once, so the confirmation runs later on the main
            // thread while the immediate return of true cancels the default back navigation.
            Device.BeginInvokeOnMainThread(async () =>
            {
                var answer = await App.Current.MainPage.DisplayAlert("Alert", "Are you sure you want to exit this page", "yes", "no");
                if (answer)
                {
                    base.OnBackButtonPressed();

                    // Answering yes ends the whole app process; answering no leaves the page
                    // unchanged.
                    Process.GetCurrentProcess().Kill();
                }

            });

            return true;
        }
        private async void txtCartonId_Completed(object sender, EventArgs e)
        {
            
        }
        private async void txtBOL_Completed(object sender, EventArgs e)
        {
            // Completing an empty entry does nothing.
            if (!string.IsNullOrEmpty(txtBOL.Text))
            {
                // Together with the length check this accepts eight or more digits; IgnoreCase has
                // no effect on digits.
                string strRegex = @"^[0-9]*$";

                // Up to seven characters cannot be a BOL.
                if (txtBOL.Text.Length > 7) {

                    // For example, "1234567" gives Incorrect BOL, "1234567A" gives Invalid Format,
                    // and "12345678" goes on to the comparison with Global.BOL.
                    if (Regex.Match(txtBOL.Text, strRegex, RegexOptions.IgnoreCase).Success)
                    {

                        if (Global.BOL == txtBOL.Text)
                        {
                            // A matching BOL moves input on to the carton count.
                            txtCartonId.Focus();
                        }
                        else
                        {
                            await DisplayAlert("ERROR", "Incorrect BOL", "OK");
                            // Each rejection clears the entry and refocuses it so the BOL can be
                            // scanned again.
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
