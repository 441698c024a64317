/*
 * Stages of a move screen: source, item scan, and destination.
 */
using CalteZo.AllOrdersMobile.Classes;


namespace CalteZo.AllOrdersMobile.Classes
{
    public enum MoveScreen
    {
        From,
        ItemScan,
        To
    }
}
