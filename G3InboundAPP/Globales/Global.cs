/*
 * Static fields shared through internal access across the assembly, holding strings, counters and
 * lists of model rows that any code may read or overwrite. Nothing here resets them, so each value
 * stays until some caller replaces it.
 */
using G3InboundAPP.Models;
using System.Collections.Generic;

namespace G3InboundAPP.Globales
{
    public static class Global
    {
        internal static string Username = "";
        internal static string Location = "";
        internal static string Upc = "";
        internal static string Store = "";
        internal static string TotalCartons = "";
        internal static string BOL = "";
        internal static string CartonsQTY = "";
        /// <summary>
        /// Unlike the strings above, WMS starts as null rather than empty.
        /// </summary>
        internal static string WMS;
        internal static List<LoadModel> list = new List<LoadModel>();

        /// <summary>
        /// These ints start at 0.
        /// </summary>
        internal static int IdOutboundWSH;
        internal static int listGFLIndex;
        internal static int listInsertedGFLIndex;

        /// <summary>
        /// The lists are created once at type load, so callers can add to them without a null
        /// check.
        /// </summary>
        internal static List<GFLModel> listGFL = new List<GFLModel>();
        internal static List<HTMLModel> listHTML = new List<HTMLModel>();
        internal static List<GFLInsertedModel> listInsertedGFL = new List<GFLInsertedModel>();

        internal static string Color = "";
        internal static string Size = "";
        internal static string Style = "";
        internal static string Load = "";
        internal static string Door = "";
        internal static string Trailer = "";
        internal static string rdb = "";
        internal static string Emails = "";

        /// <summary>
        /// IdOutbound, Cartons and Diferencia start null.
        /// </summary>
        internal static string IdOutbound;
        internal static string Cartons;
        internal static int Scannedcount = 0;
        internal static string Diferencia;
    }
}
