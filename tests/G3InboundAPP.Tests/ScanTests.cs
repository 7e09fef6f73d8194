/*
 * Drives the inbound scanning flow from the menu. ScanLocation, ScanUPC and ScanCostumer each
 * check one field and move on. CartonQTY takes type, packing and count, and Proccess lists the
 * load and sends it. A load kept in the "Load" preference is offered again when scanning starts.
 * Sends are checked through the server's GetInboundByFilters answer and through the recipients
 * seen by a local MailServer, whose host and port go into the SmtpHost and SmtpPort preferences
 * before Start.
 */
using System.Collections.Generic;
using System.Linq;
using G3InboundAPP.Models;
using G3InboundAPP.Views;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xunit;

namespace G3InboundAPP.Tests
{
    public class ScanTests : AppTest
    {
        private const string User = "worker@warehouse.example";

        /// <summary>Scans a location, a UPC and a customer from ScanLocation, ending on CartonQTY.</summary>
        private void ScanItem(string location, string upc, string customer)
        {
            // ScanLocation and ScanCostumer both name their entry txtCartonId, so the same name is
            // typed on two different pages.
            Device.Type("txtCartonId", location);
            Device.Complete("txtCartonId");
            Assert.IsType<ScanUPC>(Device.Page);
            Device.Type("txtUPC", upc);
            Device.Complete("txtUPC");
            Assert.IsType<ScanCostumer>(Device.Page);
            Device.Type("txtCartonId", customer);
            Device.Complete("txtCartonId");
            Assert.IsType<CartonQTY>(Device.Page);
        }

        /// <summary>Fills CartonQTY and taps the button (Process or Continue Scaning).</summary>
        private void Count(string type, string packing, string cartons, string button)
        {
            Device.Tap(type);
            Device.Tap(packing);
            Device.Type("txtCartonId", cartons);
            Device.Tap(button);
        }

        private void StartScanning()
        {
            Start(User);
            Device.Tap("SCAN INVENTORY");
            Assert.IsType<ScanLocation>(Device.Page);
        }

        /// <summary>
        /// Asks the server for the inbound records at one location registered by this test's user,
        /// with the other filters left empty.
        /// </summary>
        private static string Inbound(string location) =>
            Ask($"GetInboundByFilters?Client=&Style=&Color=&Size=&Location={location}&RegUser={User}&FechaDesde=");

        [Fact]
        public void TwoScannedItemsAreSentMailedAndTheNextScanStartsEmpty()
        {
            using (var mail = new MailServer(2526))
            {
                Preferences.Set("SmtpHost", "127.0.0.1");
                Preferences.Set("SmtpPort", mail.Port);
                StartScanning();
                ScanItem("A-101-05", "012345678905", "CUSTA1");
                Assert.Equal("CUSTA1", Text("lbScannedCustomer"));
                Count("STOCK", "CARTONS", "12", "Continue Scaning");
                // Answering yes keeps the first item and returns to ScanLocation for the second.
                Expect("You have an inventory in process. Continue scanning for this inventory?", "yes");
                Assert.IsType<ScanLocation>(Device.Page);

                ScanItem("B-202-05", "012345678912", "CUSTB2");
                Count("E-COM", "BINS", "7", "Process");
                Expect("Are you sure you want to process this load", "yes");
                Assert.IsType<Proccess>(Device.Page);
                Assert.Equal(2, Rows().Length);

                Device.Tap("SEND");
                Expect("Load Saved");
                Assert.IsType<Load>(Device.Page);
                // Each item is stored with its own location and quantity, 12 at A-101-05 and 7 at
                // B-202-05, and one mail goes to the logged-in user.
                Assert.Contains("\"Qty\":12", Inbound("A-101-05"));
                Assert.Contains("\"Qty\":7", Inbound("B-202-05"));
                Assert.Equal(new[] { User }, mail.Recipients(1));

                // After a successful send no saved load is left, so no continue dialog appears and
                // the Proccess grid is empty.
                Device.Tap("SCAN INVENTORY");
                Assert.Null(Device.Dialog);
                Device.Tap("Go To Process");
                Assert.Empty(Rows());
            }
        }

        [Fact]
        public void ScanLocationRefusesACodeWithoutADashAndGoesToProcess()
        {
            StartScanning();
            // A101050 has no dash, so it is refused and the entry is cleared for the next scan.
            Device.Type("txtCartonId", "A101050");
            Device.Complete("txtCartonId");
            Expect("Invalid Format");
            Assert.Equal("", Device.Find<Xamarin.Forms.Entry>("txtCartonId").Text);

            Device.Tap("Go To Process");
            Assert.IsType<Proccess>(Device.Page);
        }

        [Theory]
        [InlineData("111111111111")]
        [InlineData("01234567890A")]
        public void ScanUPCRefusesAnUnknownOrNonNumericUPC(string upc)
        {
            StartScanning();
            Device.Type("txtCartonId", "A-101-05");
            Device.Complete("txtCartonId");
            Device.Type("txtUPC", upc);
            Device.Complete("txtUPC");

            Expect("Numeric Value Only");
            Assert.IsType<ScanUPC>(Device.Page);
            Assert.Equal("", Device.Find<Xamarin.Forms.Entry>("txtUPC").Text);
        }

        [Fact]
        public void ScanCostumerRefusesANameWithOtherThanLettersAndDigits()
        {
            StartScanning();
            Device.Type("txtCartonId", "A-101-05");
            Device.Complete("txtCartonId");
            Device.Type("txtUPC", "012345678905");
            Device.Complete("txtUPC");
            // The dash is the only character in AB-12 that is neither a letter nor a digit.
            Device.Type("txtCartonId", "AB-12");
            Device.Complete("txtCartonId");

            Expect("Alpha Data Only");
            Assert.IsType<ScanCostumer>(Device.Page);
        }

