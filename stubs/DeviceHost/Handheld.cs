// Part of the device stand-in: the handheld with the app on it. It starts MainActivity as Android does,
// answers what the screen shows as text, and acts as the user does (tap, type, pick, scan, answer an
// alert, back). Each command runs on the app's main thread; the answer is the screen once the app has
// settled (its work done, or waiting on the user). Xamarin.Forms state is static: one handheld at a time.
using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.Globalization;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Media;
using Com.Extbcr.Scannersdk;
using Galdetia.Mobile.Xamarin.Droid;
using Rg.Plugins.Popup.Services;
using SignaturePad.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using FormsApplication = Xamarin.Forms.Application;

namespace DeviceHost
{
    public sealed class Handheld : IDisposable
    {
        public const string DefaultPackageName = "com.welvivel.galdetia";

        private static readonly TimeSpan SettleTimeout = TimeSpan.FromSeconds(60);
        private static readonly Waits _waits = new Waits();

        private readonly Instrumentation _instrumentation = new Instrumentation();
        private readonly List<Dialog> _dialogs = new List<Dialog>();
        private readonly List<string> _notices = new List<string>();
        private readonly DataWedge _dataWedge;
        private bool _stopped;

        /// <summary>
        /// Starts the app as the device's launcher does. A setting left null keeps its stand-in's own
        /// (the environment's, else the default).
        /// </summary>
        public Handheld(string packageName = null, string manufacturer = null, string preferencesFile = null)
        {
            Xamarin.Essentials.DeviceInfo.Manufacturer = manufacturer;
            Preferences.FilePath = preferencesFile;
            Android.App.Application.Context = new Android.App.Application(packageName ?? Environment.GetEnvironmentVariable("APP_PACKAGE_NAME") ?? DefaultPackageName);
            _dataWedge = DataWedge.Start(Android.App.Application.Context);

            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => OnDialog(new Dialog(alert)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, sheet) => OnDialog(new Dialog(sheet)));
            ToneGenerator.ToneStarted += OnToneStarted;

            Activity = new MainActivity();
            MainLooper.Invoke(() =>
            {
                _instrumentation.CallActivityOnCreate(Activity, null);
                _instrumentation.CallActivityOnStart(Activity);
                _instrumentation.CallActivityOnResume(Activity);
            });
            Settle();
        }

        public MainActivity Activity { get; }

        public bool IsClosed => Activity.IsFinishing;

        private FlyoutPage RootPage => FormsApplication.Current?.MainPage is FlyoutPage root && root.Navigation.ModalStack.Count == 0 ? root : null;

        private Page OpenMenu => RootPage is FlyoutPage root && root.IsPresented ? root.Flyout : null;

        /// <summary>
        /// Runs one command (see Program) and answers the screen. A command that can't be done (no such
        /// button, an alert in the way) throws InvalidOperationException; an exception that escaped the
        /// app (a crash on a device) is thrown as it is.
        /// </summary>
        public string Execute(string command)
        {
            string[] words = (command ?? string.Empty).Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string verb = words.Length > 0 ? words[0].ToLowerInvariant() : string.Empty;
            string rest = words.Length > 1 ? words[1].Trim() : string.Empty;

            switch (verb)
            {
                case "screen":
                case "":
                    break;
                case "answer":
                    Answer(rest);
                    break;
                case "back":
                    Back();
                    break;
                case "scan":
                    Scan(rest);
                    break;
                default:
                    if (TopDialog != null)
                    {
                        throw new InvalidOperationException("An alert is open: answer it first.");
                    }
                    OnScreen(verb, rest);
                    break;
            }

            Settle();
            if (IsClosed && !_stopped)
            {
                _stopped = true;
                MainLooper.Invoke(() =>
                {
                    _instrumentation.CallActivityOnPause(Activity);
                    _instrumentation.CallActivityOnStop(Activity);
                });
            }
            return Screen();
        }

