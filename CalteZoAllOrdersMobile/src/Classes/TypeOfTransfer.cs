/*
 * Enums for the transfer target kind, the scan mode, and the auto-fill source field.
 */
namespace CalteZo.AllOrdersMobile.Classes
{
    public enum TypeOfTransfer
    {
        Bin,
        Location
    }

        public enum ScanMode
    {
        /// <summary>
        /// Normal is 0, so it is the default for unset fields.
        /// </summary>
        Normal = 0,
        Continuous = 1
    }

        public enum AutoFill
        {
            Off,
            UPC,
            MfgPartNo,
            FullName,
            Name
        } 

}
