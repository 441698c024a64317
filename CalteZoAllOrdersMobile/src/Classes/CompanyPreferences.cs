/*
 * Identifies per-company settings for the ship, receive, count and warehouse screens by explicit
 * integer codes, so each code stays fixed even if members are reordered.
 */
namespace CalteZo.AllOrdersMobile.Classes
{
    public enum CompanyPreferences
    {
        /// <summary>
        /// Explicit codes run from 0 to 16 with no gaps.
        /// </summary>
        AOM_ShipOrder_AutoFill = 0,
        AOM_ShipOrder_AutoFillItem = 1,
        AOM_ShipOrder_AutoScan = 2,
        AOM_WHS_FindGridSize = 3,
        AOM_WHS_PendingGridSize = 4,
        AOM_WHS_AutoScan = 5,
        AOM_WHS_StartScanWith = 6,
        AOM_WHS_ClearCache = 7,
        AOM_ReceiveOrder_AutoScan = 8,
        AOM_Count_AutoScan = 9,
        AOM_Count_AutoCheck = 10,
        AOM_Count_HideCurrentQty = 11,
        AOM_RecognizeScan = 12,
        AOM_ReceiveOrder_SeekItem = 13,
        AOM_ReceiveOrder_ScanBin = 14,
        AOM_ShipOrder_HideAvailableButton = 15,
        AOM_ScanGS1 = 16,
    }
}
