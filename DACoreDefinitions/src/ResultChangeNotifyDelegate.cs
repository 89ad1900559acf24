
/*
 * Defines a callback receiving the changed IResult and a boolean wasAdded flag.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public delegate void ResultChangeNotifyDelegate(IResult changedResult, bool wasAdded);
}
