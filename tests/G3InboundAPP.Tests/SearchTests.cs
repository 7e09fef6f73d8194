/*
 * UI tests that drive the app through the simulated device from AppTest. Each test calls Start to
 * reach the menu, taps a menu option to open a search page, fills text fields by name, taps
 * Search, and checks the rows shown, the message or dialog raised, and whether the loading
 * indicator is left. The tests cover inbound, outbound and deleted-location searches, network
 * changes and leaving the menu.
 */
using System;
using System.Linq;
using G3InboundAPP.Models;
using G3InboundAPP.Views;
using Xunit;

namespace G3InboundAPP.Tests
{
    public class SearchTests : AppTest
    {
        /// <summary>
        /// Runs once per menu option, pairing each tapped label with the page type it must open;
        /// Clear must then return to Load.
        /// </summary>
        [Theory]
        [InlineData("INBOUND", typeof(GFL))]
        [InlineData("OUTBOUND", typeof(LT))]
        [InlineData("DELETED LOCATIONS", typeof(DeleteLocations))]
        public void TheMenuOpensEachSearchWhoseClearReturnsToTheMenu(string option, Type page)
        {
            Start();
            Device.Tap(option);
            Assert.IsType(page, Device.Page);
            // No loading indicator may remain once the page has opened.
            Assert.Null(Device.Loading);

            Device.Tap("Clear");
            Assert.IsType<Load>(Device.Page);
        }

        [Fact]
        public void SearchPagesThatWereLeftAreLetGo()
        {
            Start();
            Device.Tap("INBOUND");
            // Hold takes the current search page so that Released can check, after both Clears,
            // that neither page is still kept.
            var inbound = Hold();
            Device.Tap("Clear");
            Device.Tap("DELETED LOCATIONS");
            var deletedLocations = Hold();
            Device.Tap("Clear");

            Assert.True(Released(inbound));
            Assert.True(Released(deletedLocations));
        }

        [Fact]
        public void InboundSearchShowsTheMatchingRecordsAndDateToNarrowsThem()
        {
            Start();
            Device.Tap("INBOUND");
            Device.Type("txtStyle", "ST100");
            // With style ST100 and a from-date, two locations match.
            Device.Type("txtFechaDesde", "11/01/2026");
            Device.Tap("Search");
            Assert.Equal(new[] { "A-101-01", "A-101-02" }, Rows().Cast<InboundModel>().Select(r => r.Locations));

            // Style and from-date stay filled, so adding the to-date narrows the same search to
            // A-101-01.
            Device.Type("txtFechaHasta", "11/22/2026");
            Device.Tap("Search");
            Assert.Equal(new[] { "A-101-01" }, Rows().Cast<InboundModel>().Select(r => r.Locations));
            Assert.Null(Device.Loading);
        }

        [Fact]
        public void InboundSearchWithNoFilterButDateToAsksForOne()
        {
            Start();
            Device.Tap("INBOUND");
            // A to-date alone does not count as a filter, so the prompt appears and no rows are
            // shown.
            Device.Type("txtFechaHasta", "11/22/2026");
            Device.Tap("Search");

            Expect("Please fill at least one field");
            Assert.Empty(Rows());
        }

        [Fact]
        public void OutboundSearchSendsTheFilledFiltersOnly()
        {
            Start();
            Device.Tap("OUTBOUND");
            // Only the client field is filled, and two BOL values come back.
            Device.Type("txtClient", "S100");
            Device.Tap("Search");

            Assert.Equal(new[] { "40010001", "40010002" }, Rows().Cast<OutboundModel>().Select(r => r.BOL));
            Assert.Null(Device.Loading);
        }

        [Fact]
        public void OutboundSearchWithUntouchedFiltersDoesNothing()
        {
            Start();
            Device.Tap("OUTBOUND");
            // Unlike the inbound and deleted-location pages, untouched outbound filters raise no
            // prompt and show no rows.
            Device.Tap("Search");

            Assert.Empty(Rows());
            Assert.Null(Device.Dialog);
        }

        [Fact]
        public void OutboundSearchThatTheServerRefusesHidesTheLoadingIndicator()
        {
            Start();
            Device.Tap("OUTBOUND");
            // Text that is not a date makes the server refuse the search; the indicator must still
            // be hidden and no rows shown.
            Device.Type("txtFechaDesde", "yesterday");
            Device.Tap("Search");

            Assert.Null(Device.Loading);
            Assert.Empty(Rows());
        }

        [Fact]
        public void DeletedLocationSearchShowsTheMatchingRecordsWithOrWithoutColor()
        {
            Start();
            Device.Tap("DELETED LOCATIONS");
            Device.Type("txtClient", "Demo-Client");
            Device.Tap("Search");
            Assert.Equal(new[] { "A-101-03", "A-101-04" }, Rows().Cast<DeletedInboundItem>().Select(r => r.Locations));

            // Adding a color to the same client narrows the two matches to A-101-04.
            Device.Type("txtColor", "BLUE");
            Device.Tap("Search");
            Assert.Equal(new[] { "A-101-04" }, Rows().Cast<DeletedInboundItem>().Select(r => r.Locations));
        }

        [Fact]
        public void DeletedLocationSearchWithNoFilterAsksForOne()
        {
            Start();
            Device.Tap("DELETED LOCATIONS");
            Device.Tap("Search");

            Expect("Please fill at least one field");
        }

        [Fact]
        public void ASearchPageTellsWhenTheNetworkGoesAndReturns()
        {
            Start();
            Device.Tap("INBOUND");
            // Losing the network shows a message, and no dialog is left open after it.
            Device.Network(false);
            Expect("No Internet Conexion");
            Assert.Null(Device.Dialog);

            Device.Network(true);
            Expect("Internet Conexion Available");
        }

        [Fact]
        public void BackOnTheMenuAsksAndNoStays()
        {
            Start();
            Device.Back();
            // Answering no to the exit question must keep the Load page and leave the device open.
            Expect("Are you sure you want to exit this page", "no");

            Assert.IsType<Load>(Device.Page);
            Assert.False(Device.Closed);
        }
    }
}
