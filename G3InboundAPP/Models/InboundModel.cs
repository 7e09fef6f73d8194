/*
 * Plain data record for one inbound entry: client, location, style, color, size, quantity,
 * comments and registration details.
 */
namespace G3InboundAPP.Models
{
    public class InboundModel
    {
        public int IdInbound { get; set; }
        public string Client { get; set; }
        public string Locations { get; set; }
        public string Style { get; set; }
        public string Color { get; set; }
        public string Size { get; set; }
        /// <summary>
        /// Unlike the deleted-item record, Qty is a plain int and defaults to 0.
        /// </summary>
        public int Qty { get; set; }
        public string Coments { get; set; }
        public string RegisterUser { get; set; }
        public string RegisterDate { get; set; }
    }
}
