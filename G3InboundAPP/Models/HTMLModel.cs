/*
 * Data record combining store, BOL, expected and scanned cartons, their difference value,
 * location, status, user and a WMS string.
 */
namespace G3InboundAPP.Models
{
    public class HTMLModel
    {
        public string WMS { get; set; }
        public string Store { get; set; }
        public string BOL { get; set; }
        public int Cartons { get; set; }
        public int ScannedCartons { get; set; }
        public int Diferencia { get; set; }
        public string Locations { get; set; }
        public string Status { get; set; }
        public string User { get; set; }
    }
}
