/*
 * Plain data record for one load line: load, BOL, door, trailer and seal numbers, location, UPC,
 * style, color, size, store, units, comments, client and registration details.
 */
namespace G3InboundAPP.Models
{
    public class LoadModel
    {
        public int IdLoad { get; set; }
        public string LoadNumber { get; set; }
        public string BOL { get; set; }
        public string DoorNumber { get; set; }
        public string TralierNumber { get; set; }
        public string SealNumber { get; set; }
        public string Location { get; set; }
        public string UPC { get; set; }
        public string Style { get; set; }
        public string Color { get; set; }
        public string Size { get; set; }
        public string Store { get; set; }
        /// <summary>
        /// Units is nullable, so a row may carry no unit count.
        /// </summary>
        public int? Units { get; set; }
        public string Coments { get; set; }
        public string Client { get; set; }
        public string RegisterUser { get; set; }
        /// <summary>
        /// Registration date and hour are kept as separate strings.
        /// </summary>
        public string RegisterDate { get; set; }
        public string RegisterHour { get; set; }
    }
}