        [Fact]
        public void CartonQTYChecksTypeQuantityAndPackingInOrderAndAsksBeforeAdding()
        {
            StartScanning();
            ScanItem("A-101-05", "012345678905", "CUSTA1");
            // Each fix uncovers the next message, which shows the order of checks: type, then
            // quantity, then packing, and only then the confirmation.
            Device.Tap("Process");
            Expect("Must select an option. Please Rerty!!!");
            Device.Tap("STOCK");
            Device.Tap("Process");
            Expect("Qty. field cannot be empty. Please Rerty!!!");
            Device.Type("txtCartonId", "12");
            Device.Tap("Process");
            Expect("Must select an option between BINS or CARTONS. Please Rerty!!!");
            Device.Tap("CARTONS");
            Device.Tap("Process");
            // Answering no adds nothing, so the Load preference stays empty.
            Expect("Are you sure you want to process this load", "no");
            Assert.IsType<CartonQTY>(Device.Page);
            Assert.Equal("", Preferences.Get("Load", ""));

            // A decimal count fails as a number and gives an ERROR dialog without adding to the
            // session list.
            Device.Type("txtCartonId", "1.5");
            Device.Tap("Continue Scaning");
            Assert.Equal("ERROR", Device.Dialog?.Title);
            Device.Answer("OK");
            Assert.IsType<CartonQTY>(Device.Page);
            Assert.Empty(Session<List<LoadModel>>("list"));

            Device.Tap("Reset");
            Assert.IsType<ScanLocation>(Device.Page);
        }

        [Fact]
        public void ScanPagesThatWereLeftAreLetGo()
        {
            StartScanning();
            // The pages held here are left for Proccess, for a new ScanLocation and for
            // ScanCostumer, and each one must be let go once it is left.
            var scanLocation = Hold();
            Device.Tap("Go To Process");
            var process = Hold();
            Device.Tap("Continue Scaning");
            Device.Type("txtCartonId", "A-101-05");
            Device.Complete("txtCartonId");
            var scanUpc = Hold();
            Device.Type("txtUPC", "012345678905");
            Device.Complete("txtUPC");

            Assert.True(Released(scanLocation));
            Assert.True(Released(process));
            Assert.True(Released(scanUpc));
        }

        [Fact]
        public void ASendKeepsTheItemsThatTheServerRefusesForTheNextSend()
        {
            using (var mail = new MailServer(2527))
            {
                Preferences.Set("SmtpHost", "127.0.0.1");
                Preferences.Set("SmtpPort", mail.Port);
                // The stored load has one complete item and one with an empty UPC, and this test
                // expects the server to refuse the second.
                Preferences.Set("Load", JsonConvert.SerializeObject(new[]
                {
                    new LoadModel { Location = "A-101-07", UPC = "012345678905", Units = 4 },
                    new LoadModel { Location = "A-101-08", UPC = "", Units = 2 },
                }));
                StartScanning();
                Expect("You have an inventory in process. Continue scanning for this inventory?", "no");
                Device.Tap("SEND");
                // Both messages follow a single SEND, the refusal first, and only the 4-unit item
                // reaches the server.
                Expect("Load Not Saved");
                Expect("Load Saved");
                Assert.IsType<Load>(Device.Page);
                Assert.Contains("\"Qty\":4", Inbound("A-101-07"));

                Device.Tap("SCAN INVENTORY");
                Expect("You have an inventory in process. Continue scanning for this inventory?", "no");
                // The refused item stays in the saved load, so it is offered again and is the only
                // row.
                Assert.Equal(new object[] { "A-101-08" }, Rows().Select(r => r.GetType().GetProperty("Location").GetValue(r)));
            }
        }

        [Fact]
        public void ProcessAddsAnItemOnceAndDelRemovesItsRow()
        {
            StartScanning();
            // The same UPC at the same location twice, then a different UPC, must give only two
            // rows.
            foreach (var upc in new[] { "012345678905", "012345678905", "012345678912" })
            {
                ScanItem("A-101-05", upc, "CUSTA1");
                Count("STOCK", "CARTONS", "3", "Process");
                Expect("Are you sure you want to process this load", "yes");
                Device.Tap("Continue Scaning");
                Expect("You have an inventory in process. Continue scanning for this inventory?", "yes");
            }
            Device.Tap("Go To Process");
            Assert.Equal(2, Rows().Length);

            // Tapping the Del button with index 1 removes the 012345678905 row, leaving only
            // 012345678912.
            Device.Tap("Del", 1);
            Assert.Equal(new object[] { "012345678912" }, Rows().Select(r => r.GetType().GetProperty("UPC").GetValue(r)));
        }

        [Fact]
        public void ASavedInventoryIsOfferedAndNoOpensProcessWhereAFailedSendIsReported()
        {
            Preferences.Set("Load", JsonConvert.SerializeObject(new[] { new LoadModel { Location = "A-101-05", UPC = "", Units = 2 } }));
            StartScanning();
            Expect("You have an inventory in process. Continue scanning for this inventory?", "no");
            Assert.IsType<Proccess>(Device.Page);
            Assert.Single(Rows());

            // After a failed send the page stays on Proccess with the indicator hidden and the row
            // kept. This holds for a refused item and, after Outage, for a server that cannot be
            // reached.
            Device.Tap("SEND");
            Expect("Load Not Saved");
            Assert.IsType<Proccess>(Device.Page);
            Assert.Null(Device.Loading);

            Outage();
            Device.Tap("SEND");
            Expect("Load Not Saved");
            Assert.Null(Device.Loading);
            Assert.Single(Rows());
        }
    }
}
