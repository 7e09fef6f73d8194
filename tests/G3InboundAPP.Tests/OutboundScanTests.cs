/*
 * Exercises the outbound flow. A store's shipments are searched on LT, and tapping a row leads to
 * a location scan (GFLScan) or a truck-load scan (LTScan), where a location, a BOL and a carton
 * count are entered. Assertions read the session lists and the server's GetOutboundByFilters
 * answer to see what each processed scan recorded. Other tests cover a truck scan without a prior
 * location scan, a server outage that must hide the loading indicator, and the order of field
 * checks on each scan page.
 */
using System.Collections.Generic;
using System.Linq;
using G3InboundAPP.Models;
using G3InboundAPP.Views;
using Xunit;

namespace G3InboundAPP.Tests
{
    public class OutboundScanTests : AppTest
    {
        /// <summary>Finds the store's shipments on the outbound search and taps row n.</summary>
        private void TapShipment(string store, int row, string scan)
        {
            // OUTBOUND is tapped only when the LT search is not already showing, so the helper
            // works from the menu and from the search page.
            if (!(Device.Page is LT))
            {
                Device.Tap("OUTBOUND");
            }
            Device.Type("txtClient", store);
            Device.Tap("Search");
            Device.Row(row);
            // A tapped shipment must offer exactly these three choices, and the answer picks the
            // next page.
            Assert.Equal(new[] { "Scan Location", "Scan Load Truck", "Cancel" }, Device.Dialog.Buttons);
            Device.Answer(scan);
        }

        /// <summary>
        /// A null location skips that field for LTScan. Completing each field runs that field's own
        /// check before the next one is typed.
        /// </summary>
        private void Scan(string location, string bol, string cartons)
        {
            if (location != null)
            {
                Device.Type("txtLocations", location);
                Device.Complete("txtLocations");
            }
            Device.Type("txtBOL", bol);
            Device.Complete("txtBOL");
            Device.Type("txtCartonId", cartons);
            Device.Tap("Process");
        }

        [Fact]
        public void AShipmentScannedInFullAtItsLocationCanBeLoadedOnTheTruck()
        {
            Start();
            TapShipment("S100", 2, "Scan Location");
            Assert.IsType<GFLScan>(Device.Page);
            Assert.Equal("40010002", Text("lbBOL"));
            Assert.Equal("10", Text("lbCartons"));

            Scan("A-101-02", "40010002", "10");
            Expect("Outbound Location Processed");
            Assert.IsType<GFL>(Device.Page);
            // A full scan of 10 cartons at the right location takes 40010002 out of the shipments
            // still to scan. The scan is recorded once with 10 cartons, and the server's
            // TotalCartons agrees.
            Assert.Equal(new[] { "40010001" }, Session<List<GFLModel>>("listGFL").Select(s => s.BOL));
            Assert.Equal(10, Session<List<HTMLModel>>("listHTML").Single().ScannedCartons);
            Assert.Contains("\"TotalCartons\":10", Ask("GetOutboundByFilters?Style=40010002"));

            Device.Tap("Clear");
            TapShipment("S100", 2, "Scan Load Truck");
            Assert.IsType<LTScan>(Device.Page);
            Scan(null, "40010002", "10");
            Expect("Outbound Pallet Processed");
            Assert.IsType<LT>(Device.Page);
            // The truck scan leaves only 40010001 in the inserted list, and listHTML grows to two
            // entries, one for the location scan and one for this scan.
            Assert.Equal(new[] { "40010001" }, Session<List<GFLInsertedModel>>("listInsertedGFL").Select(s => s.BOL));
            Assert.Equal(2, Session<List<HTMLModel>>("listHTML").Count);
        }

        [Fact]
        public void APartialLocationScanKeepsTheShipmentToScan()
        {
            Start();
            TapShipment("S100", 1, "Scan Location");
            Scan("A-101-01", "40010001", "12");
            Expect("Outbound Location Processed");

            // The test treats 12 as a partial count, so 40010001 stays in listGFL beside 40010002
            // while the server records the 12 scanned.
            Assert.Equal(new[] { "40010001", "40010002" }, Session<List<GFLModel>>("listGFL").Select(s => s.BOL));
            Assert.Contains("\"TotalCartons\":12", Ask("GetOutboundByFilters?Style=40010001"));
        }