        /// <summary>
        /// The screen as text: the page on top (or popup, or side menu), then any alert over it, and
        /// what the user heard or saw go by since the last look (tones, toasts).
        /// </summary>
        public string Screen()
        {
            if (IsClosed)
            {
                return "(the app has closed)";
            }

            var lines = new List<string>(MainLooper.Invoke(() => ReadScreen().Lines));
            lock (_dialogs)
            {
                lines.AddRange(_notices);
                _notices.Clear();
                lines.AddRange(_dialogs.Select(dialog => dialog.ToString()));
            }
            return string.Join(Environment.NewLine, lines);
        }

        private Screen ReadScreen()
        {
            Page page = PopupNavigation.Instance.PopupStack.LastOrDefault() ?? OpenMenu ?? Activity.CurrentPage;
            var menu = new List<(string, Action)>();
            if (page == Activity.CurrentPage && RootPage is FlyoutPage root)
            {
                menu.Add(("Menu", () => root.IsPresented = true));
            }
            return new Screen(page, menu);
        }

        private void OnScreen(string verb, string rest)
        {
            string[] parts = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string text = parts.Length > 1 ? parts[1] : string.Empty;

            MainLooper.Invoke(() =>
            {
                Screen screen = ReadScreen();
                switch (verb)
                {
                    case "tap":
                        var target = screen.Tappables.FirstOrDefault(t => string.Equals(t.Text?.Trim(), rest, StringComparison.OrdinalIgnoreCase));
                        if (target.Tap == null)
                        {
                            throw new InvalidOperationException("Nothing to tap is called \"" + rest + "\".");
                        }
                        if (!target.Enabled)
                        {
                            throw new InvalidOperationException("\"" + rest + "\" is disabled.");
                        }
                        target.Tap();
                        break;
                    case "type":
                        InputView entry = Pick(screen.Entries, parts, "entry");
                        if (!entry.IsEnabled)
                        {
                            throw new InvalidOperationException("Entry " + parts[0] + " is disabled.");
                        }
                        if (entry.IsReadOnly)
                        {
                            throw new InvalidOperationException("Entry " + parts[0] + " is read-only.");
                        }
                        entry.Text = text;
                        (entry as Entry)?.SendCompleted();
                        (entry as Editor)?.SendCompleted();
                        break;
                    case "pick":
                        Picker picker = Pick(screen.Pickers, parts, "picker");
                        int index = picker.Items.ToList().FindIndex(item => string.Equals(item, text, StringComparison.OrdinalIgnoreCase));
                        picker.SelectedIndex = index >= 0 ? index : throw new InvalidOperationException("Picker " + parts[0] + " has no \"" + text + "\".");
                        break;
                    case "date":
                        Pick(screen.DatePickers, parts, "date picker").Date = DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        break;
                    case "check":
                        CheckBox check = Pick(screen.Checks, parts, "check box");
                        check.IsChecked = !check.IsChecked;
                        break;
                    case "row":
                        Pick(screen.Rows, parts, "row").Tap();
                        break;
                    case "swipe" when parts.Length > 0 && parts[0].Equals("pad", StringComparison.OrdinalIgnoreCase):
                        Draw(screen.Pads, text);
                        break;
                    case "double":
                        var tapped = Pick(screen.Rows, parts, "row");
                        if (tapped.Grid == null)
                        {
                            throw new InvalidOperationException("Row " + parts[0] + " is not a grid row.");
                        }
                        tapped.Grid.DoubleTapRow(tapped.Index);
                        break;
                    case "swipe":
                        var row = Pick(screen.Rows, parts, "row");
                        if (row.Grid == null || !row.Grid.TapSwipeItem(row.Index, text))
                        {
                            throw new InvalidOperationException("Row " + parts[0] + " has no swipe item \"" + text + "\".");
                        }
                        break;
                    default:
                        throw new InvalidOperationException("Unknown command \"" + verb + "\".");
                }
            });
        }

        private static T Pick<T>(List<T> items, string[] parts, string what)
        {
            if (parts.Length == 0 || !int.TryParse(parts[0], out int number) || number < 1 || number > items.Count)
            {
                throw new InvalidOperationException("There is no " + what + " " + (parts.Length > 0 ? parts[0] : string.Empty) + " on the screen.");
            }
            return items[number - 1];
        }

