/*
 * Plain data record for one outbound entry: division, store, BOL, carton counts, location with
 * aisle, row and bin, notes, received date, a PDF string and registration details.
 */
namespace G3InboundAPP.Models
{
    public class OutboundModel
    {
        public int IdOutbound { get; set; }
        public string DIV { get; set; }
        public string Store { get; set; }
        public string BOL { get; set; }
        /// <summary>
        /// Cartons and TotalCartons are both nullable and hold no value until set.
        /// </summary>
        public int? Cartons { get; set; }
        public string Locations { get; set; }
        public string Aisle { get; set; }
        public string Row { get; set; }
        public string Bin { get; set; }
        public string Notes { get; set; }
        public string DateReceived { get; set; }
        public string PDF { get; set; }
        public string RegisterUser { get; set; }
        public string RegisterDate { get; set; }
        public string RegisterHour { get; set; }
        public int? TotalCartons { get; set; }
    }
}
