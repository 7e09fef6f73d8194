// The warehouse web API stand-in's records: the app's own models, the UPCs and the scans.
using System.Collections.Generic;
using G3InboundAPP.Models;

namespace WarehouseApi
{
    public class Data
    {
        public List<Upc> Upcs { get; set; }
        public List<InboundModel> Inbound { get; set; }
        public List<OutboundModel> Outbound { get; set; }
        public List<DeletedInboundItem> DeletedLocations { get; set; }
    }

    public class Upc
    {
        public string UPC { get; set; }
        public string Style { get; set; }
        public string Color { get; set; }
        public string Size { get; set; }
    }

    /// <summary>A location scan of an outbound shipment, and the truck-load count recorded after it.</summary>
    public class Scan
    {
        public string Locations { get; set; }
        public int CartonQTY { get; set; }
        public string Usuario { get; set; }
        public int? LoadedCartons { get; set; }
    }
}
