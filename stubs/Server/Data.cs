// The warehouse web API stand-in's records, with the fields that the app reads.
using System.Collections.Generic;

namespace WarehouseApi
{
    public class Data
    {
        public List<Upc> Upcs { get; set; }
        public List<Inbound> Inbound { get; set; }
        public List<Outbound> Outbound { get; set; }
        public List<DeletedLocation> DeletedLocations { get; set; }
    }

    public class Upc
    {
        public string UPC { get; set; }
        public string Style { get; set; }
        public string Color { get; set; }
        public string Size { get; set; }
    }

    public class Inbound
    {
        public int IdInbound { get; set; }
        public string Client { get; set; }
        public string Locations { get; set; }
        public string Style { get; set; }
        public string Color { get; set; }
        public string Size { get; set; }
        public int Qty { get; set; }
        public string Coments { get; set; }
        public string RegisterUser { get; set; }
        public string RegisterDate { get; set; }
    }

    public class Outbound
    {
        public int IdOutbound { get; set; }
        public string DIV { get; set; }
        public string Store { get; set; }
        public string BOL { get; set; }
        public int? Cartons { get; set; }
        public string Locations { get; set; }
        public string RegisterUser { get; set; }
        public string RegisterDate { get; set; }
        public int? TotalCartons { get; set; }
    }

    public class DeletedLocation
    {
        public int IdDeletedInboundItems { get; set; }
        public string Locations { get; set; }
        public string Style { get; set; }
        public string Color { get; set; }
        public string Size { get; set; }
        public int? Qty { get; set; }
        public string Coments { get; set; }
        public string Client { get; set; }
        public string RegisterUser { get; set; }
        public string RegisterDate { get; set; }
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
