// The Android device stand-in: it does what the Xamarin.Forms Android platform and a person do
// for the app on a handheld. It shows each page that becomes MainPage (platform-enabled, as a
// renderer marks it), keeps the alerts and action sheets that pages raise until the person answers,
// types into entries, completes them, taps buttons, radio buttons and grid rows, presses back,
// turns the network off and on and shows the loading indicator. The app's HTTP goes through the
// proxy named by http_proxy (the warehouse API stand-in by default), so its URLs stay as written.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Acr.UserDialogs;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace HandheldDevice
{
    public sealed class Handheld : IDisposable, IUserDialogs
    {
        private static readonly TimeSpan Patience = TimeSpan.FromSeconds(30);
        private static MainLoop currentLoop;
        private static bool platformStarted;

        private readonly MainLoop loop = new MainLoop();
        private readonly List<Dialog> dialogs = new List<Dialog>();
        private Page page;

        private Handheld()
        {
        }

        public Application App { get; private set; }

        /// <summary>The page in front.</summary>
        public Page Page => App.MainPage;

        /// <summary>The title of the loading indicator while it shows, else null.</summary>
        public string Loading { get; private set; }

        /// <summary>The oldest dialog that waits for an answer, else null.</summary>
        public Dialog Dialog => dialogs.FirstOrDefault();

        /// <summary>True once back left the app, as Android closes it when no page keeps the press.</summary>
        public bool Closed { get; private set; }

        /// <summary>Starts the app as the Android head does: platform first, then the app's class.</summary>
        public static Handheld Start(Func<Application> createApp)
        {
            var device = new Handheld();
            currentLoop = device.loop;
            if (!platformStarted)
            {
                platformStarted = true;
                Xamarin.Forms.Device.PlatformServices = new PlatformServices(() => currentLoop);
                DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            }
            HttpClient.DefaultProxy = new WebProxy(Environment.GetEnvironmentVariable("http_proxy") ?? "http://127.0.0.1:44290");
            UserDialogs.Instance = device;
            MessagingCenter.Subscribe<Page, AlertArguments>(device, Page.AlertSignalName, (sender, args) => device.Ask(sender, new Dialog(args)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(device, Page.ActionSheetSignalName, (sender, args) => device.Ask(sender, new Dialog(args)));
            device.Act(() =>
            {
                device.App = createApp();
                device.App.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == nameof(Application.MainPage))
                    {
                        device.Show();
                    }
                };
                device.Show();
            });
            return device;
        }

        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            Connectivity.SetNetworkAccess(NetworkAccess.Internet);
        }

        public void Type(string name, string text) => Act(() => Find<Entry>(name).Text = text);

        /// <summary>The return key: the entry's Completed.</summary>
        public void Complete(string name) => Act(() => ((IEntryController)Find<Entry>(name)).SendCompleted());

        /// <summary>Taps the element named so, or the nth one (from 1) that shows this text.</summary>
        public void Tap(string nameOrText, int nth = 1) => Act(() => Tap(FindTappable(nameOrText, nth)));

        /// <summary>Taps row n (from 1, under the header row) of the page's data grid.</summary>
        public void Row(int n) => Act(() =>
        {
            var grid = Elements().OfType<ContentView>().First(v => v.GetType().Name == "SfDataGrid");
            Tap(((Layout<View>)grid.Content).Children[n]);
        });

        public void Back() => Act(() => Closed = !Page.SendBackButtonPressed());

        public void Network(bool on) => Act(() => Connectivity.SetNetworkAccess(on ? NetworkAccess.Internet : NetworkAccess.None));

        /// <summary>Answers the oldest open dialog with one of its buttons.</summary>
        public void Answer(string button) => Act(() =>
        {
            var dialog = Dialog ?? throw new InvalidOperationException("No dialog is open");
            dialog.Answer(button);
            dialogs.Remove(dialog);
        });

        public T Find<T>(string name) where T : Element =>
            Named(name) as T ?? throw new InvalidOperationException($"No {typeof(T).Name} named {name} on {Page.GetType().Name}");

        /// <summary>The visible elements of the page in front, in reading order.</summary>
        public IEnumerable<Element> Elements() => Visible(Page);

        /// <summary>The x:Name that the page (or a XAML view on it) gives the element, else null.</summary>
        public string NameOf(Element element) => Names(Elements()).FirstOrDefault(n => n.Element == element).Name;

        /// <summary>The visible element with this x:Name, else null.</summary>
        private Element Named(string name)
        {
            var visible = Elements().ToList();
            return Names(visible).Where(n => n.Name == name && visible.Contains(n.Element)).Select(n => n.Element).FirstOrDefault();
        }

        /// <summary>The fields that XAML generates for x:Name on the page and on the app's views among these elements.</summary>
        private IEnumerable<(string Name, Element Element)> Names(IEnumerable<Element> elements) =>
            new Element[] { Page }.Concat(elements).Where(e => e.GetType().Assembly == Page.GetType().Assembly)
                .SelectMany(owner => owner.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Select(field => (Name: field.Name, Element: field.GetValue(owner) as Element)))
                .Where(n => n.Element != null);

        void IUserDialogs.ShowLoading(string title) => Loading = title ?? "";

        void IUserDialogs.HideLoading() => Loading = null;

        private static IEnumerable<Element> Visible(Element element)
        {
            foreach (var child in ((IElementController)element).LogicalChildren)
            {
                if (child is VisualElement visual && !visual.IsVisible)
                {
                    continue;
                }
                yield return child;
                foreach (var inner in Visible(child))
                {
                    yield return inner;
                }
            }
        }

        private static void Tap(Element element)
        {
            for (var e = element; e != null; e = e.Parent)
            {
                if (e is Button button)
                {
                    ((IButtonController)button).SendClicked();
                    return;
                }
                var tap = (e as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (tap != null)
                {
                    tap.SendTapped((View)e);
                    return;
                }
            }
            throw new InvalidOperationException("Nothing to tap there");
        }

        private Element FindTappable(string nameOrText, int nth)
        {
            return Named(nameOrText)
                ?? Elements().Where(e => (e as Label)?.Text == nameOrText || (e as Button)?.Text == nameOrText).Skip(nth - 1).FirstOrDefault()
                ?? throw new InvalidOperationException($"Nothing named or showing '{nameOrText}' on {Page.GetType().Name}");
        }

        private void Ask(Page sender, Dialog dialog)
        {
            // As on Android, only the page in front shows dialogs; a replaced page's are dropped.
            if (sender == page)
            {
                dialogs.Add(dialog);
            }
        }

        /// <summary>Shows the new MainPage as the Android platform does, and tells the old one it left.</summary>
        private void Show()
        {
            var next = App.MainPage;
            if (next == page)
            {
                return;
            }
            ((IPageController)page)?.SendDisappearing();
            page = next;
            if (page != null)
            {
                page.IsPlatformEnabled = true;
                ((IPageController)page).SendAppearing();
            }
        }

        /// <summary>Does the person's action on the main thread, then lets the app finish what it started.</summary>
        private void Act(Action action)
        {
            currentLoop = loop;
            loop.Post(state => action(), null);
            loop.RunUntilIdle(() => dialogs.Count > 0, Patience);
        }
    }
}
