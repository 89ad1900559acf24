/*
 * A parameter holding a collection of ranges, checked against a limit made of one range and an
 * order flag. Single ranges and whole collections can be validated, with or without order checks.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IRangeCollectionParameter : IParameter, IConvertibleValueContainer
    {
        bool IsValueValid(IRange value, bool checkOrder);
        bool IsCollectionValid(RangeCollection value, bool checkOrder);

        RangeCollectionParameterLimit Limits { get; }
        void SetLimits(RangeCollectionParameterLimit limits);
        RangeCollection Value { get; set; }
        string ValueString(int maxValues, bool withUnits);
        RangeCollection DefaultValue { get; set; }
        bool Equals(IRangeCollectionParameter other);

        new IRangeCollectionParameter Clone ();
	}
}
