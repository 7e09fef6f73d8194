/*
 * Review page for the pending carton records in Global.list. It shows them in the data grid and,
 * on the process button, sends each one to the InsertLoad endpoint as an escaped GET query.
 * Records the server answers with OK leave Global.list. If at least one did, a BOL notice is
 * emailed to Global.Emails, the remaining records are saved as JSON under the "Load" preference,
 * and the app returns to the Load page. While visible, the page alerts on every connectivity
 * change. The back button asks before ending the whole process.
 */
using System;
using System.Linq;
using System.Net.Http;
using G3InboundAPP.Globales;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP.Views
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class Proccess : ContentPage
   {
      public Proccess()
      {
         InitializeComponent();

         // Fills the grid at construction. OnAppearing fills it again, so the rows reflect
         // Global.list each time the page shows.
         LocationsData();
      }

      void Connectivity_ConnectivityChanged(object sender, Xamarin.Essentials.ConnectivityChangedEventArgs e)
      {
         if (e.NetworkAccess == Xamarin.Essentials.NetworkAccess.None)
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
         // Added on appearing and removed on disappearing, so a hidden page raises no alerts and
         // the static event stops holding the page.
         Xamarin.Essentials.Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
         LocationsData();
         base.OnAppearing();
      }

      protected override void OnDisappearing()
      {
         Xamarin.Essentials.Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
         base.OnDisappearing();
      }

      public void LocationsData()
      {
         // Projects each record into a new anonymous row with Units as text, so the grid shows
         // these six columns. Rows are separate objects, so a change to Global.list shows only
         // after this runs again.
         var Locations = Global.list.Select(q => new
         {
            q.Location,
            q.Style,
            q.Color,
            q.Size,
            q.UPC,
            Units = q.Units.ToString(),
         }).ToList();
         dataGrid.ItemsSource = Locations;
      }

      async void SfButton_Clicked(object sender, EventArgs e)
      {
         try
         {
            Acr.UserDialogs.UserDialogs.Instance.ShowLoading("Processing");
            // Set by any one saved record. For example, with three records where only the second
            // returns OK, this is true: the email goes out and the page leaves, while the other
            // two stay in Global.list.
            var success = false;

            // Each item that the server saves leaves the list; the others stay to be sent again.
            foreach (var item in Global.list.ToList())
            {
               // Every value goes through QueryValue, so spaces, & or # in comments stay inside
               // their parameter. Location is upper-cased first, the fixed Client is Demo-Client,
               // and CartonQTY carries Units.
               var uri = new Uri("http://remote.warehouse.example:44290/api/InsertLoad?Location=" + QueryValue(item.Location.ToUpper()) + "&Client=Demo-Client&Store=" + QueryValue(item.Store) + "&UPC=" + QueryValue(item.UPC) + "&Style=" + QueryValue(item.Style) + "&Color=" + QueryValue(item.Color) + "&Size=" + QueryValue(item.Size) + "&Coments=" + QueryValue(item.Coments) + "&CartonQTY=" + QueryValue(item.Units.ToString()) + "&BOL=" + QueryValue(item.BOL) + "&LoadNumber=" + QueryValue(item.LoadNumber) + "&Door=" + QueryValue(item.DoorNumber) + "&TralierNumber=" + QueryValue(item.TralierNumber) + "&SealNumber=" + QueryValue(item.SealNumber) + "&Usuario=" + QueryValue(Global.Username));
               var client = new HttpClient();
               var response = await client.GetAsync(uri);
               if (response.IsSuccessStatusCode)
               {
                  var result = await response.Content.ReadAsStringAsync();
                  // Strips braces, brackets and quotes, so a JSON reply of ["OK"] becomes OK
                  // before the Contains test.
                  var results = result.Replace("{", "").Replace("}", "").Replace("\"", "").Replace("[", "").Replace("]", "");
                  if (results.Contains("OK"))
                  {
                     success = true;
                     // Removing here does not disturb the loop, which walks the ToList snapshot
                     // taken before it started.
                     Global.list.Remove(item);
                  }
                  else
                  {
                     // The loader is hidden so the alert can be seen. After the alert is dismissed
                     // the loop moves on to the next record, without the loader.
                     Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                     await DisplayAlert("ERROR", "Load Not Saved", "OK");
                  }
               }
               else
               {
                  Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                  await DisplayAlert("ERROR", "Load Not Saved", "OK");
               }
            }

            // When no record was saved nothing more happens: the page stays, and Global.list still
            // holds every record.
            if (success == true)
            {
               // Host and port come from the SmtpHost and SmtpPort preferences, falling back to
               // the defaults given here. The body names Global.Load.
               Correo.EnviarCorreo("info@warehouse.example", Global.Emails, "BOL for Load Notification", "BOL for Load (" + Global.Load + ") and Warehouse (JUST) is ready to print", Xamarin.Essentials.Preferences.Get("SmtpHost", "smtp.smtp2go.com"), Xamarin.Essentials.Preferences.Get("SmtpPort", 25), "info@warehouse.example", "SMTP_PASSWORD", "No");
               await DisplayAlert("SUCCESS", "Load Saved", "OK");
               Acr.UserDialogs.UserDialogs.Instance.HideLoading();
               // Stores the records still unsent, or an empty JSON array when all were saved,
               // under the "Load" preference before leaving the page.
               Xamarin.Essentials.Preferences.Set("Load", Newtonsoft.Json.JsonConvert.SerializeObject(Global.list));
               Application.Current.MainPage = new Views.Load();
            }
         }
         catch (Exception ex)
         {
            // An exception, such as a failed GetAsync, ends the loop at that record. Records saved
            // before it have already left Global.list, but the "Load" preference is not rewritten
            // on this path.
            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
            await DisplayAlert("ERROR", ex.Message, "OK");
         }

      }

      private static string QueryValue(object value)
      {
         // Convert.ToString turns null into an empty value. EscapeDataString then percent-encodes
         // reserved characters, so "A B&C" is sent as "A%20B%26C".
         return Uri.EscapeDataString(Convert.ToString(value) ?? string.Empty);
      }

      private void btnReset_Clicked(object sender, EventArgs e)
      {

      }

      private void btnReturn_Clicked(object sender, EventArgs e)
      {
         // Clears the scan fields held in Global before returning to ScanLocation. Global.list is
         // kept, so the pending records remain.
         Global.Upc = "";
         Global.Store = "";
         Global.TotalCartons = "";
         Global.BOL = "";
         Global.CartonsQTY = "";
         Global.rdb = "";
         Acr.UserDialogs.UserDialogs.Instance.HideLoading();
         Application.Current.MainPage = new Views.ScanLocation();
      }

      private void btnDel_Clicked(object sender, EventArgs e)
      {
         dataGrid.SelectedItem = (sender as Button).BindingContext;
         // Removes from Global.list the record one position before the grid's SelectedIndex:
         // selected index 3 removes list item 2. The grid is then rebuilt from the shortened list.
         Global.list.RemoveAt(dataGrid.SelectedIndex - 1);
         var Locations = Global.list.Select(q => new
         {
            q.Location,
            q.Style,
            q.Color,
            q.Size,
            q.UPC,
            Units = q.Units.ToString(),
         }).ToList();
         dataGrid.ItemsSource = Locations;
      }

      protected override bool OnBackButtonPressed()
      {
         // The question is posted to the main thread because this override must answer at once.
         // Returning true meanwhile stops Forms from navigating back on its own.
         Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
         {
            // We always want to ask the user if they're sure or not.
            if (await Application.Current.MainPage.DisplayAlert("Alert", "Are you sure you want to exit this page", "yes", "no"))
            {
               base.OnBackButtonPressed();
               // Being inside of this if statement means the user wants to force close the app so don't forget to kill the process.
               System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            // Else don't do anything and let the user continue using the app after the alert is closed.
         });
         // Always return true.
         return true;
      }
   }
}
