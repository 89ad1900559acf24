namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Display precisions per value type and unit; each is a parameter whose usage key names the pair.
    /// </summary>
    public interface IPSetPrecision : IParameterSet
    {
        IPrecisionInfo GetPrecisionInfo(DataValueType dvType, DataUnit units);

        void SetPrecisionInfo(DataValueType dvType, DataUnit units, IPrecisionInfo info);

        /// <summary>Reads the value type and unit back from a parameter's usage key.</summary>
        void ParseKey(string key, out DataValueType dvType, out DataUnit units);

        new IPSetPrecision Clone();
    }
}
