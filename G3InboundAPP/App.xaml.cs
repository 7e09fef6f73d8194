/*
 * Picks the first page from the saved "Usuario" preference. A saved email is copied into both
 * Global.Username and Global.Emails and opens Load. When nothing is saved, the preference reads as
 * "" and the login page opens instead.
 */
using G3InboundAPP.Globales;
using G3InboundAPP.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace G3InboundAPP
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // A user saved at log in stays logged in until Logout clears "Usuario".
            string user = Preferences.Get("Usuario", "");
            if (user != "")
            {
                Global.Username = user;
                Global.Emails = user;
                MainPage = new Load();
            }
            else
            {
                MainPage = new SimpleLoginPage();
            }
        }
    }
}
