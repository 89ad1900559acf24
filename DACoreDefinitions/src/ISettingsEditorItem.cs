using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Describes a settings editor window: its titles, help strings, run buttons and the parameter
    /// sets it handles.
    /// </summary>
    public interface ISettingsEditorItem
    {
        string DisplayName { get; }
        string TitleName { get; }    // may be used as the second line on the title
        bool ShowInMenus { get; }

        string[] HelpStrings { get; }

        /// <summary>
        /// When false, RunButtonNames and the sorted lists are not used.
        /// </summary>
        bool RunButtonOperationDefined { get; }
        string[] RunButtonNames { get; }

        // don't really like this. But a simple arraylist of strings seems simpler to maintain with the PSetRef stuff
        // side affect is that size of PSetSortedLists == size of PSets (for most properties)  RunButtonParamSetIndex
        // deprecated
        string[] PSetUseKeyNames { get; }
        // lists are redundant, RunButtons are left-to-right, PSets are top-to-bottom.  So List[i][j] = RunButtonName[i] for ParameterSet[j]
        List<List<string>> PSetUseKeyNameLists  { get; }

        // which param sets are handled by the window
        PSetReferences[] PSets { get; }
        // lists are redundant, RunButtons are left-to-right, PSets are top-to-bottom.  So List[i][j] = RunButtonName[i] for ParameterSet[j]
        List<List<PSetReferences>> PSetSortedLists { get; }
        /// <summary>
        /// Class names and display names are parallel arrays and must stay the same length and
        /// order.
        /// </summary>
        string[] UIParamControlClassNames { get; }
        string[] UIParamControlClassDisplayNames { get; }
	}
}
