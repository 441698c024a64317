/*
 * Kinds of inventory adjustment: bin and location moves, whole-contents moves, additions and
 * deductions.
 */
using CalteZo.AllOrdersMobile.AOWebServicesReference;

using System.Data.SqlClient;
using System.Data.SQLite;

namespace CalteZo.AllOrdersMobile.Classes
{
    public enum AdjustmentType
    {
        BIN_MOVE,
        BIN_MOVE_ALL,
        LOCATION_MOVE,
        MOVE_LOC_BIN_ALL,
        ADD,
        DEDUCT
    }
}
