/*
 * Drives the login page through a simulated device. A bad email keeps the user on SimpleLoginPage
 * with a validation message and nothing saved. A valid one opens Load and stores the email under
 * the "Usuario" preference. A saved user skips login, and logout clears that preference only after
 * a confirming yes.
 */
using G3InboundAPP.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace G3InboundAPP.Tests
{
    public class LoginTests : AppTest
    {
        [Theory]
        [InlineData("", "Email cannot be empty")]
        [InlineData("worker.example", "Invalid email")]
        public void LogInRefusesAnEmptyOrMalformedEmail(string email, string error)
        {
            // Passing user: null starts without a saved user, so the app must open on the login
            // page.
            Start(user: null);
            Device.Type("EmailEntry", email);
            Device.Tap("Log In");

            Assert.IsType<SimpleLoginPage>(Device.Page);
            Assert.Equal(error, Device.Find<Label>("ValidationLabel").Text);
            Assert.Equal("", Preferences.Get("Usuario", ""));
        }

        [Fact]
        public void LogInWithAValidEmailOpensTheMenuAndSavesTheUser()
        {
            Start(user: null);
            Assert.IsType<SimpleLoginPage>(Device.Page);

            Device.Type("EmailEntry", "worker@warehouse.example");
            Device.Tap("Log In");

            Assert.IsType<Load>(Device.Page);
            Assert.Equal("worker@warehouse.example", Preferences.Get("Usuario", ""));
        }

        [Fact]
        public void ASavedUserStartsOnTheMenu()
        {
            Start("worker@warehouse.example");

            Assert.IsType<Load>(Device.Page);
        }

        [Fact]
        public void LogoutAsksAndOnlyYesLogsOut()
        {
            // Start() with no arguments must leave the app on Load, because the declined logout is
            // asserted to keep that page.
            Start();
            Device.Tap("Logout");
            Expect("Are you sure you want to close this session?", "no");
            Assert.IsType<Load>(Device.Page);

            Device.Tap("Logout");
            Expect("Are you sure you want to close this session?", "yes");
            Assert.IsType<SimpleLoginPage>(Device.Page);
            Assert.Equal("", Preferences.Get("Usuario", ""));
        }
    }
}
