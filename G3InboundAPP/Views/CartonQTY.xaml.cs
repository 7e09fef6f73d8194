/*
 * Collects a quantity and two radio-button choices for the item currently held in Global. It
 * builds a LoadModel line from them, appends it to Global.list and saves the whole list as JSON
 * under the Load preference. The constructor and OnAppearing both copy the scanned location, UPC,
 * load, door, trailer, store and last quantity from Global into the page, and re-check the radio
 * button whose text matches Global.rdb. SfButton_Clicked asks for confirmation and goes to
 * Proccess, adding a line only when no line with the same location, UPC and store exists yet.
 * btnContinueScanning_Clicked always adds a line, clears the per-item globals and returns to
 * ScanLocation, while btnReset_Clicked clears those globals without adding anything.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using Xamarin.Essentials;
using G3InboundAPP.Globales;
using G3InboundAPP.Models;
using Acr.UserDialogs;

namespace G3InboundAPP.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CartonQTY : ContentPage
    {
        

        /// <summary>
        /// Fills the page from Global so that a return to this page shows the previous quantity and
        /// option; OnAppearing repeats the same steps.
        /// </summary>
        public CartonQTY()
        {
            InitializeComponent();

            txtCartonId.Focus();

            lbScannedLocation.Text = Global.Location;
            lbScannedUpcs.Text = Global.Upc;
            lbLoad.Text = Global.Load;
            lbDoor.Text = Global.Door;
            lbTrailer.Text = Global.Trailer;
            lbScannedCustomer.Text = Global.Store;
            txtCartonId.Text = Global.CartonsQTY;

            // Only the texts STOCK, E-COM and PRE-PACK restore a selection; an empty or other
            // value, such as the one left by a reset, leaves the radio buttons unchanged.
            if(Global.rdb == "STOCK")
            {
                rdStock.IsChecked = true;
            }
            else if (Global.rdb == "E-COM")
            {
                rdEcom.IsChecked = true;
            }
            else if (Global.rdb == "PRE-PACK")
            {
                rdPrepack.IsChecked = true;
            }

          
        }

        /// <summary>
        /// Repeats the constructor's refresh each time the page is shown, so values that other
        /// pages changed in Global since construction appear here too.
        /// </summary>
        protected override void OnAppearing()
        {           
            txtCartonId.Focus();

            lbScannedLocation.Text = Global.Location;
            lbScannedUpcs.Text = Global.Upc;
            lbLoad.Text = Global.Load;
            lbDoor.Text = Global.Door;
            lbTrailer.Text = Global.Trailer;
            lbScannedCustomer.Text = Global.Store;
            txtCartonId.Text = Global.CartonsQTY;

            if (Global.rdb == "STOCK")
            {
                rdStock.IsChecked = true;
            }
            else if (Global.rdb == "E-COM")
            {
                rdEcom.IsChecked = true;
            }
            else if (Global.rdb == "PRE-PACK")
            {
                rdPrepack.IsChecked = true;
            }
            base.OnAppearing();
        }

        /// <summary>
        /// Checks in a fixed order: first the option group, then a non-empty quantity, then the
        /// BINS or CARTONS group. The first check that fails shows its alert and ends the handler.
        /// </summary>
        private async void SfButton_Clicked(object sender, EventArgs e)
        {
            string comentario = "";

            if(radioGroup.CheckedItem == null)
            {
                comentario = Global.Store;

                UserDialogs.Instance.HideLoading();
                await DisplayAlert("ERROR", "Must select an option. Please Rerty!!!", "OK");
            }
            else if(txtCartonId.Text == "")
            {
                comentario = Global.Store;

                UserDialogs.Instance.HideLoading();
                await DisplayAlert("ERROR", "Qty. field cannot be empty. Please Rerty!!!", "OK");
            }
            else if (radioGroup2.CheckedItem == null)
            {
                comentario = Global.Store;

                UserDialogs.Instance.HideLoading();
                await DisplayAlert("ERROR", "Must select an option between BINS or CARTONS. Please Rerty!!!", "OK");
            }
            else
            {
                // For example, store S1 with options STOCK and BINS on load 15 gives "S1 STOCK -
                // BINS", three spaces, today's date as MM-dd-yyyy, three spaces and "LOAD: 15".
                comentario = Global.Store + " " + ((Syncfusion.XForms.Buttons.SfRadioButton)radioGroup.CheckedItem).Text + " - " + ((Syncfusion.XForms.Buttons.SfRadioButton)radioGroup2.CheckedItem).Text + "   " + System.DateTime.Now.ToString("MM-dd-yyyy") + "   LOAD: " + Global.Load;

                    if (txtCartonId.Text != "")
                    {
                        try
                        {
                            // Nothing is saved or changed until the user answers yes; a no leaves
                            // the page as it is.
                            var isConfirmSent = await Application.Current.MainPage.DisplayAlert("Alert", "Are you sure you want to process this load", "yes", "no");
                            if (isConfirmSent)
                            {
                                // Quantity and option are kept in Global before the list is
                                // touched, so the constructor and OnAppearing can restore them if
                                // this page is shown again.
                                Global.CartonsQTY = txtCartonId.Text;
                                Global.rdb = ((Syncfusion.XForms.Buttons.SfRadioButton)radioGroup.CheckedItem).Text;

                                // With an empty list the line is added without further checks;
                                // otherwise the match test below decides.
                                if (Global.list.Count == 0)
                                {
                                    // BOL is the date as MMddyyyy with the slashes removed, then a
                                    // hyphen and the load, so load 15 gives eight date digits
                                    // followed by -15. Units comes from Convert.ToInt32, which
                                    // throws on non-numeric text and lands in the catch below
                                    // before anything is added.
                                    Global.list.Add(new Models.LoadModel
                                    {
                                        LoadNumber = Global.Load,
                                        BOL = System.DateTime.Now.ToString("MM/dd/yyyy").Replace("/","") +"-"+ Global.Load,
                                        DoorNumber = Global.Door,
                                        TralierNumber = Global.Trailer,
                                        SealNumber = "",
                                        Location = Global.Location,
                                        UPC = Global.Upc,
                                        Style = Global.Style,
                                        Color = Global.Color,
                                        Size = Global.Size,
                                        Store = Global.Store,
                                        Units = Convert.ToInt32(txtCartonId.Text),
                                        Coments = comentario,
                                        Client = "CyneZo",
                                        RegisterUser = Global.Username,
                                        RegisterDate = System.DateTime.Now.ToString("MM/dd/yyyy"),
                                        RegisterHour = System.DateTime.Now.ToString("HH:mm")
                                    });

                                    // The whole list, not only the new line, is serialized and
                                    // overwrites the Load preference.
                                    Preferences.Set("Load", JsonConvert.SerializeObject(Global.list));

                                    App.Current.MainPage = new Proccess();
                                }
                                else
                                {
                                    // A line already present for the same location, UPC and store
                                    // is left as it is; the new quantity and comment are neither
                                    // added nor merged, and the page just moves on to Proccess.
                                    if (Global.list.Where(q => q.Location == Global.Location && q.UPC == Global.Upc && q.Store == Global.Store).FirstOrDefault() != null)
                                    {
                                        App.Current.MainPage = new Proccess();
                                    }
                                    else
                                    {
                                        Global.list.Add(new Models.LoadModel
                                        {
                                            LoadNumber = Global.Load,
                                            BOL = System.DateTime.Now.ToString("MM/dd/yyyy").Replace("/", "") + "-" + Global.Load,
                                            DoorNumber = Global.Door,
                                            TralierNumber = Global.Trailer,
                                            SealNumber = "",
                                            Location = Global.Location,
                                            UPC = Global.Upc,
                                            Style = Global.Style,
                                            Color = Global.Color,
                                            Size = Global.Size,
                                            Store = Global.Store,
                                            Units = Convert.ToInt32(txtCartonId.Text),
                                            Coments = comentario,
                                            Client = "CyneZo",
                                            RegisterUser = Global.Username,
                                            RegisterDate = System.DateTime.Now.ToString("MM/dd/yyyy"),
                                            RegisterHour = System.DateTime.Now.ToString("HH:mm")
                                        });

                                        Preferences.Set("Load", JsonConvert.SerializeObject(Global.list));

                                        App.Current.MainPage = new Proccess();
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception raised here, such as a failed quantity conversion, is
                            // shown with its own message and keeps the user on this page.
                            UserDialogs.Instance.HideLoading();
                            await DisplayAlert("ERROR", ex.Message, "OK");
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await DisplayAlert("ERROR", "Carton Qty Field Required", "OK");
                    }

            }
        }

        /// <summary>
        /// Drops the current item without saving it. Item-level globals are cleared, but Location,
        /// Load, Door and Trailer are kept, so the next scan stays on the same load.
        /// </summary>
        private void btnReset_Clicked(object sender, EventArgs e)
        {
            Global.Upc = "";
            Global.Store = "";
            Global.TotalCartons = "";
            Global.BOL = "";
            Global.CartonsQTY = "";
            Global.rdb = "";

            // Closes any Acr loading dialog that may still be open before the page is replaced.
            UserDialogs.Instance.HideLoading();

            App.Current.MainPage = new ScanLocation();
        }

        /// <summary>
        /// Uses the same checks and comment text as SfButton_Clicked, but asks for no confirmation
        /// and runs no match test. Every valid press appends a line, even one with the same
        /// location, UPC and store as an earlier line.
        /// </summary>
        private async void btnContinueScanning_Clicked(object sender, EventArgs e)
        {
            string comentario = "";

            if (radioGroup.CheckedItem == null)
            {
                comentario = Global.Store;

                UserDialogs.Instance.HideLoading();
                await DisplayAlert("ERROR", "Must select an option. Please Rerty!!!", "OK");
            }
            else if (txtCartonId.Text == "")
            {
                comentario = Global.Store;

                UserDialogs.Instance.HideLoading();
                await DisplayAlert("ERROR", "Qty. field cannot be empty. Please Rerty!!!", "OK");
            }
            else if (radioGroup2.CheckedItem == null)
            {
                comentario = Global.Store;

                UserDialogs.Instance.HideLoading();
                await DisplayAlert("ERROR", "Must select an option between BINS or CARTONS. Please Rerty!!!", "OK");
            }
            else
            {
                comentario = Global.Store + " " + ((Syncfusion.XForms.Buttons.SfRadioButton)radioGroup.CheckedItem).Text + " - " + ((Syncfusion.XForms.Buttons.SfRadioButton)radioGroup2.CheckedItem).Text + "   " + System.DateTime.Now.ToString("MM-dd-yyyy") + "   LOAD: " + Global.Load;

                // A quantity that is not a whole number is shown as an error, as Process does,
                // and nothing is added.
                int units;
                try
                {
                    units = Convert.ToInt32(txtCartonId.Text);
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await DisplayAlert("ERROR", ex.Message, "OK");
                    return;
                }

                Global.CartonsQTY = txtCartonId.Text;
                Global.rdb = ((Syncfusion.XForms.Buttons.SfRadioButton)radioGroup.CheckedItem).Text;

                // Units takes the value parsed above, so no second conversion can fail at this
                // point.
                Global.list.Add(new Models.LoadModel
                {
                    LoadNumber = Global.Load,
                    BOL = System.DateTime.Now.ToString("MM/dd/yyyy").Replace("/", "") + "-" + Global.Load,
                    DoorNumber = Global.Door,
                    TralierNumber = Global.Trailer,
                    SealNumber = "",
                    Location = Global.Location,
                    UPC = Global.Upc,
                    Style = Global.Style,
                    Color = Global.Color,
                    Size = Global.Size,
                    Store = Global.Store,
                    Units = units,
                    Coments = comentario,
                    Client = "CyneZo",
                    RegisterUser = Global.Username,
                    RegisterDate = System.DateTime.Now.ToString("MM/dd/yyyy"),
                    RegisterHour = System.DateTime.Now.ToString("HH:mm")
                });

                // As in SfButton_Clicked, the full list overwrites the Load preference after each
                // add.
                Preferences.Set("Load", JsonConvert.SerializeObject(Global.list));

                // Clears the same fields as btnReset_Clicked, so ScanLocation starts a new item on
                // the same load, door and trailer.
                Global.Upc = "";
                Global.Store = "";
                Global.TotalCartons = "";
                Global.BOL = "";
                Global.CartonsQTY = "";
                Global.rdb = "";

                UserDialogs.Instance.HideLoading();

                App.Current.MainPage = new ScanLocation();
            }
        }

        /// <summary>
        /// Returning true at once tells Xamarin.Forms the back press is handled, so the page stays
        /// open while the question runs on the main thread.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var answer = await Application.Current.MainPage.DisplayAlert("Alert", "Are you sure you want to exit this page", "yes", "no");
                if (answer)
                {
                    base.OnBackButtonPressed();

                    // A yes ends the whole app process instead of navigating back; lines were
                    // already written to the Load preference at the time each one was added.
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }

            });

            return true;
        }
    }
}