        [Fact]
        public void ATruckScanWithoutALocationScanIsNotProcessed()
        {
            Start();
            TapShipment("S200", 1, "Scan Load Truck");
            Scan(null, "40020001", "15");

            // S200's shipment had no location scan, so the truck scan is refused, the page stays
            // on LTScan and the loading indicator must be gone.
            Expect("Outbound Pallet Not Processed");
            Assert.IsType<LTScan>(Device.Page);
            Assert.Null(Device.Loading);
        }

        [Fact]
        public void AScanWhileTheServerIsDownHidesTheLoadingIndicator()
        {
            Start();
            TapShipment("S100", 1, "Scan Location");
            // The outage begins after the search, so the shipment list still loads and only the
            // Process request meets the down server.
            Outage();
            Scan("A-101-01", "40010001", "20");

            Assert.IsType<GFLScan>(Device.Page);
            Assert.Null(Device.Loading);
        }

        [Fact]
        public void CancelLeavesTheOutboundSearch()
        {
            Start();
            TapShipment("S100", 1, "Cancel");

            Assert.IsType<LT>(Device.Page);
        }

        [Fact]
        public void GFLScanChecksLocationBOLAndEmptyFields()
        {
            Start();
            TapShipment("S100", 1, "Scan Location");
            // Each fix uncovers the next check: empty location, a location not belonging to the
            // shipment, a malformed location, then empty BOL, another shipment's BOL, a short BOL,
            // then empty cartons.
            Device.Tap("Process");
            Expect("Please enter a Locations.");
            Device.Type("txtLocations", "B-202-01");
            Device.Complete("txtLocations");
            Expect("Incorrect Location");
            Device.Type("txtLocations", "A1010101");
            Device.Complete("txtLocations");
            Expect("Invalid Format");
            Device.Type("txtLocations", "A-101-01");
            Device.Complete("txtLocations");
            Device.Tap("Process");
            Expect("Please enter a BOL.");
            Device.Type("txtBOL", "40010002");
            Device.Complete("txtBOL");
            Expect("Incorrect BOL");
            Device.Type("txtBOL", "4001");
            Device.Complete("txtBOL");
            Expect("Incorrect BOL");
            Device.Type("txtBOL", "40010001");
            Device.Tap("Process");
            Expect("Please enter a Cartons Qty.");
            // A non-numeric carton count gives an ERROR dialog, after which the loading indicator
            // must be hidden.
            Device.Type("txtCartonId", "1x");
            Device.Tap("Process");
            Assert.Equal("ERROR", Device.Dialog?.Title);
            Device.Answer("OK");
            Assert.Null(Device.Loading);
            // Process checks BOL and location again, so values changed after their Completed check
            // are still caught.
            Device.Type("txtCartonId", "20");
            Device.Type("txtBOL", "40010002");
            Device.Tap("Process");
            Expect("Incorrect BOL");
            Device.Type("txtBOL", "40010001");
            Device.Type("txtLocations", "A-101-02");
            Device.Tap("Process");
            Expect("Incorrect Location");
            // None of the refused attempts reached the server: 40010001 still shows 0 cartons.
            Assert.Contains("\"TotalCartons\":0", Ask("GetOutboundByFilters?Style=40010001"));

            Device.Tap("Reset");
            Assert.IsType<GFL>(Device.Page);
        }

        [Fact]
        public void LTScanChecksBOLAndEmptyFields()
        {
            Start();
            TapShipment("S300", 1, "Scan Load Truck");
            Device.Tap("Process");
            Expect("Please enter a BOL.");
            Device.Type("txtBOL", "4003");
            Device.Complete("txtBOL");
            Expect("Incorrect BOL");
            // Another store's BOL is refused like a short one, while a BOL containing a letter
            // gives Invalid Format instead.
            Device.Type("txtBOL", "40010001");
            Device.Complete("txtBOL");
            Expect("Incorrect BOL");
            Device.Type("txtBOL", "4003000A");
            Device.Complete("txtBOL");
            Expect("Invalid Format");
            Device.Type("txtBOL", "40030001");
            Device.Tap("Process");
            Expect("Please enter a Cartons Qty.");
            Device.Type("txtCartonId", "5");
            Device.Type("txtBOL", "40010001");
            Device.Tap("Process");
            Expect("Incorrect BOL");

            // Reset from LTScan lands on GFL, not on the LT search it came from.
            Device.Tap("Reset");
            Assert.IsType<GFL>(Device.Page);
        }
    }
}
