/*
 * Data record for a BOL's carton count, location, store and a string outbound id.
 */
namespace G3InboundAPP.Models
{
    public class GFLModel
    {
        public string IdOutbound { get; set; }
        public string BOL { get; set; }
        public int Cartons { get; set; }
        public string Locations { get; set; }
        public string Store { get; set; }
    }
}
