namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>Typed access to the value parameters a parameter set holds under its keys.</summary>
    internal static class ParameterSetValues
    {
        internal static T Get<T>(this ParameterSet set, string key)
        {
            return ((ValueParameter<T>)set.GetParameter(key)).Value;
        }

        internal static void Set<T>(this ParameterSet set, string key, T value)
        {
            ((ValueParameter<T>)set.GetParameter(key)).Value = value;
        }

        internal static DoubleParameterLimit AtLeast(double minimum, LimitType type)
        {
            return new DoubleParameterLimit(minimum, double.MaxValue, type, LimitType.NoLimit);
        }

        internal static DoubleParameterLimit Between(double minimum, double maximum)
        {
            return new DoubleParameterLimit(minimum, maximum, LimitType.Inclusive, LimitType.Inclusive);
        }

        internal static LongParameterLimit AtLeast(long minimum)
        {
            return new LongParameterLimit(minimum, long.MaxValue, LimitType.Inclusive, LimitType.NoLimit);
        }

        internal static LongParameterLimit Between(long minimum, long maximum)
        {
            return new LongParameterLimit(minimum, maximum, LimitType.Inclusive, LimitType.Inclusive);
        }
    }
}
