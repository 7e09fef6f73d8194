using System;
using System.IO;
using System.Reflection;
using G3InboundAPP;
using G3InboundAPP.Globales;
using HandheldDevice;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace G3InboundAPP.Tests
{
    /// <summary>
    /// Each test is a fresh start of the app on the stand-in device, with empty preferences and the
    /// session state of a new process.
    /// </summary>
    public abstract class AppTest : IDisposable
    {
        private static readonly string PreferencesFile = Path.Combine(Path.GetTempPath(), $"g3-tests-{Environment.ProcessId}.json");

        protected AppTest()
        {
            Environment.SetEnvironmentVariable("PREFERENCES_FILE", PreferencesFile);
            File.Delete(PreferencesFile);
            foreach (var field in typeof(Global).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            {
                field.SetValue(null, null);
            }
            typeof(Global).TypeInitializer.Invoke(null, null);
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

        public virtual void Dispose()
        {
            Device?.Dispose();
        }
    }
}
