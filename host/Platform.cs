// Stands in for the phone that hosts the app: its platform, screen and own features.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Calnenor.SYROREL.Core.Application.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Calnenor.SYROREL.Host
{
    /// <summary>The phone's UI thread: work posted to it runs when the host pumps.</summary>
    public class MainThread : SynchronizationContext
    {
        /// <summary>
        /// Post can add work from any thread, including timer threads. The work only runs when Pump
        /// takes it.
        /// </summary>
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private readonly TextWriter _output;

        public MainThread(TextWriter output)
        {
            _output = output;
        }

        public override void Post(SendOrPostCallback d, object state) => _queue.Add(() => d(state));

        /// <summary>
        /// Send runs the callback at once on the caller's thread and bypasses the queue.
        /// </summary>
        public override void Send(SendOrPostCallback d, object state) => d(state);

        /// <summary>Runs posted work until none has come for the quiet time, or the limit is reached.</summary>
        public void Pump(int quietMilliseconds = 100, int limitMilliseconds = 5000)
        {
            // The current context is set to this one so that awaits inside the work post their
            // continuations back to this queue. The previous context is restored afterwards.
            var previous = Current;
            SetSynchronizationContext(this);
            var limit = DateTime.Now.AddMilliseconds(limitMilliseconds);
            // Pumping stops when no work arrives within the quiet time or when the limit has
            // passed. The limit is checked only between items, so one long item can overrun it.
            // For example, work that keeps reposting itself stops after about limitMilliseconds,
            // and the rest waits for the next pump.
            while (DateTime.Now < limit && _queue.TryTake(out var work, quietMilliseconds))
            {
                try
                {
                    work();
                }
                catch (Exception e)
                {
                    // A failing item only prints its base exception message, and pumping continues
                    // with the next item.
                    _output.WriteLine($"error: {e.GetBaseException().Message}");
                }
            }
            SetSynchronizationContext(previous);
        }
    }

    /// <summary>What the phone's platform gives Xamarin.Forms: main thread, timers and ticker.</summary>
    public class PlatformServices : IPlatformServices
    {
        private readonly MainThread _mainThread;

        public PlatformServices(MainThread mainThread)
        {
            _mainThread = mainThread;
        }

        /// <summary>
        /// True whenever code is not running inside Pump.
        /// </summary>
        public bool IsInvokeRequired => SynchronizationContext.Current != _mainThread;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => _mainThread.Post(_ => action(), null);
        public Ticker CreateTicker() => new PhoneTicker(_mainThread);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => input.GetHashCode().ToString("x");
        public string GetMD5Hash(string input) => GetHash(input);
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(Stream.Null);
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => Console.WriteLine($"[device] open {uri}");
        public void QuitApplication() { }
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

        /// <summary>
        /// The one-shot timer is rearmed only after a callback returns true, so each interval
        /// counts from the end of the previous callback. Callbacks run only while the queue is
        /// pumped.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => _mainThread.Post(__ =>
            {
                if (callback())
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                else
                    timer.Dispose();
            }, null), null, interval, Timeout.InfiniteTimeSpan);
        }
    }

    public class PhoneTicker : Ticker
    {
        private readonly MainThread _mainThread;
        private Timer _timer;

        public PhoneTicker(MainThread mainThread)
        {
            _mainThread = mainThread;
        }

        /// <summary>
        /// Fires every 16 ms on a pool thread and posts SendSignals. Animations therefore advance
        /// only during Pump.
        /// </summary>
        protected override void EnableTimer() =>
            _timer = new Timer(_ => _mainThread.Post(__ => SendSignals(), null), null, 16, 16);

        protected override void DisableTimer() => _timer?.Dispose();
    }

    public class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    /// <summary>The phone's own features: each call is printed.</summary>
    public class DeviceService : IDeviceService
    {
        private readonly TextWriter _output;

        public DeviceService(TextWriter output)
        {
            _output = output;
        }

        public void Call(string number) => _output.WriteLine($"[device] call {number}");
        public void Email(string address) => _output.WriteLine($"[device] email {address}");
        public void OpenUrl(string url) => _output.WriteLine($"[device] open {url}");
        public void Share(string text) => _output.WriteLine($"[device] share {text}");
    }
}
