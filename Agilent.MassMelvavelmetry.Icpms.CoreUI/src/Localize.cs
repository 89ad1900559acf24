/*
 * Replaces the built-in strings of the Infragistics print preview and grid controls with localized
 * strings from resources embedded in this assembly. Each method loads the resource set for
 * Application.CurrentCulture and passes every key and value pair to that control library's string
 * customizer.
 */
using System.Windows.Forms;
using System.Resources;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Printing;

namespace Agilent.MassMelvavelmetry.Icpms
{
    public sealed class Localize
    {
        private Localize()
        {
        }
        public static void LocalizeUltraPrintPreview()
        {
            ResourceManager localizationResourceManager = new System.Resources.ResourceManager(
                "Agilent.MassMelvavelmetry.Icpms.UltraWinPrintPreviewDialog.strings", 
                typeof(Localize).Assembly);
            // With tryParents false there is no fallback to a parent culture. A null result
            // therefore leaves the library's own strings in place.
            ResourceSet resSet = localizationResourceManager.GetResourceSet(Application.CurrentCulture, true, false);
            if (resSet != null)
            {
                foreach (System.Collections.DictionaryEntry entry in resSet)
                {
                    // The casts require every entry in the resource file to be a string; any other
                    // value type throws here.
                    Infragistics.Win.Printing.Resources.Customizer.SetCustomizedString((string)entry.Key, (string)entry.Value);
                 }
            }
        }
        public static void LocalizeUltraGrid()
        {
            ResourceManager localizationResourceManager = new ResourceManager(
                "Agilent.MassMelvavelmetry.Icpms.UltraWinGrid.strings",
                typeof( Localize ).Assembly );
            ResourceSet resSet = localizationResourceManager.GetResourceSet(Application.CurrentCulture, true, false);
            if (resSet != null)
            {
                foreach (System.Collections.DictionaryEntry entry in resSet)
                {
                    Infragistics.Win.UltraWinGrid.Resources.Customizer.SetCustomizedString((string)entry.Key, (string)entry.Value);
                }
            }

        }
    }
}
