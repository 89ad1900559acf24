using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>Units and value types of the x and y values of a data object.</summary>
    [Serializable]
    public class DataUnits : IDataUnits
    {
        private DataUnit m_xUnit;
        private DataUnit m_yUnit;
        private DataValueType m_xValueType;
        private DataValueType m_yValueType;
        private bool m_checkingSuspended;

        public DataUnit XUnit { get { return m_xUnit; } set { m_xUnit = value; } }
        public DataUnit YUnit { get { return m_yUnit; } set { m_yUnit = value; } }
        public DataValueType XValueType { get { return m_xValueType; } set { m_xValueType = value; } }
        public DataValueType YValueType { get { return m_yValueType; } set { m_yValueType = value; } }

        public bool HasChanged { get { return false; } }
        public bool CheckingSuspended { get { return m_checkingSuspended; } set { m_checkingSuspended = value; } }
        public void MakeConsistent() { }

        public DataUnits Clone() { return (DataUnits)MemberwiseClone(); }
        IDataUnits IDataUnits.Clone() { return Clone(); }
        object ICloneable.Clone() { return Clone(); }
    }
}
