/*
 * Holds five integer company settings, each kept in its own private field and read or written
 * through a matching property with no checks or side effects.
 */
namespace CalteZo.AllOrdersMobile.Classes {
    public class CompanyPreferenceContainer {

        #region Private Fields

        /// <summary>
        /// Each field is 0 on a new instance until its property is set, and nothing limits the
        /// range, so negative or large values are stored unchanged.
        /// </summary>
        private int m_AllowNegativeInventory;
        private int m_DenyMoreThanOrdered;
        private int m_RMAInAvailable;
        private int m_InTranInAvailable;
        private int m_DenyReceivingMoreThanOrdered;

        #endregion Private Fields

        #region Public Properties

        public int AllowNegativeInventory {
            get { return m_AllowNegativeInventory; }
            set { m_AllowNegativeInventory = value; }
        }

        public int DenyMoreThanOrdered {
            get { return m_DenyMoreThanOrdered; }
            set { m_DenyMoreThanOrdered = value; }
        }

        public int RMAInAvailable {
            get { return m_RMAInAvailable; }
            set { m_RMAInAvailable = value; }
        }

        public int InTranInAvailable {
            get { return m_InTranInAvailable; }
            set { m_InTranInAvailable = value; }
        }

        /// <summary>
        /// Uses its own field, separate from DenyMoreThanOrdered, so setting one never changes the
        /// other.
        /// </summary>
        public int DenyReceivingMoreThanOrdered {
            get { return m_DenyReceivingMoreThanOrdered; }
            set { m_DenyReceivingMoreThanOrdered = value; }
        }

        #endregion Public Properties

    }
}
