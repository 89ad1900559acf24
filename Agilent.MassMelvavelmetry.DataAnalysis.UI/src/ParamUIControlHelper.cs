using System.Collections.Generic;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Label texts of the settings panels taken from the parameter sets.
    /// </summary>
    internal static class ParamUIControlHelper
    {
        /// <summary>
        /// Every label inside the control whose Tag is the key of a parameter of the set shows
        /// that parameter's display name; other labels keep their text.
        /// </summary>
        internal static void SetUIControlLables(Control control, IParameterSet parameterSet)
        {
            foreach (Control child in control.Controls)
            {
                string key = child.Tag as string;
                if (child is Label && key != null)
                {
                    try
                    {
                        IParameter parameter = parameterSet[key];
                        if (parameter != null)
                        {
                            child.Text = parameter.DisplayName;
                        }
                    }
                    catch (KeyNotFoundException)
                    {
                    }
                }
                SetUIControlLables(child, parameterSet);
            }
        }
    }
}
