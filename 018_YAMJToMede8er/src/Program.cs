/*
 * Holds the settings, log box and entry point for a Windows Forms tool. Options loads its values
 * from a per-user registry key when it is built and passes them through its property setters,
 * which clamp ranges and raise change events. It writes the values back to the registry when the
 * garbage collector finalizes it. A PropertyGrid can edit the cover choice through
 * YamjDetailListConverter, which maps a picked name back to one of the fixed YamjDetail entries.
 * LoggingBox is a rich text box that scrolls itself to the newest text, and Main runs the main
 * form.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Microsoft.Win32;

namespace YAMJ_To_Mede8er {
    /// <summary>
    /// A rich text box kept multi-line with no wrapping; its scroll helpers send raw scroll
    /// messages to its own window so that AddText and Clear can leave the view at the end.
    /// </summary>
    class LoggingBox : RichTextBox {

        /// <summary>
        /// These are Win32 message ids and scroll-bar codes. The horizontal codes share values with
        /// the vertical ones (6 is first, 7 is last) because the message decides the axis.
        /// </summary>
        private const int WM_VSCROLL = 0x115;
        private const int WM_HSCROLL = 0x114;
        private const int SB_TOP = 6;
        private const int SB_LEFT = 6;
        private const int SB_BOTTOM = 7;
        private const int SB_RIGHT = 7;

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        public LoggingBox()
		{
            base.WordWrap = false;
            base.Multiline = true;
        }

        private bool WordWrap { get { return base.WordWrap; } }
        private bool Multiline { get { return base.Multiline; } }

        /// <summary>
        /// Reading Handle creates the control's window if it does not exist yet, so these helpers
        /// work before the box is first shown.
        /// </summary>
        public void ScrollToTop() {
            SendMessage(Handle, WM_VSCROLL, new IntPtr(SB_TOP), IntPtr.Zero);
        }
        public void ScrollToLeft() {
            SendMessage(Handle, WM_HSCROLL, new IntPtr(SB_LEFT), IntPtr.Zero);
        }
        public void ScrollToBottom() {
            SendMessage(Handle, WM_VSCROLL, new IntPtr(SB_BOTTOM), IntPtr.Zero);
        }
        public void ScrollToRight() {
            SendMessage(Handle, WM_HSCROLL, new IntPtr(SB_RIGHT), IntPtr.Zero);
        }

        /// <summary>
        /// AppendText adds text at the end without replacing what is there. The scroll then brings
        /// the newest line into view even if the user had scrolled up.
        /// </summary>
        public void AddText(string text) {
            AppendText(text);
            ScrollToBottom();
        }

        /// <summary>
        /// The new modifier hides the base Clear only for calls made through a LoggingBox
        /// reference. A call through a RichTextBox or TextBoxBase reference runs the base method
        /// and does not scroll.
        /// </summary>
        public new void Clear() {
            base.Clear();
            ScrollToBottom();
        }

    }

    /// <summary>
    /// Pairs a Key with a display Name; the "None" entry in Options has a null Key. ToString gives
    /// the text a PropertyGrid shows.
    /// </summary>
    public class YamjDetail {

        public YamjDetail() { }

        public YamjDetail(string key, string name) : this() {
            Key = key;
            Name = name;
        }

        public string Key { get; set; }

        public string Name { get; set;}

        /// <summary>
        /// Returns "UNKNOWN" when Name is null or empty, so the entry never shows as blank.
        /// </summary>
        public override string ToString() {
            if (!string.IsNullOrEmpty(Name)) { return Name; } else { return "UNKNOWN"; }
        }

    }

    /// <summary>
    /// Offers the owning Options' YamjDetailList in a PropertyGrid and takes a pick back by its
    /// name, so the grid edits CoverImage.
    /// </summary>
    class YamjDetailListConverter : TypeConverter {
        /// <summary>
        /// Returning true from both methods makes the grid offer a closed drop-down of the list and
        /// no free text.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            // The cast expects context.Instance to be an Options object, so this converter only
            // works when the grid is editing an Options object.
            return new StandardValuesCollection(((Options)context.Instance).YamjDetailList);
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
            // Matching is by Name, the same text ToString shows, so picking "Poster File" returns
            // that same instance from the list. When no name matches, the base converter handles
            // the value.
            return Array.Find(((Options)context.Instance).YamjDetailList, detail => detail.Name == value as string) ?? base.ConvertFrom(context, culture, value);
        }
    }

    public class Options {

        /// <summary>
        /// A fixed list of choices. Entry 0, "None", is the default CoverImage. Both the registry
        /// loader and the converter find entries by Name, so renaming an entry changes which entry
        /// a stored value maps to.
        /// </summary>
        private readonly YamjDetail[] _yamjDetailList = new[] { new YamjDetail(null, "None"), new YamjDetail("detailPosterFile", "Detail Poster File"), new YamjDetail("posterFile", "Poster File"), new YamjDetail("thumbnail", "Thumbnail") };

        private string _jukeboxFolder, _skinFolder;
        private int _imageWidth, _imageHeight;
        private string _imageFileName, _coverImageFileName;
        private YamjDetail _coverImage;
        private int _imageQuality;
        private int _watermarkX, _watermarkY;
        private int _watermarkWidth, _watermarkHeight;
        private bool _processAllTitles;
        private int _overscanAdjustment;

        /// <summary>
        /// Defaults go straight into the fields, which skips the setters' clamping and events.
        /// Stored registry values then pass through the setters. No handler can be attached yet
        /// while the constructor runs.
        /// </summary>
        public Options() {
            _jukeboxFolder = _skinFolder = "";
            _imageFileName = "about.jpg";
            _coverImageFileName = "folder.jpg";
            _coverImage = _yamjDetailList[0];
            _imageQuality = 97;
            _watermarkWidth = 150;
            _watermarkHeight = 65;
            _watermarkX = 1095; _watermarkY = 630;
            _imageWidth = 1280; _imageHeight = 720;
            _processAllTitles = true;
            _overscanAdjustment = 0;
            ReadValuesFromRegistry();
        }

        /// <summary>
        /// The save runs only when the garbage collector finalizes the instance, on the finalizer
        /// thread, at no fixed time.
        /// </summary>
        ~Options() {
            SaveValuesToRegistry();
        }


        public YamjDetail[] YamjDetailList { get { return _yamjDetailList; } }

        /// <summary>
        /// The event fires only when the value actually differs, so assigning the same path again
        /// raises nothing.
        /// </summary>
        public string JukeboxFolder { 
            get { return _jukeboxFolder; }
            set { if (_jukeboxFolder != value) { _jukeboxFolder = value; OnJukeboxFolderChanged(); } }
        }

        public string SkinFolder {
            get { return _skinFolder; }
            set { if (_skinFolder != value) { _skinFolder = value; OnSkinFolderChanged(); } }
        }

        /// <summary>
        /// Setting either the width or the height raises the same ImageSizeChanged event.
        /// </summary>
        public int ImageWidth {
            get { return _imageWidth; }
            set { if (_imageWidth != value) { _imageWidth = value; OnImageSizeChanged(); } }
        }

        public int ImageHeight {
            get { return _imageHeight; }
            set { if (_imageHeight != value) { _imageHeight = value; OnImageSizeChanged(); } }
        }

        public string ImageFileName {
            get { return _imageFileName; }
			set { _imageFileName = value;} 
		}

        public string CoverImageFileName {
            get { return _coverImageFileName; }
            set { _coverImageFileName = value; }
        }

        [TypeConverter(typeof(YamjDetailListConverter))]
        public YamjDetail CoverImage {
            get { return _coverImage; }
            set { _coverImage = value; }
        }

        public int ImageQuality {
            get { return _imageQuality; }
            set { _imageQuality = value;} 
		}
        
        /// <summary>
        /// Clamps the value into 0 to ImageWidth - WatermarkWidth. With 1280 and 150, an input of
        /// 1200 becomes 1130 and -5 becomes 0. The clamp happens only here, so a later size change
        /// does not move a stored position. The event fires even when the value is unchanged.
        /// </summary>
        public int WatermarkX {
            get { return _watermarkX; }
            set { 
				int watermarkX = value;
				if (watermarkX < 0) { watermarkX = 0; }
				if (watermarkX > ImageWidth - WatermarkWidth) { watermarkX = ImageWidth - WatermarkWidth; }
				_watermarkX = watermarkX;
				OnWatermarkPositionChanged();
            }
        }

        /// <summary>
        /// The range is 0 to ImageHeight - WatermarkHeight. With 720 and 65 the upper limit is 655,
        /// so the default of 630 is kept.
        /// </summary>
        public int WatermarkY {
            get { return _watermarkY; }
            set { 
				int watermarkY = value;
				if (watermarkY < 0) { watermarkY = 0; }
				if (watermarkY > ImageHeight - WatermarkHeight) { watermarkY = ImageHeight - WatermarkHeight; }
				_watermarkY = watermarkY;
				OnWatermarkPositionChanged();
            }
        }

        /// <summary>
        /// Sets a minimum of 150 with no upper limit; 100 becomes 150.
        /// </summary>
        public int WatermarkWidth {
            get { return _watermarkWidth; }
            set { 
				int watermarkWidth = value;
				if (watermarkWidth < 150) { watermarkWidth = 150; }
				_watermarkWidth = watermarkWidth;
				OnWatermarkSizeChanged(); 
			}
        }

        /// <summary>
        /// Sets a minimum of 65 with no upper limit; 40 becomes 65.
        /// </summary>
        public int WatermarkHeight {
            get { return _watermarkHeight; }
            set { 
				int watermarkHeight = value;
				if (watermarkHeight < 65) { watermarkHeight = 65; }
				_watermarkHeight = watermarkHeight;
				OnWatermarkSizeChanged(); 
			}
        }

        public bool ProcessAllTitiles {
            get { return _processAllTitles; }
            set { _processAllTitles = value;}
        }

        /// <summary>
        /// Keeps the value between 0 and 20; 25 becomes 20 and -3 becomes 0.
        /// </summary>
        public int OverscanAdjustment {
            get { return _overscanAdjustment; }
            set { 
				int overscanAdjustment = value;
				if (overscanAdjustment < 0) { overscanAdjustment = 0; }
				if (overscanAdjustment > 20) { overscanAdjustment = 20; }
				_overscanAdjustment = overscanAdjustment;
				OnOverscanAdjustmentChanged();
			}
        }


		/// <summary>
		/// The custom add calls the new handler once right away, so a subscriber sees the current
		/// state without waiting for a change. The private event holds the real handler list, and
		/// remove does not call the handler.
		/// </summary>
		public event EventHandler JukeboxFolderChanged { 
			add { _jukeboxFolderChanged += value; value(this, EventArgs.Empty); }
			remove { _jukeboxFolderChanged -= value; }
		}
		private event EventHandler _jukeboxFolderChanged;

		public event EventHandler SkinFolderChanged { 
			add { _skinFolderChanged += value; value(this, EventArgs.Empty); }
			remove { _skinFolderChanged -= value; }
		}
		private event EventHandler _skinFolderChanged;

		public event EventHandler WatermarkPositionChanged { 
			add { _watermarkPositionChanged += value; value(this, EventArgs.Empty); }
			remove { _watermarkPositionChanged -= value; }
		}
		private event EventHandler _watermarkPositionChanged;

		public event EventHandler WatermarkSizeChanged { 
			add { _watermarkSizeChanged += value; value(this, EventArgs.Empty); }
			remove { _watermarkSizeChanged -= value; }
		}
		private event EventHandler _watermarkSizeChanged;

		public event EventHandler ImageSizeChanged { 
			add { _imageSizeChanged += value; value(this, EventArgs.Empty); }
			remove { _imageSizeChanged -= value; }
		}
		private event EventHandler _imageSizeChanged;

		public event EventHandler OverscanAdjustmentChanged { 
			add { _overscanAdjustmentChanged += value; value(this, EventArgs.Empty); }
			remove { _overscanAdjustmentChanged -= value; }
		}
		private event EventHandler _overscanAdjustmentChanged;

	
        /// <summary>
        /// The private event is null while it has no handlers, which is why each raiser checks
        /// before calling.
        /// </summary>
        private void OnJukeboxFolderChanged() {
            if (_jukeboxFolderChanged != null) { _jukeboxFolderChanged(this, EventArgs.Empty); }
        }

        private void OnSkinFolderChanged() {
            if (_skinFolderChanged != null) { _skinFolderChanged(this, EventArgs.Empty); }
        }

        private void OnWatermarkPositionChanged() {
            if (_watermarkPositionChanged != null) { _watermarkPositionChanged(this, EventArgs.Empty); }
        }

        private void OnWatermarkSizeChanged() {
            if (_watermarkSizeChanged != null) { _watermarkSizeChanged(this, EventArgs.Empty); }
        }

        private void OnImageSizeChanged() {
            if (_imageSizeChanged != null) { _imageSizeChanged(this, EventArgs.Empty); }
        }

        private void OnOverscanAdjustmentChanged() {
            if (_overscanAdjustmentChanged != null) { _overscanAdjustmentChanged(this, EventArgs.Empty); }
        }

        /// <summary>
        /// The order matters. Image size is read first, then watermark size, then watermark
        /// position, so the position clamp uses the loaded sizes rather than the defaults. A value
        /// missing from the key leaves its default in place.
        /// </summary>
        private void ReadValuesFromRegistry() {
            var regKey = Registry.CurrentUser.OpenSubKey("Software\\YamjToMede8er");
            if(regKey == null) { return; }
            if (regKey.GetValue("JukeboxFolder") != null) {
                JukeboxFolder = (string)regKey.GetValue("JukeboxFolder");
            }
            if (regKey.GetValue("SkinFolder") != null) {
                SkinFolder = (string)regKey.GetValue("SkinFolder");
            }
            if (regKey.GetValue("ImageFileName") != null) {
                ImageFileName = (string)regKey.GetValue("ImageFileName");
            }
            if (regKey.GetValue("CoverImageFileName") != null) {
                CoverImageFileName = (string)regKey.GetValue("CoverImageFileName");
            }
            // The cover is stored by Name. A name that matches no entry leaves the current choice,
            // which is "None" by default.
            if (regKey.GetValue("CoverImageElement") != null) {
                string val = (string)regKey.GetValue("CoverImageElement");
                foreach (YamjDetail detail in _yamjDetailList) {
                    if (detail.Name == val) { CoverImage = detail; break; }
                }
            }                        
            // The int casts expect DWORD values, which SaveValuesToRegistry writes. A value stored
            // as a string would make the cast throw InvalidCastException.
            if (regKey.GetValue("ImageWidth") != null) {
                ImageWidth = (int)regKey.GetValue("ImageWidth");
            }
            if (regKey.GetValue("ImageHeight") != null) {
                ImageHeight = (int)regKey.GetValue("ImageHeight");
            }
            if (regKey.GetValue("ImageQuality") != null) {
                ImageQuality = (int)regKey.GetValue("ImageQuality");
            }
            if (regKey.GetValue("WatermarkWidth") != null) {
                WatermarkWidth = (int)regKey.GetValue("WatermarkWidth");
            }
            if (regKey.GetValue("WatermarkHeight") != null) {
                WatermarkHeight = (int)regKey.GetValue("WatermarkHeight");
            }
            if (regKey.GetValue("WatermarkLeft") != null) {
                WatermarkX = (int)regKey.GetValue("WatermarkLeft");
            }
            if (regKey.GetValue("WatermarkTop") != null) {
                WatermarkY = (int)regKey.GetValue("WatermarkTop");
            }
            // SetValue stores a bool as the text "True" or "False". Upper-casing before the
            // compare accepts any casing, and any other text reads as false.
            if (regKey.GetValue("ProcessAllTitles") != null) {
                string val = (string)regKey.GetValue("ProcessAllTitles");
				ProcessAllTitiles = (val.ToUpper() == "TRUE");
            }
            if (regKey.GetValue("OverscanAdjustment") != null) {
                OverscanAdjustment = (int)regKey.GetValue("OverscanAdjustment");
            }

            regKey.Close();
        }

        /// <summary>
        /// Opens the key for writing, or creates it if it is missing. Empty strings and
        /// non-positive sizes or quality are skipped, which leaves any earlier stored value in
        /// place. Position, the flag and overscan are always written, including zero.
        /// </summary>
        private void SaveValuesToRegistry() {
            var regKey = Registry.CurrentUser.OpenSubKey("Software\\YamjToMede8er", true) ?? 
                         Registry.CurrentUser.CreateSubKey("Software\\YamjToMede8er");
            if (regKey != null) {
                if (!string.IsNullOrEmpty(JukeboxFolder)) { regKey.SetValue("JukeboxFolder", JukeboxFolder); }
                if (!string.IsNullOrEmpty(SkinFolder)) { regKey.SetValue("SkinFolder", SkinFolder); }
                if (!string.IsNullOrEmpty(ImageFileName)) { regKey.SetValue("ImageFileName", ImageFileName); }
                if (!string.IsNullOrEmpty(CoverImageFileName)) { regKey.SetValue("CoverImageFileName", CoverImageFileName); }
                if (CoverImage != null) { regKey.SetValue("CoverImageElement", CoverImage.Name); }
                if (ImageWidth > 0) { regKey.SetValue("ImageWidth", ImageWidth); }
                if (ImageHeight > 0) { regKey.SetValue("ImageHeight", ImageHeight); }
                if (ImageQuality > 0) { regKey.SetValue("ImageQuality", ImageQuality); }
                if (WatermarkWidth > 0) { regKey.SetValue("WatermarkWidth", WatermarkWidth); }
                if (WatermarkHeight > 0) { regKey.SetValue("WatermarkHeight", WatermarkHeight); }
                regKey.SetValue("WatermarkLeft", WatermarkX);
                regKey.SetValue("WatermarkTop", WatermarkY);
                // A bool is not an int, so SetValue stores its string form, which
                // ReadValuesFromRegistry then compares as text.
                regKey.SetValue("ProcessAllTitles", ProcessAllTitiles);
                regKey.SetValue("OverscanAdjustment", OverscanAdjustment);
                regKey.Close();
            }
        }
        
    }

    static class Program {

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for COM-based features such as the
        /// clipboard and common dialogs.
        /// </summary>
        [STAThread]
        static void Main() {
            // Application.Run shows the form and processes messages until that form closes.
            Application.Run(new frmMain());
        }

    }

}
