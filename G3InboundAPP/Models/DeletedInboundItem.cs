/*
 * Plain data record for one deleted inbound item: its location with aisle, row and bin, style,
 * color, size, quantity, comments, client and registration details.
 */
namespace G3InboundAPP.Models
{
    public class DeletedInboundItem
    {
        public int IdDeletedInboundItems { get; set; }
        public string Locations { get; set; }
        public string Aisle { get; set; }
        public string Row { get; set; }
        public string Bin { get; set; }
        public string Style { get; set; }
        public string Color { get; set; }
        public string Size { get; set; }
        /// <summary>
        /// Qty is nullable, so a row may carry no quantity.
        /// </summary>
        public int? Qty { get; set; }
        public string Coments { get; set; }
        public string Client { get; set; }
        public string RegisterUser { get; set; }
        /// <summary>
        /// Date and hour are kept as separate strings, not as a DateTime.
        /// </summary>
        public string RegisterDate { get; set; }
        public string RegisterHour { get; set; }
    }
}
