/*
 * Actions a user can apply to a scanned item, each paired with a display label through
 * EnumDescription.
 */
namespace CalteZo.AllOrdersMobile.Classes
{
    public enum ItemActions
    {
        [EnumDescription("Move To Bin")] MoveBin = 0,
        [EnumDescription("Move Partially To Bin")] MovePartiallyToBin = 1,
        [EnumDescription("Transfer To Location")] TransferToLocation = 2,
        /// <summary>
        /// The label is shortened, unlike the member name.
        /// </summary>
        [EnumDescription("Trans Partially To Loc")] TransferPartiallyToLocation = 3,
        [EnumDescription("Add to Inventory")] AddToInventory = 4,
        [EnumDescription("Deduct From Inventory")] DeductFromInventory = 5,
    }
}
