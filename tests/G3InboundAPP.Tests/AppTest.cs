extern alias server;

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using G3InboundAPP;
using G3InboundAPP.Globales;
using HandheldDevice;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Api = server::WarehouseApi.Api;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace G3InboundAPP.Tests
{
    /// <summary>
    /// Each test is a fresh start of the app on the stand-in device, with empty preferences, the
    /// session state of a new process and a warehouse API stand-in with its seed data.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        private const string ServerUrl = "http://127.0.0.1:44290";
        private static readonly string PreferencesFile = Path.Combine(Path.GetTempPath(), $"g3-tests-{Environment.ProcessId}.json");
        private readonly WebApplication server;
        private WebApplication outage;

        /// <summary>The session state as a new process starts with it (new lists each time).</summary>
        private static readonly Dictionary<FieldInfo, object> SessionState =
            typeof(Global).GetFields(BindingFlags.Static | BindingFlags.NonPublic).ToDictionary(f => f, f => f.GetValue(null));

        protected AppTest()
        {
            server = Api.Build(new[] { "--urls", ServerUrl });
            server.StartAsync().GetAwaiter().GetResult();
            Environment.SetEnvironmentVariable("http_proxy", ServerUrl);
            Environment.SetEnvironmentVariable("PREFERENCES_FILE", PreferencesFile);
            File.Delete(PreferencesFile);
            foreach (var field in SessionState)
            {
                field.Key.SetValue(null, field.Value is IList ? Activator.CreateInstance(field.Key.FieldType) : field.Value);
            }
        }

        protected Handheld Device { get; private set; }

        /// <summary>Starts the app, logged in as this user unless null.</summary>
        protected Handheld Start(string user = "worker@warehouse.example")
        {
            if (user != null)
            {
                Preferences.Set("Usuario", user);
            }
            Device = Handheld.Start(() => new App());
            return Device;
        }

        protected string Text(string name) => Device.Find<Label>(name).Text;

        /// <summary>Answers the open dialog after checking its message.</summary>
        protected void Expect(string message, string answer = "OK")
        {
            Xunit.Assert.Equal(message, Device.Dialog?.Message);
            Device.Answer(answer);
        }

        /// <summary>Asks the warehouse API stand-in directly, as a check of what the app stored.</summary>
        protected static string Ask(string query)
        {
            using (var client = new HttpClient())
            {
                return client.GetStringAsync(ServerUrl + "/api/" + query).GetAwaiter().GetResult();
            }
        }

        /// <summary>A value of the app's session state (Globales.Global).</summary>
        protected static T Session<T>(string name) => (T)SessionState.Keys.Single(f => f.Name == name).GetValue(null);

        /// <summary>The warehouse API goes down: from now on its address answers 503 to every request.</summary>
        protected void Outage()
        {
            // Off the device's main thread, whose loop runs only while the device acts.
            Task.Run(async () =>
            {
                await server.StopAsync();
                var builder = WebApplication.CreateBuilder(new[] { "--urls", ServerUrl });
                builder.Logging.SetMinimumLevel(LogLevel.Warning);
                outage = builder.Build();
                outage.Run(context => { context.Response.StatusCode = StatusCodes.Status503ServiceUnavailable; return Task.CompletedTask; });
                await outage.StartAsync();
            }).GetAwaiter().GetResult();
        }

        /// <summary>The page in front, held weakly, so that a test can check that the app lets it go.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected WeakReference Hold() => new WeakReference(Device.Page);

        /// <summary>True once nothing holds the page any more (an event handler would).</summary>
        protected static bool Released(WeakReference page)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            return !page.IsAlive;
        }

        /// <summary>The rows of the page's data grid.</summary>
        protected object[] Rows() => ((IEnumerable)Device.Find<SfDataGrid>("dataGrid").ItemsSource)?.Cast<object>().ToArray() ?? new object[0];

        public virtual void Dispose()
        {
            Device?.Dispose();
            server.StopAsync().GetAwaiter().GetResult();
            server.DisposeAsync().AsTask().GetAwaiter().GetResult();
            outage?.StopAsync().GetAwaiter().GetResult();
            outage?.DisposeAsync().AsTask().GetAwaiter().GetResult();
        }
    }
}
