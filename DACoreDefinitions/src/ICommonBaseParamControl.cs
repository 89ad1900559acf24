/*
 * Lets a parameter control report whether an OK button press may continue.
 */
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface ICommonBaseParamControl
    {
        bool ContinueOKButtonPress();
    }
}
