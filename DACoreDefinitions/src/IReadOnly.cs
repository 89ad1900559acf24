/*
 * Reports whether an object is read-only and returns a read-only form of it.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IReadOnly
    {
        bool IsReadOnly { get; }
        IReadOnly ReadOnly();
    }
}
