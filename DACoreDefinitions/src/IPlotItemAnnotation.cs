/*
 * Applies the annotation list stored under a key to chosen plot items in one color.
 */
using System.Drawing;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IPlotItemAnnotation
    {
        void SetPlotAnnotations(IPlotPreferences preferences, string annotationListKey, ItemsToAnnotate whichItems, Color annotationColor);
    }
}