        /// <summary>
        /// A finger drawn across the signature pad through the points given ("X,Y X,Y ...", in the
        /// pad's units): one stroke.
        /// </summary>
        private static void Draw(List<SignaturePadView> pads, string points)
        {
            if (pads.Count == 0)
            {
                throw new InvalidOperationException("There is no signature pad on the screen.");
            }
            var stroke = new List<Point>();
            foreach (string point in points.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] xy = point.Split(',');
                if (xy.Length != 2 || !double.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double x)
                    || !double.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double y))
                {
                    throw new InvalidOperationException("\"" + point + "\" is not a point X,Y.");
                }
                stroke.Add(new Point(x, y));
            }
            if (stroke.Count == 0)
            {
                throw new InvalidOperationException("Give the stroke's points: swipe pad X,Y X,Y ...");
            }
            pads[0].DrawStroke(stroke);
        }

        /// <summary>
        /// A barcode read: on a device whose make has the scanner SDK the app's handler is its listener
        /// and gets the read; otherwise DataWedge broadcasts it as the app's profile asks.
        /// </summary>
        private void Scan(string code)
        {
            string notRead = MainLooper.Invoke(() =>
            {
                if ((FormsApplication.Current as Galdetia.Mobile.Xamarin.App)?.ScannerHandler is IEventListener listener)
                {
                    listener.OnReadData(new ReadBarcode(code));
                    return null;
                }
                return _dataWedge.Scan(Android.App.Application.Context, AppInfo.PackageName, code);
            });
            if (notRead != null)
            {
                lock (_dialogs)
                {
                    _notices.Add("scan not delivered: " + notRead);
                }
            }
        }

        private void Back()
        {
            Dialog dialog = TopDialog;
            if (dialog != null)
            {
                // Back cancels an alert, as on Android.
                Close(dialog, dialog.Cancel);
                return;
            }
            MainLooper.Invoke(Activity.OnBackPressed);
        }

        private void Answer(string text)
        {
            Dialog dialog = TopDialog ?? throw new InvalidOperationException("No alert is open.");
            Action answer = dialog.Buttons.FirstOrDefault(button => string.Equals(button.Text, text, StringComparison.OrdinalIgnoreCase)).Answer
                ?? throw new InvalidOperationException("The alert has no \"" + text + "\".");
            Close(dialog, answer);
        }

        private void Close(Dialog dialog, Action answer)
        {
            lock (_dialogs)
            {
                _dialogs.Remove(dialog);
            }
            MainLooper.Invoke(answer);
        }

        private Dialog TopDialog
        {
            get
            {
                lock (_dialogs)
                {
                    return _dialogs.LastOrDefault();
                }
            }
        }

        /// <summary>
        /// An action sheet with a title and nothing to choose is a toast: shown once, gone by itself.
        /// </summary>
        private void OnDialog(Dialog dialog)
        {
            lock (_dialogs)
            {
                if (dialog.Buttons.Count == 0)
                {
                    _notices.Add("toast: " + dialog.Title);
                    dialog.Cancel();
                }
                else
                {
                    _dialogs.Add(dialog);
                }
            }
        }

        private void OnToneStarted(object sender, Tone tone)
        {
            lock (_dialogs)
            {
                _notices.Add("tone: " + tone);
            }
        }

        /// <summary>
        /// Waits until the app has done its work: its main thread is idle, or (when it waits on the
        /// user, an alert or a page's answer) nothing is queued on it and no HTTP request or delay is out.
        /// </summary>
        private void Settle()
        {
            DateTime deadline = DateTime.UtcNow + SettleTimeout;
            int quiet = 0;
            bool requested = false;
            while (quiet < 3 && DateTime.UtcNow < deadline)
            {
                if (MainLooper.WaitIdle(TimeSpan.FromMilliseconds(20)))
                {
                    // Work a command starts and drops (a task, not an async void method) shows only in its
                    // requests; once they are done, its answer comes back to the main thread shortly after.
                    if (_waits.InFlight == 0 && !requested)
                    {
                        return;
                    }
                    requested = _waits.InFlight > 0;
                    Thread.Sleep(20);
                    continue;
                }
                MainLooper.Invoke(() => { });
                quiet = _waits.InFlight == 0 ? quiet + 1 : 0;
            }
        }

        /// <summary>
        /// The app ends as its process would: the page on top and any popups go away (their view models
        /// stop listening for scans), and the handheld stops listening for alerts.
        /// </summary>
        public void Dispose()
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName);
            ToneGenerator.ToneStarted -= OnToneStarted;
            MainLooper.Invoke(() =>
            {
                while (PopupNavigation.Instance.PopupStack.Count > 0)
                {
                    PopupNavigation.Instance.PopAsync();
                }
                Activity.CurrentPage?.SendDisappearing();
                FormsApplication.Current = null;
            });
        }

        private sealed class Dialog
        {
            public Dialog(AlertArguments alert)
            {
                Title = alert.Title;
                Message = alert.Message;
                if (alert.Accept != null)
                {
                    Buttons.Add((alert.Accept, () => alert.SetResult(true)));
                }
                Buttons.Add((alert.Cancel, () => alert.SetResult(false)));
                Cancel = () => alert.SetResult(false);
            }

            public Dialog(ActionSheetArguments sheet)
            {
                Title = sheet.Title;
                foreach (string button in new[] { sheet.Destruction }.Concat(sheet.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { sheet.Cancel }))
                {
                    if (button != null)
                    {
                        Buttons.Add((button, () => sheet.SetResult(button)));
                    }
                }
                Cancel = () => sheet.SetResult(sheet.Cancel);
            }

            public string Title { get; }

            public string Message { get; }

            public List<(string Text, Action Answer)> Buttons { get; } = new List<(string, Action)>();

            public Action Cancel { get; }

            public override string ToString()
            {
                return "alert: " + (string.IsNullOrEmpty(Title) ? string.Empty : Title + ": ") + Message
                    + "  " + string.Join(" ", Buttons.Select(button => "[" + button.Text + "]"));
            }
        }

        /// <summary>
        /// A read as the scanner SDK hands it to its listener.
        /// </summary>
        private sealed class ReadBarcode : BarcodeData
        {
            private readonly string _text;

            public ReadBarcode(string text) : base(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer)
            {
                _text = text;
            }

            public override string Text => _text;

            public override string CodeName => "Code 128";
        }

        /// <summary>
        /// Counts what the app waits on as a user would: the HTTP requests out, from the HTTP client's own
        /// events (from request to response read), and the delays begun on its main thread (Task.Delay, from
        /// the task library's events of async operations, from start to end).
        /// </summary>
        private sealed class Waits : EventListener
        {
            private readonly HashSet<int> _delays = new HashSet<int>();
            private int _inFlight;

            public int InFlight => Volatile.Read(ref _inFlight);

            protected override void OnEventSourceCreated(EventSource eventSource)
            {
                if (eventSource.Name == "System.Net.Http")
                {
                    EnableEvents(eventSource, EventLevel.Informational);
                }
                else if (eventSource.Name == "System.Threading.Tasks.TplEventSource")
                {
                    // The AsyncCausalityOperation keyword: TraceOperationBegin (TaskID, OperationName) and End.
                    EnableEvents(eventSource, EventLevel.Informational, (EventKeywords)8);
                }
            }

            protected override void OnEventWritten(EventWrittenEventArgs eventData)
            {
                if (eventData.EventName == "RequestStart")
                {
                    Interlocked.Increment(ref _inFlight);
                }
                else if (eventData.EventName == "RequestStop")
                {
                    Interlocked.Decrement(ref _inFlight);
                }
                else if (eventData.EventName == "TraceOperationBegin" && (string)eventData.Payload[1] == "Task.Delay" && MainLooper.IsMainThread)
                {
                    lock (_delays)
                    {
                        _delays.Add((int)eventData.Payload[0]);
                        Interlocked.Increment(ref _inFlight);
                    }
                }
                else if (eventData.EventName == "TraceOperationEnd")
                {
                    lock (_delays)
                    {
                        if (_delays.Remove((int)eventData.Payload[0]))
                        {
                            Interlocked.Decrement(ref _inFlight);
                        }
                    }
                }
            }
        }
    }
}
