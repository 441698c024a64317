/*
 * Lists the warehouse operations a user can choose in the app.
 */
using System;

namespace CalteZo.AllOrdersMobile.Classes
{
    public enum Action
    {
        Receive,
        Ship,
        Count,
        Warehouse,
        BinTransfer,
        Adjust,
        Find,
        LocationTranfer
    }
}
