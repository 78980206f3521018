// Stand-in for the platforms that render Xamarin.Forms (the Android, iOS and UWP renderers) and for
// the device: it runs the app with no screen. It shows pages as a platform does (platform-enabled and
// sent Appearing, the covered page Disappearing), queues the continuations of the app's awaits for its
// main thread, and answers the app's dialogs by printing them and giving the answer that its caller
// queued, else the accepting one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace HeadlessPlatform
{
    public class Platform : IPlatformServices, ISystemResourcesProvider
    {
        static Platform current;

        static readonly MainThreadContext MainThread = new MainThreadContext();

        /// <summary>Answers for the next dialogs: a bool for an alert, a string for an action sheet or a prompt.</summary>
        public static Queue<object> Answers { get; } = new Queue<object>();

        /// <summary>Every dialog shown, as "title: message".</summary>
        public static List<string> Dialogs { get; } = new List<string>();

        /// <summary>Every address the app opened.</summary>
        public static List<Uri> OpenedUris { get; } = new List<Uri>();

        public static TextWriter Log { get; set; } = Console.Out;

        /// <summary>Sets up the platform once; later calls forget the last app's dialogs and answers.</summary>
        public static void Init()
        {
            Answers.Clear();
            Dialogs.Clear();
            OpenedUris.Clear();
            SynchronizationContext.SetSynchronizationContext(MainThread);
            if (current != null)
                return;
            current = new Platform();
            Device.PlatformServices = current;
            Device.Info = new HeadlessDeviceInfo();
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(current);

            MessagingCenter.Subscribe<Page, AlertArguments>(current, Page.AlertSignalName, (page, args) =>
                args.SetResult((bool)Answer($"{args.Title}: {args.Message}", true)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(current, Page.ActionSheetSignalName, (page, args) =>
                args.SetResult((string)Answer($"{args.Title}: {string.Join(" | ", args.Buttons)}", args.Buttons.FirstOrDefault())));
            MessagingCenter.Subscribe<Page, PromptArguments>(current, Page.PromptSignalName, (page, args) =>
                args.SetResult((string)Answer($"{args.Title}: {args.Message}", args.InitialValue)));
        }

        static object Answer(string dialog, object accepting)
        {
            Dialogs.Add(dialog);
            var answer = Answers.Count > 0 ? Answers.Dequeue() : accepting;
            Log.WriteLine($"[dialog] {dialog} -> {answer}");
            return answer;
        }

        /// <summary>Runs the main thread's queued work (the continuations of the app's awaits) until the condition holds.</summary>
        public static void RunUntil(Func<bool> condition, int timeoutMilliseconds = 5000)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
            while (!condition())
            {
                if (DateTime.UtcNow > deadline)
                    throw new TimeoutException("The main thread's work did not bring the expected state.");
                MainThread.RunNext(deadline - DateTime.UtcNow);
            }
        }

        /// <summary>Starts the app and shows its main page, and every page it shows later.</summary>
        public static void Start(Application app)
        {
            app.PropertyChanging += (s, e) => { if (e.PropertyName == nameof(Application.MainPage)) app.MainPage?.SendDisappearing(); };
            app.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    WatchTree(app.MainPage);
                    Show(app.MainPage);
                }
            };
            app.ModalPushed += (s, e) => Show(e.Modal);
            app.ModalPopped += (s, e) => e.Modal.SendDisappearing();
            app.DescendantAdded += (s, e) => Watch(e.Element);
            WatchTree(app.MainPage);
            app.SendStart();
            Show(app.MainPage);
        }

        /// <summary>Watches a new main page and what it holds; what is added later reaches the app's DescendantAdded.</summary>
        static void WatchTree(Page page)
        {
            foreach (var element in new Element[] { page }.Concat(page.Descendants()))
                Watch(element);
        }

        static void Watch(Element element)
        {
            if (element is VisualElement visual)
                visual.IsPlatformEnabled = true;
            if (element is NavigationPage navigation)
            {
                navigation.Pushed += (s, e) =>
                {
                    var stack = navigation.Navigation.NavigationStack;
                    if (stack.Count > 1)
                        stack[stack.Count - 2].SendDisappearing();
                    Show(e.Page);
                };
                navigation.Popped += (s, e) =>
                {
                    e.Page.SendDisappearing();
                    Show(navigation.CurrentPage);
                };
            }
            if (element is FlyoutPage flyout)
            {
                flyout.PropertyChanging += (s, e) => { if (e.PropertyName == nameof(FlyoutPage.Detail)) flyout.Detail?.SendDisappearing(); };
                flyout.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(FlyoutPage.Detail)) Show(flyout.Detail); };
            }
        }

        static void Show(Page page)
        {
            if (page == null)
                return;
            page.IsPlatformEnabled = true;
            if (page is FlyoutPage flyout)
            {
                Show(flyout.Flyout);
                Show(flyout.Detail);
            }
            if (page is NavigationPage navigation)
                Show(navigation.CurrentPage);
            page.SendAppearing();
        }

        public bool IsInvokeRequired => false;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        /// <summary>
        /// Device.RuntimePlatform is always Android here, so platform checks take their Android
        /// branch.
        /// </summary>
        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Runs the action at once on the calling thread, even from a background thread. The
        /// Android, iOS and UWP platforms instead queue it for the UI thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();

        public Ticker CreateTicker() => new HeadlessTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Large: return 22;
                default: return 18;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        /// <summary>
        /// Always throws, so nothing loads from an address here, whereas the platforms download it.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException("No network on the headless platform.");

        public IIsolatedStorageFile GetUserStoreForApplication() => new Storage();

        public void OpenUriAction(Uri uri)
        {
            OpenedUris.Add(uri);
            Log.WriteLine($"[open] {uri}");
        }

        /// <summary>
        /// The callback runs on a thread-pool thread after each interval, not on the main thread as
        /// it does on Android or iOS.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => Task.Run(async () => { while (true) { await Task.Delay(interval); if (!callback()) break; } });

        public void QuitApplication() { }

        /// <summary>
        /// Every view measures 100 by 40 whatever its content or constraints, whereas a platform
        /// measures its native control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 40));

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        /// <summary>The app's own storage (where images are cached), in a folder of the temporary files.</summary>
        class Storage : IIsolatedStorageFile
        {
            static readonly string Root = Path.Combine(Path.GetTempPath(), "HeadlessPlatform");

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Path.Combine(Root, path)));

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Path.Combine(Root, path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Path.Combine(Root, path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Path.Combine(Root, path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(new FileStream(Path.Combine(Root, path), mode, access, share));
        }

        /// <summary>The main thread's queue of posted work, as a platform's UI loop has.</summary>
        class MainThreadContext : SynchronizationContext
        {
            readonly System.Collections.Concurrent.BlockingCollection<Action> work = new System.Collections.Concurrent.BlockingCollection<Action>();

            public override void Post(SendOrPostCallback callback, object state) => work.Add(() => callback(state));

            public override void Send(SendOrPostCallback callback, object state) => callback(state);

            public void RunNext(TimeSpan wait)
            {
                if (work.TryTake(out var next, wait > TimeSpan.Zero ? wait : TimeSpan.Zero))
                    next();
            }
        }

        class HeadlessTicker : Ticker
        {
            /// <summary>
            /// Neither method starts a timer, so the ticker never fires and animations never
            /// advance, unlike the platforms' frame-driven tickers.
            /// </summary>
            protected override void EnableTimer() { }

            protected override void DisableTimer() { }
        }

        class HeadlessDeviceInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);

            public override Size ScaledScreenSize => new Size(360, 640);

            public override double ScalingFactor => 3;
        }
    }
}
