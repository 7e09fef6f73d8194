/*
 * Data record pairing a BOL's carton count with a scanned count, a difference value, location and
 * store.
 */
namespace G3InboundAPP.Models
{
    public class GFLInsertedModel
    {
        public int IdOutboundWSH { get; set; }
        public string BOL { get; set; }
        public int Cartons { get; set; }
        public int ScannedCartons { get; set; }
        public int Diferencia { get; set; }
        public string Locations { get; set; }
        public string Store { get; set; }
    }
}
