using System.IO;
using System.Xml.Serialization;

namespace CalteZo.AllOrdersMobile
{
    /// <summary>
    /// The user's settings, kept in the App_Config.xml file beside the executable. The login
    /// fields and SavedAction carry over to the next start; the company preferences are applied
    /// again at each login.
    /// </summary>
    public class Settings
    {
        public string WebServiceUrl { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }

        private short savedAction = -1;
        /// <summary>
        /// The Action whose work is saved in the SavedData folder, or -1 when nothing is saved.
        /// It is written to the file at once, so a start after a failed restore skips the prompt.
        /// </summary>
        public short SavedAction
        {
            get { return savedAction; }
            set
            {
                savedAction = value;
                // While the file is being read this object is not the current settings yet.
                if (AppContext.Settings == this)
                    Save();
            }
        }

        public bool PickAutoFill { get; set; }
        public bool PickAutoScan { get; set; }
        public bool PickHideAvailableButton { get; set; }
        /// <summary>
        /// The item field that fills the pick scan box: 0 none, 1 UPC, 2 MftgPartNumber,
        /// 3 FullName, 4 Name (the values of Classes.AutoFill).
        /// </summary>
        public int AutoFill { get; set; }
        public int WarehouseFindNoRows { get; set; } = 10;
        public int PendingAdjustmentsNoRows { get; set; } = 10;
        public bool WarehouseAutoScan { get; set; }
        public string WarehouseStartScanWith { get; set; }
        public string RecognizeScan { get; set; }
        public bool ScanAutoScan { get; set; }
        public bool ScanScanBin { get; set; }
        public bool ScanSeekItem { get; set; }
        public bool CountAutoScan { get; set; }
        public bool CountAutoCheck { get; set; }
        public bool CountHideCurrentQty { get; set; }
        public bool ScanGS1 { get; set; }
        public bool ClearCache { get; set; }

        private static string FileName
        {
            get { return AppContext.ProgramFolder + "\\App_Config.xml"; }
        }

        /// <summary>
        /// Reads the settings file, or gives the defaults when there is none yet.
        /// </summary>
        internal static Settings Load()
        {
            if (!File.Exists(FileName))
                return new Settings();
            using (StreamReader reader = new StreamReader(FileName))
                return (Settings)new XmlSerializer(typeof(Settings)).Deserialize(reader);
        }

        internal void Save()
        {
            using (StreamWriter writer = new StreamWriter(FileName))
                new XmlSerializer(typeof(Settings)).Serialize(writer, this);
        }
    }
}
