/*
 * Enums for adjustment screen steps, row actions and result statuses.
 */
using CalteZo.AllOrdersMobile.AOWebServicesReference;

namespace CalteZo.AllOrdersMobile.Classes
{
    public enum AdjustScreenStep
    {
        LocationPick,
        ItemScan
    }

    public enum AdjustAction
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 names no member.
        /// </summary>
        Insert = 1, 
        Update = 2, 
        Delete = 3
    }
    
    public enum AdjustmentStatus
    {
        NONE = 0,
        ERROR = 1, 
        CREATED = 2, 
        SUCCESS = 3, 
        MESSAGE = 4
    }
}
