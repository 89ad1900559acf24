namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties
{
    /// <summary>
    ///  <summary>
    ///    A strongly-typed resource class, for looking up localized strings, etc.
    ///  </summary>
    ///</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() { }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter the dilution factor used during sample preparation. ISTD recoveries are corrected by the dilution factor..
        /// </summary>
        internal static string DilutionDlgTextBase
        {
            get
            {
                return ResourceManager.GetString("DilutionDlgTextBase", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ERROR
        {
            get
            {
                object obj = ResourceManager.GetObject("ERROR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ERROR_BW
        {
            get
            {
                object obj = ResourceManager.GetObject("ERROR_BW", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FLAG_BW
        {
            get
            {
                object obj = ResourceManager.GetObject("FLAG_BW", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FLAG_RED
        {
            get
            {
                object obj = ResourceManager.GetObject("FLAG_RED", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Internal Standard Concentration Level.
        /// </summary>
        internal static string IstdConcLevelCaption
        {
            get
            {
                return ResourceManager.GetString("IstdConcLevelCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Internal Standard Concentration.
        /// </summary>
        internal static string IstdConcSpecificCaption
        {
            get
            {
                return ResourceManager.GetString("IstdConcSpecificCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to (Auto Review reached the last compound based on the given selection filter; select another compound/replicate to continue).
        /// </summary>
        internal static string Msg_AutoReviewReachedLastCompoundSelectCompound
        {
            get
            {
                return ResourceManager.GetString("Msg_AutoReviewReachedLastCompoundSelectCompound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to (Auto Review reached the last sample based on the given selection filter; select another sample to continue).
        /// </summary>
        internal static string Msg_AutoReviewReachedLastPleaseSelectSample
        {
            get
            {
                return ResourceManager.GetString("Msg_AutoReviewReachedLastPleaseSelectSample", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Clearing an parameter value sets the parameter&apos;s value to its default state..
        /// </summary>
        internal static string Msg_ClearCustomParam
        {
            get
            {
                return ResourceManager.GetString("Msg_ClearCustomParam", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The Dilution Factor entered is not a valid integer..
        /// </summary>
        internal static string Msg_DilutionInvalidValue
        {
            get
            {
                return ResourceManager.GetString("Msg_DilutionInvalidValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The valid range is from 0 to 1000000..
        /// </summary>
        internal static string Msg_DilutionRangeError
        {
            get
            {
                return ResourceManager.GetString("Msg_DilutionRangeError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The value must equal zero or match the following pattern.
        ///[+]##[#].##[#][E##]
        ///
        ///Where:
        ///- [],  char type optional but must be one of the following combinations:  &apos;+&apos;,  &apos;E&apos;  &apos;+E&apos; or &apos;EE&apos;
        ///- #, is an integer digit, constrained to a range 0-9
        ///-  .,  is the period digit separator
        ///
        ///The first internal standard concentration digit must be in a range from 1-9..
        /// </summary>
        internal static string Msg_ISTDConcError
        {
            get
            {
                return ResourceManager.GetString("Msg_ISTDConcError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No internal standards exist that correspond to the ISTD Name or ISTD Mass value you entered. Be sure to select the correct value from the drop-down list, which contains all of the valid ISTD values in the acquisition method..
        /// </summary>
        internal static string Msg_NoIstd
        {
            get
            {
                return ResourceManager.GetString("Msg_NoIstd", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;Not Normalization&gt;.
        /// </summary>
        internal static string Msg_NotNormalization
        {
            get
            {
                return ResourceManager.GetString("Msg_NotNormalization", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You cannot paste data into the active cell because the selected clipboard data does not match the valid drop-down menu types. Instead, select the correct menu option..
        /// </summary>
        internal static string Msg_PasteComboBoxError
        {
            get
            {
                return ResourceManager.GetString("Msg_PasteComboBoxError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to  are invalid..
        /// </summary>
        internal static string Msg_PasteErrorExplain
        {
            get
            {
                return ResourceManager.GetString("Msg_PasteErrorExplain", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to You cannot paste data into the column because the selected clipboard data does not conform to the valid data values for the column. Choose another paste option or edit the data..
        /// </summary>
        internal static string Msg_PasteInvalidDataValueError
        {
            get
            {
                return ResourceManager.GetString("Msg_PasteInvalidDataValueError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This compound has an internal standard correction. The values for internal standard concentration per level will be applied to Specific Concentration. If this change is undesired, it can be reset by using the shortcut menu option. Alternatively, you can turn off the custom levels by selecting the appropriate FQ Options advanced setting..
        /// </summary>
        internal static string Msg_ResetSpecificConc
        {
            get
            {
                return ResourceManager.GetString("Msg_ResetSpecificConc", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to (&lt;None&gt;).
        /// </summary>
        internal static string NoneKeywordCaption
        {
            get
            {
                return ResourceManager.GetString("NoneKeywordCaption", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Correct Dilution.
        /// </summary>
        internal static string Prompt_CorrectDilutionCal
        {
            get
            {
                return ResourceManager.GetString("Prompt_CorrectDilutionCal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Store Internal Standard Conentration Levels.
        /// </summary>
        internal static string Prompt_ISTDReferenceFile
        {
            get
            {
                return ResourceManager.GetString("Prompt_ISTDReferenceFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Internal Standard Concentration Level order.
        ///
        ///IS Nominal Mass, IS Name  Conc1   Conc2   Conc3   Conc4   Conc5   Conc6   Conc7.
        /// </summary>
        internal static string Prompt_SpecificOrder
        {
            get
            {
                return ResourceManager.GetString("Prompt_SpecificOrder", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reset Internal Standard Concentrations.
        /// </summary>
        internal static string Promt_ResetISTDReferenceFile
        {
            get
            {
                return ResourceManager.GetString("Promt_ResetISTDReferenceFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rejected .
        /// </summary>
        internal static string RejectedDisplayValue
        {
            get
            {
                return ResourceManager.GetString("RejectedDisplayValue", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rejected Replicates={0}.
        /// </summary>
        internal static string RejectRepCaptionFormat
        {
            get
            {
                return ResourceManager.GetString("RejectRepCaptionFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reps={0}.
        /// </summary>
        internal static string RepColumnCaptionFormat
        {
            get
            {
                return ResourceManager.GetString("RepColumnCaptionFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replicate Data Group={0}.
        /// </summary>
        internal static string RepGroupCaptionFormat
        {
            get
            {
                return ResourceManager.GetString("RepGroupCaptionFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        internal static string ReportedElementsType_All
        {
            get
            {
                return ResourceManager.GetString("ReportedElementsType_All", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to To filter the sample list, click the drop-down arrow to choose a single compound or  an internal standard to view its ISTD correction factor, CPS RSD, and Concentration RSD..
        /// </summary>
        internal static string RepotedElements_CellCaption_Fil
        {
            get
            {
                return ResourceManager.GetString("RepotedElements_CellCaption_Fil", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Subset= All.
        /// </summary>
        internal static string RepotedElements_CellCaption_Sel
        {
            get
            {
                return ResourceManager.GetString("RepotedElements_CellCaption_Sel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Samples={0}, Levels={1}.
        /// </summary>
        internal static string StatusTextFormat
        {
            get
            {
                return ResourceManager.GetString("StatusTextFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Samples={0}, Levels={1}.
        /// </summary>
        internal static string StatusTextFormatForCalGroup
        {
            get
            {
                return ResourceManager.GetString("StatusTextFormatForCalGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap STOP
        {
            get
            {
                object obj = ResourceManager.GetObject("STOP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Full Quant Outlier Summary.
        /// </summary>
        internal static string Title_FQOutlier
        {
            get
            {
                return ResourceManager.GetString("Title_FQOutlier", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Short Quant Outlier Summary.
        /// </summary>
        internal static string Title_SQOutlier
        {
            get
            {
                return ResourceManager.GetString("Title_SQOutlier", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Message.
        /// </summary>
        internal static string ToolTipTitle_Messages
        {
            get
            {
                return ResourceManager.GetString("ToolTipTitle_Messages", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Outliers.
        /// </summary>
        internal static string ToolTipTitle_Outliers
        {
            get
            {
                return ResourceManager.GetString("ToolTipTitle_Outliers", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to QC/ISTD Failure.
        /// </summary>
        internal static string ToolTipTitle_QC
        {
            get
            {
                return ResourceManager.GetString("ToolTipTitle_QC", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reported Elements.
        /// </summary>
        internal static string ToolTipTitle_ReportedElements
        {
            get
            {
                return ResourceManager.GetString("ToolTipTitle_ReportedElements", resourceCulture);
            }
        }
    }
}
