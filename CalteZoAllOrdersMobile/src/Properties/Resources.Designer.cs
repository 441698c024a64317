namespace CalteZo.AllOrdersMobile.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CalteZo.AllOrdersMobile.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AdjustmentsDeleteError {
            get {
                return ResourceManager.GetString("AdjustmentsDeleteError", resourceCulture);
            }
        }
        
        internal static string AdjustmentsDeleteSuccess {
            get {
                return ResourceManager.GetString("AdjustmentsDeleteSuccess", resourceCulture);
            }
        }
        
        internal static string BinNotFoundOnSync {
            get {
                return ResourceManager.GetString("BinNotFoundOnSync", resourceCulture);
            }
        }
        
        internal static string BinNotScanned {
            get {
                return ResourceManager.GetString("BinNotScanned", resourceCulture);
            }
        }
        
        internal static string CancelAdjustment {
            get {
                return ResourceManager.GetString("CancelAdjustment", resourceCulture);
            }
        }
        
        internal static string CancelAdjustmentTitle {
            get {
                return ResourceManager.GetString("CancelAdjustmentTitle", resourceCulture);
            }
        }
        
        internal static string FindResultsGetGridItems {
            get {
                return ResourceManager.GetString("FindResultsGetGridItems", resourceCulture);
            }
        }
        
        internal static string FindResultsSelectAction {
            get {
                return ResourceManager.GetString("FindResultsSelectAction", resourceCulture);
            }
        }
        
        internal static string FindResultsSelectedItemDetails {
            get {
                return ResourceManager.GetString("FindResultsSelectedItemDetails", resourceCulture);
            }
        }
        
        internal static string FindResultsSelectItem {
            get {
                return ResourceManager.GetString("FindResultsSelectItem", resourceCulture);
            }
        }
        
        internal static string FormAdjust_DefaultBinNotFound {
            get {
                return ResourceManager.GetString("FormAdjust_DefaultBinNotFound", resourceCulture);
            }
        }
        
        internal static string ItemNotFoundOnSync {
            get {
                return ResourceManager.GetString("ItemNotFoundOnSync", resourceCulture);
            }
        }
        
        internal static string LocalSyncFailed {
            get {
                return ResourceManager.GetString("LocalSyncFailed", resourceCulture);
            }
        }
        
        internal static string LocationNotSelected {
            get {
                return ResourceManager.GetString("LocationNotSelected", resourceCulture);
            }
        }

        internal static string MoreThanOneAdjustmentEdit {
            get {
                return ResourceManager.GetString("MoreThanOneAdjustmentEdit", resourceCulture);
            }
        }

        internal static byte[] NCbeep {
            get {
                object obj = ResourceManager.GetObject("NCbeep", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] NCwarn {
            get {
                object obj = ResourceManager.GetObject("NCwarn", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static string NoAdjustmentsSelectedToDelete {
            get {
                return ResourceManager.GetString("NoAdjustmentsSelectedToDelete", resourceCulture);
            }
        }
        
        internal static string NoAdjustmentsSelectedToEdit {
            get {
                return ResourceManager.GetString("NoAdjustmentsSelectedToEdit", resourceCulture);
            }
        }
        
        internal static string NoAdjustmentsToDelete {
            get {
                return ResourceManager.GetString("NoAdjustmentsToDelete", resourceCulture);
            }
        }
        
        internal static string NoAdjustmentsToEdit {
            get {
                return ResourceManager.GetString("NoAdjustmentsToEdit", resourceCulture);
            }
        }
        
        internal static string NoAdjustmentToSave {
            get {
                return ResourceManager.GetString("NoAdjustmentToSave", resourceCulture);
            }
        }
        
        internal static string NoItemAvailableByLotSer {
            get {
                return ResourceManager.GetString("NoItemAvailableByLotSer", resourceCulture);
            }
        }
        
        internal static string NoItemInventoryByItemId {
            get {
                return ResourceManager.GetString("NoItemInventoryByItemId", resourceCulture);
            }
        }
        
        internal static string NoPendingAdjustments {
            get {
                return ResourceManager.GetString("NoPendingAdjustments", resourceCulture);
            }
        }
        
        internal static string NoPendingItems {
            get {
                return ResourceManager.GetString("NoPendingItems", resourceCulture);
            }
        }
        
        internal static string NothingScannedError {
            get {
                return ResourceManager.GetString("NothingScannedError", resourceCulture);
            }
        }
        
        internal static string QtyEmpty {
            get {
                return ResourceManager.GetString("QtyEmpty", resourceCulture);
            }
        }
        
        internal static string QtyNegative {
            get {
                return ResourceManager.GetString("QtyNegative", resourceCulture);
            }
        }
        
        internal static string QtyNegativeTitle {
            get {
                return ResourceManager.GetString("QtyNegativeTitle", resourceCulture);
            }
        }
        
        internal static string QtyNotNumeric {
            get {
                return ResourceManager.GetString("QtyNotNumeric", resourceCulture);
            }
        }
        
        internal static string QtyNotNumericTitle {
            get {
                return ResourceManager.GetString("QtyNotNumericTitle", resourceCulture);
            }
        }
        
        internal static string QtyOverLimit {
            get {
                return ResourceManager.GetString("QtyOverLimit", resourceCulture);
            }
        }
        
        internal static string QtyOverLimitTitle {
            get {
                return ResourceManager.GetString("QtyOverLimitTitle", resourceCulture);
            }
        }
        
        internal static string QtyTextBoxEmpty {
            get {
                return ResourceManager.GetString("QtyTextBoxEmpty", resourceCulture);
            }
        }
        
        internal static string SameFromToLocation {
            get {
                return ResourceManager.GetString("SameFromToLocation", resourceCulture);
            }
        }
        
        internal static string ScansSubmissionError {
            get {
                return ResourceManager.GetString("ScansSubmissionError", resourceCulture);
            }
        }
        
        internal static string ScansSubmissionErrorHint {
            get {
                return ResourceManager.GetString("ScansSubmissionErrorHint", resourceCulture);
            }
        }
        
        internal static string ScansSubmissionException {
            get {
                return ResourceManager.GetString("ScansSubmissionException", resourceCulture);
            }
        }
        
        internal static string ScansSubmissionSuccess {
            get {
                return ResourceManager.GetString("ScansSubmissionSuccess", resourceCulture);
            }
        }
        
        internal static string ScanTextBoxEmpty {
            get {
                return ResourceManager.GetString("ScanTextBoxEmpty", resourceCulture);
            }
        }
        
        internal static string SelectFilter {
            get {
                return ResourceManager.GetString("SelectFilter", resourceCulture);
            }
        }
        
        internal static string SQLiteError {
            get {
                return ResourceManager.GetString("SQLiteError", resourceCulture);
            }
        }
        
        internal static string SyncResultFail {
            get {
                return ResourceManager.GetString("SyncResultFail", resourceCulture);
            }
        }
        
        internal static string SyncTablesEmpty {
            get {
                return ResourceManager.GetString("SyncTablesEmpty", resourceCulture);
            }
        }
        
        internal static string ToBinNotScanned {
            get {
                return ResourceManager.GetString("ToBinNotScanned", resourceCulture);
            }
        }
    }
}
