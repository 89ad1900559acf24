namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>Typed access to the value parameters a parameter set holds under its keys, and the usual limits.</summary>
    internal static class PSetValues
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

        internal static CoreList<T> ListOf<T>(params T[] items)
        {
            return new CoreList<T>(items);
        }

        /// <summary>An empty range (no limits) of the given value type and unit.</summary>
        internal static IRange EmptyRange(DataValueType dvType, DataUnit unit)
        {
            MinMaxRange range = new MinMaxRange();
            range.DataValueType = dvType;
            range.DataUnit = unit;
            return range;
        }

        /// <summary>The range min to max of the given value type and unit.</summary>
        internal static IRange Range(double min, double max, DataValueType dvType, DataUnit unit)
        {
            MinMaxRange range = new MinMaxRange(min, max);
            range.DataValueType = dvType;
            range.DataUnit = unit;
            return range;
        }
    }
}
