/*
 * Supplies a counted list of markers, each read as x, y and a Marker through ref parameters.
 */
namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    public interface IMarkerData
    {
        bool DisplayMarker(int index);
        int GetCount();
        void GetMarker(int index, ref double x, ref double y, ref Marker marker);
    }
}
