/*
 * Holds the identity and settings of one acquisition device; every value is fixed by the
 * constructor and read back through getters, and only StoredDataType can be changed afterwards.
 */
namespace Agilent.MassMelvavelmetry.Acquisition
{
    internal class DeviceInfo
    {
        private int m_DeviceID;
        private string m_Name;
        private string m_ModelNumber;
        private int m_OrdinalNumber;
        /// <summary>
        /// The empty-string default never survives, since the only constructor overwrites it with
        /// its argument, which may be null.
        /// </summary>
        private string m_SerialNumber = "";
        private int m_Type;
        private int m_StoredDataType;
        private double m_Delay;

        /// <summary>
        /// Stores each argument as given, with no null checks on the strings and no range checks on
        /// the numbers.
        /// </summary>
        public DeviceInfo(int DeviceID, string Name, string ModelNumber, int OrdinalNumber,
              string SerialNumber, int Type, int StoredDataType, double Delay)
        {
            m_DeviceID = DeviceID;
            m_Name = Name;
            m_ModelNumber = ModelNumber;
            m_OrdinalNumber = OrdinalNumber;
            m_SerialNumber = SerialNumber;
            m_Type = Type;
            m_StoredDataType = StoredDataType;
            m_Delay = Delay;
        }

        public int DeviceID
        {
            get { return m_DeviceID; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        public string ModelNumber
        {
            get { return m_ModelNumber; }
        }

        public int OrdinalNumber
        {
            get
            {
                return m_OrdinalNumber;
            }
        }

        public string SerialNumber
        {
            get
            {
                return m_SerialNumber;
            }
        }

        public int Type
        {
            get
            {
                return m_Type;
            }
        }

        public int StoredDataType
        {
            get
            {
                return m_StoredDataType;
            }

            // This setter is the only way to change a DeviceInfo after construction; every other
            // property is read-only.
            set
            {
                m_StoredDataType = value;
            }
        }

        public double Delay
        {
            get
            {
                return m_Delay;
            }
        }

    }
}
