// Stand-in for the Ranger check scanner's ActiveX control (a device these machines lack). It feeds
// the items waiting in a hopper folder (environment variable RANGER_HOPPER): each item is
// <name>.front.tif, <name>.back.tif and <name>.micr.txt (the MICR line in Ranger letter codes),
// with an optional <name>.ocr.txt. Events are raised on the UI thread after each call returns.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AxRANGERLib
{
    /// <summary>
    /// This class derives from Control, so no ActiveX control is hosted; the real Ranger wrapper
    /// derives from AxHost and drives the scanner through it.
    /// </summary>
    public class AxRanger : Control, ISupportInitialize
    {
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
        private int _state;
        private bool _stopRequested;
        private int _itemId;
        private string _micrText = "";
        private string _ocrText = "";
        private readonly IntPtr[] _images = new IntPtr[2];
        private readonly int[] _imageLengths = new int[2];

        public event _DRangerEvents_TransportNewStateEventHandler TransportNewState;
        public event _DRangerEvents_TransportChangeOptionsStateEventHandler TransportChangeOptionsState;
        public event _DRangerEvents_TransportFeedingStoppedEventHandler TransportFeedingStopped;
        public event EventHandler TransportNewItem;
        public event _DRangerEvents_TransportSetItemOutputEventHandler TransportSetItemOutput;
        public event _DRangerEvents_TransportItemInPocketEventHandler TransportItemInPocket;
        public event EventHandler TransportIsDead;

        private const int FeedIntervalMilliseconds = 300;

        public static string HopperDirectory => Environment.GetEnvironmentVariable("RANGER_HOPPER");

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public int GetTransportState() => _state;

        public bool StartUp()
        {
            if (_state != 0)
            {
                return false;
            }

            if (string.IsNullOrEmpty(HopperDirectory) || !Directory.Exists(HopperDirectory))
            {
                Post(() => TransportIsDead?.Invoke(this, EventArgs.Empty));
                return true;
            }

            Post(() => ChangeState(1));
            Post(() => ChangeState(2));
            Post(() => TransportChangeOptionsState?.Invoke(this, new _DRangerEvents_TransportChangeOptionsStateEvent(1)));
            return true;
        }

        /// <summary>
        /// Every option is accepted while the state is 2 and none is stored, so sections, names and
        /// values change nothing here, while the Ranger control applies them to the scanner.
        /// </summary>
        public bool SetGenericOption(string section, string name, string value) => _state == 2;

        public bool EnableOptions()
        {
            if (_state != 2)
            {
                return false;
            }

            Post(() => ChangeState(3));
            Post(() => ChangeState(4));
            return true;
        }

        public bool StartFeeding(int feedSource, int itemCount)
        {
            if (_state != 4)
            {
                return false;
            }

            _stopRequested = false;
            Post(() => ChangeState(5));
            Post(FeedNext);
            return true;
        }

        public bool StopFeeding()
        {
            _stopRequested = _state == 5;
            return _stopRequested;
        }

        public bool ShutDown()
        {
            if (_state == 0)
            {
                return false;
            }

            StopFeeding();
            Post(() => ChangeState(7));
            Post(() =>
            {
                FreeImages();
                ChangeState(0);
            });
            return true;
        }

        public int GetItemID() => _itemId;

        /// <summary>
        /// No item is routed to a pocket; the call only reports whether feeding is on, and every
        /// item still raises TransportItemInPocket.
        /// </summary>
        public bool SetTargetLogicalPocket(int pocket) => _state == 5;

        /// <summary>
        /// colorType is ignored, so every color type gets the same bytes, while the Ranger control
        /// returns the image of the requested color type.
        /// </summary>
        public int GetImageByteCount(int side, int colorType) => _imageLengths[side];

        public long GetImageAddress(int side, int colorType) => _images[side].ToInt64();

        /// <summary>
        /// reader is ignored, so each reader gets the same text from the hopper file, while the
        /// control gives each reader its own result.
        /// </summary>
        public string GetMicrText(int reader) => _micrText;

        public string GetOcrText(int reader) => _ocrText;

        /// <summary>Feeds one item, then the next after the feed interval, so a stop request is seen between items.</summary>
        private void FeedNext()
        {
            if (_state != 5)
            {
                return;
            }

            var micrFile = _stopRequested ? null : Directory.GetFiles(HopperDirectory, "*.micr.txt").OrderBy(f => f).FirstOrDefault();
            if (micrFile == null)
            {
                var reason = _stopRequested ? 4 : 1;
                TransportFeedingStopped?.Invoke(this, new _DRangerEvents_TransportFeedingStoppedEvent(reason));
                ChangeState(4);
                return;
            }

            var itemPath = micrFile.Substring(0, micrFile.Length - ".micr.txt".Length);
            FreeImages();
            LoadImage(0, itemPath + ".front.tif");
            LoadImage(1, itemPath + ".back.tif");
            _micrText = File.ReadAllText(micrFile);
            _ocrText = File.Exists(itemPath + ".ocr.txt") ? File.ReadAllText(itemPath + ".ocr.txt") : "";
            foreach (var file in new[] { micrFile, itemPath + ".front.tif", itemPath + ".back.tif", itemPath + ".ocr.txt" })
            {
                File.Delete(file);
            }

            _itemId++;
            TransportNewItem?.Invoke(this, EventArgs.Empty);
            TransportSetItemOutput?.Invoke(this, new _DRangerEvents_TransportSetItemOutputEvent());
            TransportItemInPocket?.Invoke(this, new _DRangerEvents_TransportItemInPocketEvent());
            Task.Delay(FeedIntervalMilliseconds).ContinueWith(_ => Post(FeedNext));
        }

        private void LoadImage(int side, string path)
        {
            var bytes = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
            _images[side] = Marshal.AllocHGlobal(Math.Max(bytes.Length, 1));
            Marshal.Copy(bytes, 0, _images[side], bytes.Length);
            _imageLengths[side] = bytes.Length;
        }

        private void FreeImages()
        {
            for (var side = 0; side < _images.Length; side++)
            {
                if (_images[side] != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(_images[side]);
                    _images[side] = IntPtr.Zero;
                    _imageLengths[side] = 0;
                }
            }
        }

        private void ChangeState(int state)
        {
            var previous = _state;
            _state = state;
            TransportNewState?.Invoke(this, new _DRangerEvents_TransportNewStateEvent(state, previous));
        }

        private void Post(Action action)
        {
            _uiContext.Post(_ => action(), null);
        }

        protected override void Dispose(bool disposing)
        {
            FreeImages();
            base.Dispose(disposing);
        }
    }

    public delegate void _DRangerEvents_TransportNewStateEventHandler(object sender, _DRangerEvents_TransportNewStateEvent e);
    public delegate void _DRangerEvents_TransportChangeOptionsStateEventHandler(object sender, _DRangerEvents_TransportChangeOptionsStateEvent e);
    public delegate void _DRangerEvents_TransportFeedingStoppedEventHandler(object sender, _DRangerEvents_TransportFeedingStoppedEvent e);
    public delegate void _DRangerEvents_TransportSetItemOutputEventHandler(object sender, _DRangerEvents_TransportSetItemOutputEvent e);
    public delegate void _DRangerEvents_TransportItemInPocketEventHandler(object sender, _DRangerEvents_TransportItemInPocketEvent e);

    public class _DRangerEvents_TransportNewStateEvent
    {
        public int currentState;
        public int previousState;

        public _DRangerEvents_TransportNewStateEvent(int currentState, int previousState)
        {
            this.currentState = currentState;
            this.previousState = previousState;
        }
    }

    public class _DRangerEvents_TransportChangeOptionsStateEvent
    {
        public int previousState;

        public _DRangerEvents_TransportChangeOptionsStateEvent(int previousState)
        {
            this.previousState = previousState;
        }
    }

    public class _DRangerEvents_TransportFeedingStoppedEvent
    {
        public int reason;

        public _DRangerEvents_TransportFeedingStoppedEvent(int reason)
        {
            this.reason = reason;
        }
    }

    public class _DRangerEvents_TransportSetItemOutputEvent
    {
    }

    public class _DRangerEvents_TransportItemInPocketEvent
    {
    }
}
