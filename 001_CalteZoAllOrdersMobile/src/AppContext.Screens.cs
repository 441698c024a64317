using System.Data;
using System.Windows.Forms;

namespace CalteZo.AllOrdersMobile
{
    /// <summary>
    /// The screens that AppContext hands on: the main form, and the pick screen that is kept
    /// while the same sales orders are picked.
    /// </summary>
    public static partial class AppContext
    {
        public static FormMain FormMainReference { get; set; }

        private static Controls.UserControlPickItems userControlPickItems;
        private static DataSet userControlPickItemsOrders;
        /// <summary>
        /// Built on the current order when first shown, and again for other sales orders.
        /// </summary>
        public static Controls.UserControlPickItems UserControlPickItems
        {
            get
            {
                if (userControlPickItems == null || userControlPickItemsOrders != DSSalesOrderInfo)
                {
                    userControlPickItems = new Controls.UserControlPickItems() { Dock = DockStyle.Fill };
                    userControlPickItemsOrders = DSSalesOrderInfo;
                }
                return userControlPickItems;
            }
        }
    }
}
