// The warehouse web API stand-in: the endpoints that the app calls, on in-memory records seeded
// from data.json beside it. Writes are kept for later reads until the server stops. The app's
// URLs name other hosts; its HTTP proxy setting (http_proxy) brings their requests here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using G3InboundAPP.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace WarehouseApi
{
    public static class Api
    {
        private static readonly string[] Ok = { "OK" };
        private static readonly string[] Fail = { "FAIL" };

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:44290");
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);
            var app = builder.Build();
            var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
            var scans = new Dictionary<int, Scan>();

            app.MapGet("/api/GetUPCData", (string UPC) =>
                data.Upcs.FirstOrDefault(u => u.UPC == UPC) is Upc upc ? new[] { upc.Style, upc.Color, upc.Size } : Fail);

            app.MapGet("/api/InsertLoad", (HttpRequest request) =>
            {
                string Get(string key) => request.Query[key].ToString();
                if (Get("Location") == "" || Get("UPC") == "" || !int.TryParse(Get("CartonQTY"), out var cartons))
                {
                    return Fail;
                }
                data.Inbound.Add(new InboundModel
                {
                    IdInbound = data.Inbound.Select(i => i.IdInbound).DefaultIfEmpty().Max() + 1,
                    Client = Get("Client"),
                    Locations = Get("Location"),
                    Style = Get("Style"),
                    Color = Get("Color"),
                    Size = Get("Size"),
                    Qty = cartons,
                    Coments = Get("Coments"),
                    RegisterUser = Get("Usuario"),
                    RegisterDate = DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                });
                return Ok;
            });

            app.MapGet("/api/GetInboundByFilters", (string Client, string Style, string Color, string Size, string Location, string RegUser, string FechaDesde, string FechaHasta) =>
                data.Inbound.Where(i => Matches(i.Client, Client) && Matches(i.Style, Style) && Matches(i.Color, Color) && Matches(i.Size, Size)
                    && Matches(i.Locations, Location) && Matches(i.RegisterUser, RegUser) && Within(i.RegisterDate, FechaDesde, FechaHasta)));

            app.MapGet("/api/GetOutboundByFilters", (string Client, string Style, string Location, string RegUser, string FechaDesde) =>
                data.Outbound.Where(o => Matches(o.Store, Client) && Matches(o.BOL, Style) && Matches(o.Locations, Location)
                    && Matches(o.RegisterUser, RegUser) && Within(o.RegisterDate, FechaDesde, null)));

            app.MapGet("/api/GFLInsertBOLbyWMS", (int IdOutbound, string BOL, int CartonQTY, string Locations, string Usuario) =>
            {
                var outbound = data.Outbound.FirstOrDefault(o => o.IdOutbound == IdOutbound);
                if (outbound == null || outbound.BOL != BOL)
                {
                    return Fail;
                }
                scans[IdOutbound] = new Scan { Locations = Locations, CartonQTY = CartonQTY, Usuario = Usuario };
                return Ok;
            });

            app.MapGet("/api/GFLUpdateBOLbyWMS", (int IdOutbound, int ScannedCarton) =>
            {
                var outbound = data.Outbound.FirstOrDefault(o => o.IdOutbound == IdOutbound);
                if (outbound == null)
                {
                    return Fail;
                }
                outbound.TotalCartons = ScannedCarton;
                return Ok;
            });

            app.MapGet("/api/LTUpdateBOLbyWMS", (int IdOutboundWSH, int ScannedCarton) =>
            {
                if (!scans.TryGetValue(IdOutboundWSH, out var scan))
                {
                    return Fail;
                }
                scan.LoadedCartons = ScannedCarton;
                return Ok;
            });

            app.MapGet("/api/GetDeletedLocations", (string Client, string Style, string Color, string Size, string Location) =>
                data.DeletedLocations.Where(d => Matches(d.Client, Client) && Matches(d.Style, Style) && Matches(d.Color, Color)
                    && Matches(d.Size, Size) && Matches(d.Locations, Location)));

            return app;
        }

        /// <summary>An empty filter matches everything; otherwise the value must be equal, ignoring case.</summary>
        private static bool Matches(string value, string filter) =>
            string.IsNullOrEmpty(filter) || string.Equals(value, filter, StringComparison.OrdinalIgnoreCase);

        /// <summary>Dates are MM/dd/yyyy; an empty bound leaves that side open.</summary>
        private static bool Within(string date, string from, string to)
        {
            DateTime Parse(string text) => DateTime.ParseExact(text, "MM/dd/yyyy", CultureInfo.InvariantCulture);
            return (string.IsNullOrEmpty(from) || Parse(date) >= Parse(from)) && (string.IsNullOrEmpty(to) || Parse(date) <= Parse(to));
        }
    }
}
