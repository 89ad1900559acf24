/*
 * Binds a report-export parameter set to a Windows Forms panel with three parts: export type,
 * export contents and export destination. The host assigns the sets through ParameterSets, which
 * keeps the first original/current pair of IPSetReportCommand objects and calls PopulateUIControl.
 * PopulateUIControl picks a dialog flavor from SelectedContents, lays out the group boxes and
 * fills the combos to match. Each edit handler writes straight into the current set. Destination
 * paths are normalized by CheckForTypeAndCorrectPath, which also records a path status.
 * CheckForChanges then compares the current set with the original, places the change and error
 * icons, and revalidates. A parameter set must be assigned before the type and delimiter handlers
 * run, because they use it without a null check.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Diagnostics;
   using System.Drawing;
   using System.IO;
   using System.Windows.Forms;

   /// <summary>
   /// This UI control allows you to export a window's data.
   /// </summary>
   public class ExportWindowDataControl : BasePrintExportControl, IParamControl
   {
      #region Data 
      /// <summary>
      /// Gates the Tm.Start trace lines written on entry to the IParamControl members; they appear
      /// only when the switch is at Info level or higher.
      /// </summary>
      private static TraceSwitch ts = new TraceSwitch("ExportWindowDataControl", "ExportWindowDataControl debugging");

      /// <summary>
      /// Message paired with the error icon and tooltip that CheckForChanges and
      /// ValidateCurrentParameterSet place on the destination text box.
      /// </summary>
      private string m_DestPathErrorMessage = String.Empty;
      /// <summary>
      /// Result of the last CheckForTypeAndCorrectPath run. It is Valid when the path was accepted
      /// as is, Fixed when it was rewritten, and Error when it was rejected. It is reset to Valid
      /// whenever the text box is cleared or disabled. IsCurrentSetValid reads it, and Error makes
      /// the whole control invalid.
      /// </summary>
      private FilenameStatus m_DestPathErrorStatus;

      /// <summary>
      /// Baseline copy of the parameters: the value every change icon and tooltip compares against.
      /// Handlers never write to it.
      /// </summary>
      private IPSetReportCommand m_OriginalParamSet;
      /// <summary>
      /// Working copy that every handler edits in place. The null checks on it throughout guard the
      /// period before ParameterSets has been assigned.
      /// </summary>
      private IPSetReportCommand m_CurrentParamSet;

      /// <summary>
      /// When false, CheckForChanges, CheckForChangesInFileType and OnValueChange skip all icon
      /// work. Values are still written into the current set, and validation still runs.
      /// </summary>
      private bool m_ShowErrorProviderIcons = true;

      /// <summary>
      /// Limits PartialDataChangeEvent from keystrokes to the first key press. Error or warning
      /// clears are the exception and raise it every time. Once set, this class never clears it
      /// again.
      /// </summary>
      private bool m_EventRaised = false;

      /// <summary>
      /// True only while PopulateUIControl runs. Setting control values there raises CheckedChanged
      /// and SelectedIndexChanged handlers, and this flag makes UpdateReportDestinationPath return
      /// at once so those handlers cannot rewrite the path halfway through population.
      /// </summary>
      private bool m_PopulatingControls = false;

      private bool m_OverrideDestinationPath_ShowError = false;

      /// <summary>
      /// Called when the type of export and checkboxes need reevaluated
      /// </summary>
      public OnSingleSelectChange SingleSelectChange;

      /// <summary>
      /// Set only by PickDialogFlavor. It drives the layout, the file types offered, the Title
      /// text, and whether the entire-data-file option may stay selected.
      /// </summary>
      private ExportDialogFlavor m_dialogFlavor;
      #endregion

      #region Constructors
      /// <summary>
      /// Public Constructor for ExportWindowDataControl
      /// </summary>
      public ExportWindowDataControl()        
      {
         // InitializeComponent creates the child controls, so it must run before the tags and
         // handlers are attached to them.
         InitializeComponent();
         AssignTagsAndEnableEventHandlers();
         // Sized for the single original/current pair that the ParameterSets setter keeps.
         m_PSets = new PSetReferences[1];
      }
      #endregion

      #region IParamControl Interface Implimentation 
      /// <summary>
      /// This method forces the control to validate which will display a warning icon if there is a warning\note
      /// associated with the control.
      /// </summary>
      void IParamControl.ForceValidation()
      {
         // Delegates to the base control's forced validation, which shows any pending warning or
         // note icon.
         DoForcedValidation();
      }

      /// <summary>
      /// Pass in the IPSetReportCommand objects that this control is to use.
      /// </summary>
      PSetReferences[] IParamControl.ParameterSets
      {
         get
         {
            // Returns the one-element array filled by the setter, or its unfilled state if no
            // matching pair has been assigned yet.
            return m_PSets;
         }
         set
         {
            // A null assignment is ignored, so the previously bound sets stay in effect.
            if (value != null)
            {
               IPSetReportCommand originalParamSet = null;
               IPSetReportCommand currentParamSet = null;

               // Takes the first entry whose original and current sets are both IPSetReportCommand
               // and ignores the rest because of the break. If no entry matches, nothing is
               // rebound and the UI is not refreshed.
               foreach (PSetReferences refs in value)
               {
                  originalParamSet = refs.OriginalPSet as IPSetReportCommand;
                  if (originalParamSet != null)
                  {
                     currentParamSet = refs.CurrentPSet as IPSetReportCommand;
                     if (currentParamSet != null)
                     {
                        m_OriginalParamSet = originalParamSet;
                        m_CurrentParamSet = currentParamSet;

                        m_PSets[0].OriginalPSet = m_OriginalParamSet;
                        m_PSets[0].CurrentPSet = m_CurrentParamSet;

                        // Populating comes first so that CheckForChanges compares the freshly
                        // loaded values and shows icons only for real differences.
                        PopulateUIControl();
                        CheckForChanges();
                        break;
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Compares the current and original parameter sets for the command.
      /// If they are identical, it returns true, otherwise, it returns false.
      /// </summary>
      bool IParamControl.AreParameterSetsEqual()
      {
         Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
         // Relies on the base comparison of the entries in m_PSets, which hold this control's
         // original and current sets.
         return AreAllParameterSetsEqual();
      }

      /// <summary>
      /// Sets the current parameter set to the default
      /// </summary>
      void IParamControl.Default()
      {
         Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
         // Acts only if the base helper reports success. The current set is reset to defaults and
         // the UI is reloaded from it. The path is then recomputed, because PopulateUIControl
         // suppresses that step through m_PopulatingControls. Finally the text box error is
         // cleared and the icons are recomputed.
         if (SetParameterSetsToDefault())
         {
            m_CurrentParamSet.SetToDefault();
            PopulateUIControl();
            UpdateReportDestinationPath();
            ResetErrorState();
            CheckForChanges();
         }
      }

      /// <summary>
      /// This method is used by a form to check if a intra-param set rule has been broken. 
      /// If it has, a blurb can be given to help the user fix their mistake.
      /// </summary>
      string IParamControl.ErrorMessage
      {
         get
         {
            // Filled by ValidateCurrentParameterSet, either from the path message or through
            // UIControlUtilities.ProcessInvalidParameter.
            return m_ErrorInfo;
         }
      }

      /// <summary>
      /// Returns true if the current parameter set is valid, false otherwise.
      /// </summary>
      bool IParamControl.IsCurrentSetValid()
      {
         Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
         // Needs both the base validity check and a path status other than Error. A Fixed path
         // counts as valid; for example "C:\out\run." rewritten to "C:\out\run.csv" passes.
         return (AreCurrentSetsValid() && (m_DestPathErrorStatus != FilenameStatus.Error));
      }

      /// <summary>
      /// Resets the current parameter set to the original parameter set 
      /// </summary>
      void IParamControl.Reset()
      {
         Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
         // Same refresh sequence as Default, but it runs only when the base ResetUIControl reports
         // that the current set was restored from the original.
         if (ResetUIControl())
         {
            PopulateUIControl();
            UpdateReportDestinationPath();
            ResetErrorState();
            CheckForChanges();
         } 
      } 

      /// <summary>
      /// Gets or sets whether the error provider icons should be showed for this control.
      /// If false, the user will not receive validation error and warning provider valdiation (we still do amr
      /// validating internally).  The command object will still be updated with the correct values.  However, the user
      /// will not be notified in the GUI of changes or errors.
      /// </summary>
      bool IParamControl.ShowErrorProviderIcons
      {
         get
         {
            return m_ShowErrorProviderIcons;
         }
         set
         {
            m_ShowErrorProviderIcons = value;
         }
      }

      /// <summary>
      /// Raised when the current parameter control data is changed.
      /// CurrentParameterSet is not valid when raised.  Only actualy control data changes are passed.
      /// </summary>
      public event ParamControlPartialDataEventHandler PartialDataChangeEvent;
      #endregion

      #region Overloaded BasePrintExportControl Methods
      /// <summary>
      /// This event handler needs to exist in the inheriting class to validate
      /// the dialog when the user selects the OK button.  Derived class must return true,
      /// if dialog should close, false otherwise.
      /// </summary>
      protected override bool VContinueOKButtonPress()
      {
         // The dialog closes only when there is no collision or the user agrees to overwrite.
         // OverwriteExistingData is then set whether or not a collision was found.
         if (CheckForDuplicateFilename())
         {
            m_CurrentParamSet.OverwriteExistingData = true;
            return true;
         }
         else
         {
            return false;
         }
      }
      #endregion

      #region Public Methods
      public string Title
      {
         get
         {
            // Only the m/z-data-only flavor gets its own caption. Every other flavor shares the
            // generic export caption.
            if (m_dialogFlavor == ExportDialogFlavor.ExportMZDataOnly)
            {
               return Properties.Resources.ExportAsmzData;
            }
            else
            {
               return Properties.Resources.Export;
            }
         }
      }

      /// <summary>
      /// Checks for filename collision
      /// </summary>
      /// <returns>True if file does not exist or if the user did not want to overwrite, False otherwise</returns>
      public bool CheckForDuplicateFilename()
      {
         // Skipped in autogenerate mode, where the text box is empty. The target may be a folder
         // or a file, so both Directory.Exists and File.Exists are tested.
         if (!m_autogenerateFolder.Checked && (System.IO.Directory.Exists(m_TextFileName.Text) || System.IO.File.Exists(m_TextFileName.Text)))
         {
            String strMessage = m_TextFileName.Text + " already exists, do you want to overwrite it?";
            if (System.IO.Directory.Exists(m_TextFileName.Text))
            {
               // Added only for an existing folder, because overwriting it replaces its whole
               // contents.
               strMessage += " Selecting <Yes> will delete all the folder contents.";
            }

            if (MessageBox.Show(strMessage, "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
               // We are to overwrite the contents of the folder or file
               return true;
            }
            else
            {
               return false;
            }
         }

         // No existing target, or autogenerate mode, means there is nothing to confirm.
         return true;
      }
      #endregion

      #region Private Methods

      private void PickDialogFlavor()
      {
         // Maps SelectedContents onto one of the five flavors. Any ReportContents value without a
         // case throws NotImplementedException naming that value, so a new contents value needs a
         // case here before the control can be shown for it.
         switch (m_CurrentParamSet.SelectedContents)
         {
            case ReportContents.ASMZDataOnly:
               m_dialogFlavor = ExportDialogFlavor.ExportMZDataOnly;
               break;
            case ReportContents.EntireChromatogram:
               m_dialogFlavor = ExportDialogFlavor.ExportChromatogramData;
               break;
            case ReportContents.AllSpectra:
            case ReportContents.HighlightedSpectra:
            case ReportContents.HighlightedColumnsOfHighlightedSpectra:
            case ReportContents.HighlightedColumnsOfAllSpectra:
               m_dialogFlavor = ExportDialogFlavor.ExportSpectralData;
               break;
            case ReportContents.AllRows:
            case ReportContents.HighlightedColumns:
            case ReportContents.HighlightedRows:
            case ReportContents.HighlightedColumnsOfHighlightedRows:
            case ReportContents.HighlightedColumnsOfAllRows:
            case ReportContents.HighlightedColumnsOfAllVisibleRows:
            case ReportContents.HighlightedColumnsOfHighlightedVisibleRows:
            case ReportContents.AllVisibleRows:
               m_dialogFlavor = ExportDialogFlavor.ExportTable;
               break;
            case ReportContents.EntireTable:
               m_dialogFlavor = ExportDialogFlavor.ExportEntireTable;
               break;
            default:
               throw new NotImplementedException(m_CurrentParamSet.SelectedContents.ToString());
         }
      }

      private void AssignTagsAndEnableEventHandlers()
      {
         // Each Tag holds a parameter key. The handlers and GetOriginalValueString use
         // Tag.ToString() to find the matching parameter in the sets. Both destination radio
         // buttons share one key, and all three contents radio buttons share another.
         m_TextFileName.Tag = PSetReportCommandBase.KeyDestinationPath;
         m_autogenerateFolder.Tag = PSetReportCommandBase.KeyUseDefaultFilename;
         m_specifiedFolder.Tag = PSetReportCommandBase.KeyUseDefaultFilename;
         m_RadioButtonHighlightedResults.Tag = PSetReportCommandBase.KeyResultsToInclude;
         m_RadioButtonAllResults.Tag = PSetReportCommandBase.KeyResultsToInclude;
         m_RadioButtonEntireFile.Tag = PSetReportCommandBase.KeyResultsToInclude;
         m_DelimiterCmbBox.Tag = PSetReportCommandBase.KeyDelimiter;
         m_ComboFileType.Tag = PSetReportCommandBase.KeyReportDestination;

         // In file mode the Browse button opens the save dialog, and OnSaveFileDialog_FileOk
         // processes the chosen name before that dialog closes.
         m_BrowseBtn.Click += new System.EventHandler(this.OnBrowseBtn_Click);
         m_saveFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OnSaveFileDialog_FileOk);
         // Only the autogenerate button is wired here. It raises CheckedChanged on both check and
         // uncheck, so it sees every switch between the two destination modes. The specified
         // button's handler is attached in InitializeComponent.
         m_autogenerateFolder.CheckedChanged += new EventHandler(OnAutoGenerateFilenameChange);
         // The three contents buttons share one handler, which acts only for the button that
         // becomes checked.
         m_RadioButtonHighlightedResults.CheckedChanged += new EventHandler(OnContentRadioButtonTypeChange);
         m_RadioButtonAllResults.CheckedChanged += new EventHandler(OnContentRadioButtonTypeChange);
         m_RadioButtonEntireFile.CheckedChanged += new EventHandler(OnContentRadioButtonTypeChange);
         // Validating runs when focus leaves the text box, so typed paths are normalized once and
         // not on every key.
         m_TextFileName.Validating += new CancelEventHandler(OnTextFileName_Validating);
         // Keystrokes only raise the partial-change notification. The path itself is reprocessed
         // in OnTextFileName_Validating.
         m_TextFileName.KeyPress += new KeyPressEventHandler(ThrowPartialDataChangeEvent);
         m_DelimiterCmbBox.TextChanged += new EventHandler(OnDelimiterValueChangeEvent);

         // since the group box doesn't process gainfocus, we have to go through the mouse down event.
         m_typeGroupBox.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseDownOnGroupBox);

         // The chosen file type decides the destination, the delimiter state and the extension
         // appended to the path.
         m_ComboFileType.SelectedIndexChanged += new EventHandler(OnComboFileType_SelectedIndexChanged);

         DisplaySettingsChangeEvent += new DisplaySettingsChangedEventHandler(ExportWindowDataControl_DisplaySettingsChangeEvent);

         // Reloading on each show picks up any changes made to the current set while the control
         // was hidden.
         this.VisibleChanged += new EventHandler(ExportWindowDataControl_VisibleChanged);
      }

      void ExportWindowDataControl_VisibleChanged(object sender, EventArgs e)
      {
         // Only this control's own VisibleChanged event is wired, so the cast always finds this
         // instance.
         ExportWindowDataControl ctrl = sender as ExportWindowDataControl;
         if( (ctrl.Visible == true) && (m_CurrentParamSet != null) )
         {
            PopulateUIControl();
         }
      }

      /// <summary>
      /// Event handler for the file type combo
      /// </summary>
      void OnComboFileType_SelectedIndexChanged(object sender, EventArgs e)
      {
         //disable the delimiter combo box
         int index = m_ComboFileType.SelectedIndex;
         // The delimiter applies only to ASCII output, so it starts disabled and is enabled again
         // below if ASCII is chosen.
         m_DelimiterCmbBox.Enabled = false;
         ReportDestination[] types = (ReportDestination[])Enum.GetValues(typeof(ReportDestination));
         // Maps the combo's display text back to the enum by comparing it with each value's
         // display string. If nothing matches, SelectedDestination keeps its previous value.
         foreach (ReportDestination type in types )
         {
            if (m_ComboFileType.Text == BaseUtilities.GetEnumString(type, true))
               m_CurrentParamSet.SelectedDestination = type;
         }
         if (m_CurrentParamSet.SelectedDestination == ReportDestination.ASCII)
         {
            m_DelimiterCmbBox.Enabled = true;
         }

         if (m_CurrentParamSet.SelectedDestination == ReportDestination.MzDataFile)
         {
            m_RadioButtonEntireFile.Enabled = true;
            if (m_autogenerateFolder.Checked)
            {
               EventHelper.FireEventSynchronously(SingleSelectChange, new object[] { false });
            }
            else
            {
               EventHelper.FireEventSynchronously(SingleSelectChange, new object[] { true });
            }
         }
         else
         {  
            // Only allow export type of asmz to have case entire file selected
            if (m_RadioButtonEntireFile.Checked)
               m_RadioButtonAllResults.Checked = true;
            // The selection moves to All results before the entire-file button is disabled. That
            // check raises OnContentRadioButtonTypeChange, which writes AllResults into
            // ResultsToInclude.
            m_RadioButtonEntireFile.Enabled = false;
            EventHelper.FireEventSynchronously(SingleSelectChange, new object[] { false });
         }

         // The path is recomputed because its extension follows the type. Switching from CSVFile
         // to XLSFile turns "C:\out\run.csv" into "C:\out\run.xls".
         CheckForChangesInFileType();
         OnValueChange(m_DelimiterCmbBox);
         UpdateReportDestinationPath();
      }

      private void CheckForChangesInFileType()
      {
         // Shows the original type's display string in the change tooltip so the user can see what
         // it was before.
         if (m_ShowErrorProviderIcons)
         {
            string originalFileType = BaseUtilities.GetEnumString(m_OriginalParamSet.SelectedDestination, true);
            UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_ComboFileType, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalFileType, m_ToolTip);
         }
      }

      /// <summary>
      /// Delimiter event handler
      /// </summary>
      void OnDelimiterValueChangeEvent(object sender, EventArgs e)
      {
         // The words shown in the combo map to their real characters, so "TAB" is stored as a tab.
         // Any other text, such as ";" or something the user typed into the editable combo, is
         // stored unchanged.
         if (m_DelimiterCmbBox.Text == "SPACE")
         {
            m_CurrentParamSet.Delimiter = " ";
         }
         else if (m_DelimiterCmbBox.Text == "TAB")
         {
            m_CurrentParamSet.Delimiter = "\t";
         }
         else
         {
            m_CurrentParamSet.Delimiter = m_DelimiterCmbBox.Text;
         }
         // The delimiter feeds the extension: for ASCII output, "," gives ".csv" and anything else
         // gives ".txt". That is why the path is recomputed after the icons.
         CheckForChangesInFileType();
         OnValueChange(sender);
         UpdateReportDestinationPath();
      }

      void ExportWindowDataControl_DisplaySettingsChangeEvent(object sender, EventArgs e)
      {
      }

      /// <summary>
      /// Rebuilds the file type list for the current flavor. Table flavors get CSV, XLS and ASCII.
      /// Spectral data also gets m/z data, unless highlighted columns are selected, plus Text and
      /// msp. Chromatogram data gets Text and msp on top of the first three.
      /// </summary>
      private void PopulateFileTypeCombo()
      {
         // No filetype combo if processing asmz data
         if (m_dialogFlavor == ExportDialogFlavor.ExportMZDataOnly)
            return;

         m_ComboFileType.Items.Clear();
         m_ComboFileType.Items.Add(BaseUtilities.GetEnumString(ReportDestination.CSVFile, true));
         m_ComboFileType.Items.Add(BaseUtilities.GetEnumString(ReportDestination.XLSFile, true));
         m_ComboFileType.Items.Add(BaseUtilities.GetEnumString(ReportDestination.ASCII, true));

         // Only put the asmz type in for spectral data without highlighted columns
         if ((m_dialogFlavor == ExportDialogFlavor.ExportSpectralData && m_CurrentParamSet.SelectedContents != ReportContents.HighlightedColumnsOfAllSpectra && m_CurrentParamSet.SelectedContents != ReportContents.HighlightedColumnsOfHighlightedSpectra))
         {
            m_ComboFileType.Items.Add(BaseUtilities.GetEnumString(ReportDestination.MzDataFile, true));
         }

         // Only put the text file in if we have spectral or chromatograph data
         if ((m_dialogFlavor == ExportDialogFlavor.ExportSpectralData || m_dialogFlavor == ExportDialogFlavor.ExportChromatogramData))
         {
            m_ComboFileType.Items.Add(BaseUtilities.GetEnumString(ReportDestination.Text, true));
            m_ComboFileType.Items.Add(BaseUtilities.GetEnumString(ReportDestination.msp, true));
         }

         // Selecting an item raises OnComboFileType_SelectedIndexChanged. During PopulateUIControl
         // the path update it triggers is held back by m_PopulatingControls.
         string val = BaseUtilities.GetEnumString(m_CurrentParamSet.SelectedDestination, true);
         if (m_ComboFileType.Items.Contains(val))
         {
            m_ComboFileType.SelectedItem = val;
         }
         else
         {
            // The item isn't in the list, set it to a default value
            m_ComboFileType.SelectedItem = BaseUtilities.GetEnumString(ReportDestination.Text, true);
            // A destination not offered for this flavor is replaced in the current set so that the
            // stored value and the combo agree.
            m_CurrentParamSet.SelectedDestination = ReportDestination.Text;
         }
      }

      /// <summary>
      /// Rebuilds every control from m_CurrentParamSet. It picks the flavor, adjusts the layout,
      /// sets the delimiter and file type, and normalizes the stored path. It then sets the
      /// destination mode and the contents selection. Checking radio buttons here fires their
      /// handlers, which write the same values back into the set.
      /// </summary>
      private void PopulateUIControl()
      {
         // The flavor must be current before any layout or list decision below reads it.
         PickDialogFlavor();

         m_PopulatingControls = true;

         // The gap between the contents and destination boxes is measured before any box moves.
         // With the designer layout it is 199 - (93 + 100) = 6 pixels.
         int destBoxSpacing = m_destinationGroupBox.Top - m_contentsGroupBox.Bottom;
         switch (m_dialogFlavor)
         {
            case ExportDialogFlavor.ExportMZDataOnly:
               m_typeGroupBox.Visible = false;
               // With the type box hidden, the contents box moves into its slot and the
               // destination box sits directly beneath it with no gap.
               m_contentsGroupBox.Top = m_typeGroupBox.Top;
               m_destinationGroupBox.Top = m_contentsGroupBox.Bottom;

               m_RadioButtonAllResults.Text = Properties.Resources.AllSpectra;
               m_RadioButtonHighlightedResults.Text = Properties.Resources.HighlightedSpectra;
               m_RadioButtonEntireFile.Visible = true;
               m_RadioButtonEntireFile.Enabled = true;

               // m/z-only export offers no type choice, so the destination is fixed here.
               m_CurrentParamSet.SelectedDestination = ReportDestination.MzDataFile;
               break;
            case ExportDialogFlavor.ExportChromatogramData:
               m_typeGroupBox.Visible = true;
               m_RadioButtonEntireFile.Visible = false;
               // The expression reduces to Height = RadioButtonEntireFile.Top, cutting the box
               // just above the hidden button: 100 becomes 69 with the designer values. It gives
               // the same height on repeated calls.
               m_contentsGroupBox.Height = (m_contentsGroupBox.Height) - (m_contentsGroupBox.Height - m_RadioButtonEntireFile.Top);
               // The destination box keeps the measured gap below the shortened contents box: 93 +
               // 69 + 6 = 168.
               m_destinationGroupBox.Top = m_contentsGroupBox.Bottom + destBoxSpacing;

               m_RadioButtonAllResults.Text = Properties.Resources.AllChromatograms;
               m_RadioButtonHighlightedResults.Text = Properties.Resources.HighlightedChromatograms;
               break;
            case ExportDialogFlavor.ExportSpectralData:
               m_typeGroupBox.Visible = true;
               m_RadioButtonEntireFile.Visible = true;

               m_RadioButtonAllResults.Text = Properties.Resources.AllSpectra;
               m_RadioButtonHighlightedResults.Text = Properties.Resources.HighlightedSpectra;
               break;
            case ExportDialogFlavor.ExportTable:
               m_typeGroupBox.Visible = true;
               m_RadioButtonEntireFile.Visible = false;
               m_contentsGroupBox.Height = (m_contentsGroupBox.Height) - (m_contentsGroupBox.Height - m_RadioButtonEntireFile.Top);
               m_destinationGroupBox.Top = m_contentsGroupBox.Bottom + destBoxSpacing;

               m_RadioButtonAllResults.Text = Properties.Resources.AllRows;
               m_RadioButtonHighlightedResults.Text = Properties.Resources.HighlightedRows;

               // With highlighted-columns-only contents there is no row choice to make, so the
               // whole contents box is hidden.
               if (m_CurrentParamSet.SelectedContents == ReportContents.HighlightedColumns)
               {
                  m_contentsGroupBox.Visible = false;
               }
               break;
            case ExportDialogFlavor.ExportEntireTable:
               m_typeGroupBox.Visible = true;
               m_RadioButtonEntireFile.Visible = false;
               m_RadioButtonAllResults.Visible = false;
               m_RadioButtonHighlightedResults.Visible = false;
               break;
         }

         // Delimiter, path normalization and file type list apply to every flavor except m/z-only,
         // whose destination was fixed above.
         if (m_dialogFlavor != ExportDialogFlavor.ExportMZDataOnly)
         {
            m_DelimiterCmbBox.Enabled = false;
            if (m_CurrentParamSet.SelectedDestination == ReportDestination.ASCII)
            {
               m_DelimiterCmbBox.Enabled = true;
            }
            // Set the delimiter combo box
            if (m_CurrentParamSet.Delimiter == " ")
            {
               m_DelimiterCmbBox.Text = "SPACE";
            }
            else if (m_CurrentParamSet.Delimiter == "\t")
            {
               m_DelimiterCmbBox.Text = "TAB";
            }
            else
            {
               m_DelimiterCmbBox.Text = m_CurrentParamSet.Delimiter;
            }

            m_TextFileName.Enabled = !m_CurrentParamSet.UseDefaultFilename;

            // Rewrites the stored path with the extension for the current destination, for example
            // "C:\out\run" with XLSFile becomes "C:\out\run.xls". If normalizing throws, the
            // stored path is kept.
            try
            {
               string adjustedDestination = CheckForTypeAndCorrectPath(m_CurrentParamSet.DestinationPath);
               if (m_CurrentParamSet.DestinationPath != adjustedDestination)
               {
                  m_CurrentParamSet.DestinationPath = adjustedDestination;
               }
            }
            catch (Exception)
            {
            }
            // The combo is filled after the stored path has been normalized. Its own path update
            // is held back by m_PopulatingControls.
            PopulateFileTypeCombo();
         }

         // Nothing can be typed in autogenerate mode, so the status goes back to Valid and a stale
         // path error cannot block IsCurrentSetValid.
         if (m_CurrentParamSet.UseDefaultFilename)
         {
            // Empty text box if we are to use default filename
            m_TextFileName.Text = String.Empty;
            // clear our error indicators 
            m_DestPathErrorMessage = String.Empty;
            m_DestPathErrorStatus = FilenameStatus.Valid;
         }
         else
         {
            // Get the filename from the command object and fix the last character if a type exists
            try
            {
               // Shows the normalized form of the stored path. As a side effect this sets
               // m_DestPathErrorStatus for the displayed value.
               m_TextFileName.Text = CheckForTypeAndCorrectPath(m_CurrentParamSet.DestinationPath);
            }
            catch (Exception)
            {
            }
         }

         // Update the labels to reflect the given extension
         SetupExportDestinationText(m_CurrentParamSet.DestinationPath);

         if (m_CurrentParamSet.UseDefaultFilename)
         {
            // Checking this raises OnAutoGenerateFilenameChange, which writes UseDefaultFilename
            // back. The recorded caption becomes the "original" text in later change tooltips.
            m_autogenerateFolder.Checked = true;
            m_lastSelectedDestinationText = Properties.Resources.Autogenerated;
            m_BrowseBtn.Enabled = false;
            m_TextFileName.Enabled = false;
            m_specifiedFolder.Checked = false;
         }
         else
         {
            // When the specified button is chosen, the autogenerate handler copies the stored path
            // into the text box and calls UpdateReportDestinationPath. That call returns early
            // while populating.
            m_autogenerateFolder.Checked = false;
            m_lastSelectedDestinationText = Properties.Resources.Specified;
            m_TextFileName.Enabled = true;
            m_specifiedFolder.Checked = true;
            m_BrowseBtn.Enabled = true;
         }

         // Only allow the entire data file for asmz and spectral data
         if (m_CurrentParamSet.ResultsToInclude == ContentToInclude.EntireDataFile)
         {
            // The entire-data-file choice is kept only for the m/z-only and spectral flavors; any
            // other flavor falls back to all results.
            if (m_dialogFlavor != ExportDialogFlavor.ExportMZDataOnly && m_dialogFlavor != ExportDialogFlavor.ExportSpectralData)
            {
               m_CurrentParamSet.ResultsToInclude = ContentToInclude.AllResults;
            }
         }

         if (m_dialogFlavor != ExportDialogFlavor.ExportEntireTable)
         {
            // When the base control does not offer a highlighted-only choice, All results is
            // forced. Its CheckedChanged handler then writes AllResults into the set.
            if (!ShowOnlyHighlightedCheckBox)
            {
               m_RadioButtonAllResults.Checked = true;
               m_lastSelectedContentsText = m_RadioButtonAllResults.Text;
            }
            else if (((m_CurrentParamSet[m_RadioButtonAllResults.Tag.ToString()] as IEnumParameter<ContentToInclude>).Value == ContentToInclude.AllResults))
            {
               m_RadioButtonAllResults.Checked = true;
               m_lastSelectedContentsText = m_RadioButtonAllResults.Text;
            }
            else if (((m_CurrentParamSet[m_RadioButtonEntireFile.Tag.ToString()] as IEnumParameter<ContentToInclude>).Value == ContentToInclude.EntireDataFile))
            {
               m_RadioButtonEntireFile.Checked = true;
               m_lastSelectedContentsText = m_RadioButtonEntireFile.Text;
            }
            else if (((m_CurrentParamSet[m_RadioButtonHighlightedResults.Tag.ToString()] as IEnumParameter<ContentToInclude>).Value == ContentToInclude.HighlightedResults))
            {
               m_RadioButtonHighlightedResults.Checked = true;
               m_lastSelectedContentsText = m_RadioButtonHighlightedResults.Text;
            }
         }
         // Cleared only after the last radio button has been set, so every handler fired above
         // skipped the path update.
         m_PopulatingControls = false;
      }

      /// <summary>
      /// Runs when focus leaves the text box. The old status and icons are cleared so that
      /// UpdateReportDestinationPath can judge the new text from scratch. Cancel is never set, so
      /// focus is always allowed to leave.
      /// </summary>
      void OnTextFileName_Validating(object sender, CancelEventArgs e)
      {
         m_DestPathErrorMessage = String.Empty;
         m_DestPathErrorStatus = FilenameStatus.Valid;

         // clear the error indicators for m_TextFileName control
         UIControlUtilities.ClearIcons(m_TextFileName, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);

         UpdateReportDestinationPath();
      }

      /// <summary>
      /// Recomputes the destination from the text box in specified mode, or from the stored path in
      /// autogenerate mode. The result is written to the set, and to the text box in specified
      /// mode. Each write happens only when the value differs. The method then refreshes the
      /// captions and the icons.
      /// </summary>
      private void UpdateReportDestinationPath()
      {
         if (!m_PopulatingControls)
         {
            if (m_CurrentParamSet != null)
            {
               String temp = String.Empty;
               try
               {
                  if (m_autogenerateFolder.Checked)
                  {
                     temp = CheckForTypeAndCorrectPath(m_CurrentParamSet.DestinationPath);
                  }
                  else
                  {
                     temp = CheckForTypeAndCorrectPath(m_TextFileName.Text);
                  }

                  if (m_CurrentParamSet.DestinationPath != temp)
                  {
                     m_CurrentParamSet.DestinationPath = temp;
                  }
                  // In autogenerate mode the text box stays empty, so the computed path is only
                  // stored.
                  if (m_TextFileName.Text != temp && !m_autogenerateFolder.Checked)
                  {
                     m_TextFileName.Text = temp;
                  }

                  // Update the labels to reflect the given extension
                  SetupExportDestinationText(temp);
               }
               catch (Exception)
               {
                  // If normalizing throws, focus returns to the text box so the user can correct
                  // the entry. CheckForChanges still runs below.
                  m_TextFileName.Focus();
               }

               CheckForChanges();
            }
         }
      }

      /// <summary>
      /// A path with an extension is treated as a file and gets the file captions; "C:\out\run.csv"
      /// gives the file wording and "C:\out\run" the folder wording.
      /// </summary>
      private void SetupExportDestinationText(string filename)
      {
         if (Path.HasExtension(filename))
         {
            m_specifiedFolder.Text = Properties.Resources.SpecifiedFile;
            m_autogenerateFolder.Text = Properties.Resources.AutogeneratedFile;
         }
         else
         {
            m_specifiedFolder.Text = Properties.Resources.SpecifiedFolder;
            m_autogenerateFolder.Text = Properties.Resources.AutogeneratedFolder;
         }
      }

      /// <summary>
      /// Makes the path fit the current destination type and records the outcome in
      /// m_DestPathErrorStatus. Folder-style types (empty extension) lose any trailing separator
      /// and extension. File types get the right extension added or swapped in. Input that is null,
      /// empty, contains invalid path characters or fails CoreUtilities.ValidatePath comes back
      /// unchanged with status Valid. Any other rejection, or an exception, returns the input with
      /// status Error.
      /// </summary>
      private string CheckForTypeAndCorrectPath(string filename)
      {
         string destinationPath = filename;
         string validatedPath;
         string directoryPath = String.Empty;

         m_DestPathErrorStatus = FilenameStatus.Valid;
         m_DestPathErrorMessage = String.Empty;
         try
         {
            if (!String.IsNullOrEmpty(filename) && (filename.IndexOfAny(Path.GetInvalidPathChars()) == -1) &&
                CoreUtilities.ValidatePath(filename, out validatedPath))
            {
               // Taken from the untrimmed input. The file branch uses it later to rebuild the path
               // around a renamed file.
               directoryPath = Path.GetDirectoryName(filename);
               string ext;
               ext = ExtensionString(m_CurrentParamSet.SelectedDestination);
               // An empty extension means Text, msp, or CSV with m/z-only contents. Each of these
               // names a folder or base name, not a single file.
               if (ext == String.Empty)
               {
                  try
                  {
                     // The length test keeps a drive root such as "C:\" intact. "C:\out\run.txt\"
                     // becomes "C:\out\run.txt".
                     if (filename.EndsWith(Path.DirectorySeparatorChar.ToString()) && (filename.Length > 3))
                     {
                        filename = filename.Remove(filename.Length - 1);
                        m_DestPathErrorStatus = FilenameStatus.Fixed;
                     }

                     if (Path.HasExtension(filename))
                     {
                        string fileWithoutExtension = filename;

                        // The m/z data extension has two parts, so it is removed twice.
                        // "C:\out\a.mzdata.xml" gives "a.mzdata" here and "a" on the next line.
                        // Any other name loses only its last extension.
                        if (filename.EndsWith(".mzdata.xml", StringComparison.OrdinalIgnoreCase))
                        {
                           fileWithoutExtension = Path.GetFileNameWithoutExtension(filename);
                        }

                        fileWithoutExtension = Path.GetFileNameWithoutExtension(fileWithoutExtension);

                        // A name that is only an extension, such as "C:\out\.txt", leaves nothing
                        // to use as a base name and is rejected.
                        if (fileWithoutExtension.Length == 0)
                        {
                           m_DestPathErrorStatus = FilenameStatus.Error;
                           return filename;
                        }

                        destinationPath = Path.GetDirectoryName(filename);
                        if (!destinationPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                           destinationPath += Path.DirectorySeparatorChar;
                        }

                        // Rebuilt from the folder and the bare name. "C:\out\run.txt" becomes
                        // "C:\out\run".
                        destinationPath += fileWithoutExtension;
                        m_DestPathErrorStatus = FilenameStatus.Fixed;
                     }
                     else
                     {
                        // destination path is already good. no extension given, no directory given
                        destinationPath = filename;
                     }
                  }
                  catch (Exception)
                  {
                     m_DestPathErrorStatus = FilenameStatus.Error;
                     return filename;
                  }
               }
               else
               {
                  // Check for existance of filename piece
                  try
                  {
                     // Characters allowed in a path but not in a file name, such as '*', reject
                     // the path.
                     if (Path.GetFileName(filename).IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                     {
                        m_DestPathErrorStatus = FilenameStatus.Error;
                        return filename;
                     }

                     // A trailing dot is dropped, and a lone "." is rejected. "C:\out\run."
                     // becomes "C:\out\run", and the no-extension branch below then appends the
                     // extension.
                     if (filename.EndsWith("."))
                     {
                        if (filename.Length == 1)
                        {
                           m_DestPathErrorStatus = FilenameStatus.Error;
                           return filename;
                        }
                        filename = filename.Remove(filename.Length - 1);
                        m_DestPathErrorStatus = FilenameStatus.Fixed;
                     }

                     if (Path.HasExtension(filename))
                     {
                        // A wrong extension is replaced, and the test ignores case. With m/z data,
                        // "C:\out\x.xml" becomes "C:\out\x.mzdata.xml". A name that already ends
                        // in "RUN.CSV" is kept for CSV.
                        if (!filename.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
                        {
                           string filenameOnly = Path.GetFileNameWithoutExtension(filename);
                           if (filenameOnly.Length == 0)
                           {
                              m_DestPathErrorStatus = FilenameStatus.Error;
                              return filename;
                           }

                           // Names such as "..csv" reduce to "." and are rejected, because the
                           // file name would start with a dot.
                           if (filenameOnly[0] == '.')
                           {
                              m_DestPathErrorStatus = FilenameStatus.Error;
                              return filename;
                           }

                           filenameOnly += ext;
                           // A bare name such as "run.txt" has no folder, so for CSV it becomes
                           // just "run.csv".
                           if (directoryPath != String.Empty)
                           {
                              destinationPath = directoryPath;
                              if (!destinationPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                              {
                                 destinationPath += Path.DirectorySeparatorChar;
                              }

                              destinationPath += filenameOnly;
                           }
                           else
                           {
                              destinationPath = filenameOnly;
                           }
                           m_DestPathErrorStatus = FilenameStatus.Fixed;
                        }
                        else
                        {
                           // destination has the correct extension let's verify that the filename is not empty  and the first char is not a .
                           string filenameOnly = Path.GetFileNameWithoutExtension(filename);
                           // Even with the right extension, a name like ".xls" has nothing before
                           // the extension and is rejected.
                           if (filenameOnly.Length == 0)
                           {
                              m_DestPathErrorStatus = FilenameStatus.Error;
                              return filename;
                           }

                           if (filenameOnly[0] == '.')
                           {
                              m_DestPathErrorStatus = FilenameStatus.Error;
                              return filename;
                           }
                        }
                     }
                     else
                     {
                        // need to add on the extension
                        string filenameOnly = Path.GetFileName(filename);

                        if (filenameOnly.Length == 0)
                        {
                           m_DestPathErrorStatus = FilenameStatus.Error;
                           return filename;
                        }

                        if (filenameOnly[0] == '.')
                        {
                           m_DestPathErrorStatus = FilenameStatus.Error;
                           return filename;
                        }

                        destinationPath = filename + ext;
                        m_DestPathErrorStatus = FilenameStatus.Fixed;
                     }
                  }
                  catch (Exception)
                  {
                     m_DestPathErrorStatus = FilenameStatus.Error;
                     return filename;
                  }
               }
            }
            else
               return filename;
         }
         catch (Exception)
         {
            m_DestPathErrorStatus = FilenameStatus.Error;
            return filename;
         }
         return destinationPath;
      }

      /// <summary>
      /// Maps a destination to the extension it expects. An empty result means the destination
      /// names a folder. CSV counts as a folder when the contents are m/z-only. ASCII's extension
      /// depends on the delimiter combo's text, not on the stored delimiter. Destinations without a
      /// case also give an empty string.
      /// </summary>
      private string ExtensionString(ReportDestination dest)
      {
         string extension = String.Empty;

         ReportDestination destination = dest;
         switch (destination)
         {
            case ReportDestination.msp:
            case ReportDestination.Text:
               extension = String.Empty;
               break;
            case ReportDestination.CSVFile:
               if (m_CurrentParamSet.SelectedContents == ReportContents.ASMZDataOnly)
               {
                  extension = String.Empty;
               }
               else
               {
                  extension = ".csv";
               }
               break;
            case ReportDestination.ASCII:
               // Only a literal comma gives ".csv". "SPACE", "TAB", ";" and any typed text give
               // ".txt".
               if (m_DelimiterCmbBox.Text == ",")
               {
                  extension = ".csv";
               }
               else
               {
                  extension = ".txt";
               }
               break;
            case ReportDestination.XLSFile:
               extension = ".xls";
               break;
            case ReportDestination.MzDataFile:
               extension = ".mzdata.xml";
               break;
         }
         return extension;
      }

      /// <summary>
      /// Runs on every key press in the destination text box. If that box shows an error or warning
      /// icon, the status and icons are cleared and the partial-change event is raised on each key.
      /// Otherwise the event is raised only for the first key press.
      /// </summary>
      void ThrowPartialDataChangeEvent(object sender, KeyPressEventArgs e)
      {
         Control ctrl = sender as Control;
         if ((m_ErrorProvider.GetError(ctrl) != String.Empty) || (m_WarningProvider.GetError(ctrl) != String.Empty))
         {
            m_DestPathErrorMessage = String.Empty;
            m_DestPathErrorStatus = FilenameStatus.Valid;

            // reset the error and warning icons
            UIControlUtilities.ClearIcons(ctrl, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
            // The event is raised asynchronously, so listeners run after this key press has been
            // handled.
            EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
            return;
         }

         if (!m_EventRaised)
         {
            EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
            m_EventRaised = true;
         }
      }

      /// <summary>
      /// This method goes through all the controls of the dialog and place icons on the screen accordingly
      /// </summary>
      private void CheckForChanges()
      {
         if (m_CurrentParamSet != null)
         {
            if (m_ShowErrorProviderIcons)
            {
               // A disabled text box means autogenerate mode. It has no user path to flag, so its
               // icons are cleared.
               if (m_TextFileName.Enabled)
               {
                  if (m_DestPathErrorStatus == FilenameStatus.Error)
                  {
                     // set the error indicators for m_TextFileName control
                     m_ErrorProvider.SetError(m_TextFileName, m_DestPathErrorMessage);
                     UIControlUtilities.SetToolTip(m_ToolTip, m_TextFileName, m_DestPathErrorMessage);
                  }
                  else
                  {
                     // The original stored path becomes the "was" text in the change tooltip.
                     String originalPath = m_OriginalParamSet.DestinationPath;

                     // update the change indicators for m_TextFileName control
                     UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, m_TextFileName, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, originalPath, m_ToolTip);
                  }
               }
               else
               {
                  // clear the error and warning icons
                  UIControlUtilities.ClearIcons(m_TextFileName, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
               }

               CheckForChangesInFileType();
               OnValueChange(m_DelimiterCmbBox);

               // Results To Include
               if (!m_CurrentParamSet.ResultsToInclude.Equals(m_OriginalParamSet.ResultsToInclude))
               {
                  string orgValue = String.Empty;
                  if (m_OriginalParamSet.ResultsToInclude == ContentToInclude.AllResults)
                  {
                     orgValue = m_RadioButtonAllResults.Text;
                  }
                  else if (m_OriginalParamSet.ResultsToInclude == ContentToInclude.HighlightedResults)
                  {
                     orgValue = m_RadioButtonHighlightedResults.Text;
                  }
                  else if (m_OriginalParamSet.ResultsToInclude == ContentToInclude.EntireDataFile)
                  {
                     orgValue = m_RadioButtonEntireFile.Text;
                  }

                  // All three buttons are cleared first so that an icon left on a previously
                  // checked button does not stay behind.
                  UIControlUtilities.ClearIcons(m_RadioButtonHighlightedResults, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                  UIControlUtilities.ClearIcons(m_RadioButtonAllResults, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                  UIControlUtilities.ClearIcons(m_RadioButtonEntireFile, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);

                  RadioButton[] radioButtons = new RadioButton[3] { m_RadioButtonHighlightedResults, m_RadioButtonAllResults, m_RadioButtonEntireFile };
                  UIControlUtilities.SetChangeIconForCheckedRadioBtns(radioButtons, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, orgValue, m_ToolTip);
               }
               else
               {
                  // clear the error, change and warning indicators for the radio button controls
                  UIControlUtilities.ClearIcons(m_RadioButtonHighlightedResults, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                  UIControlUtilities.ClearIcons(m_RadioButtonAllResults, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                  UIControlUtilities.ClearIcons(m_RadioButtonEntireFile, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
               }


               // Export To File
               if (!m_CurrentParamSet.UseDefaultFilename.Equals(m_OriginalParamSet.UseDefaultFilename))
               {
                  string orgValue = String.Empty;
                  if (m_OriginalParamSet.UseDefaultFilename)
                  {
                     orgValue = m_autogenerateFolder.Text;
                  }
                  else
                  {
                     orgValue = m_specifiedFolder.Text;
                     // Drops the last character of the specified caption, so the designer text
                     // "Specified folder:" yields "Specified folder".
                     orgValue = orgValue.Substring(0, m_specifiedFolder.Text.Length - 1);
                  }

                  UIControlUtilities.ClearIcons(m_autogenerateFolder, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                  UIControlUtilities.ClearIcons(m_specifiedFolder, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);

                  RadioButton[] radioButtons = new RadioButton[2] { m_autogenerateFolder, m_specifiedFolder };
                  UIControlUtilities.SetChangeIconForCheckedRadioBtns(radioButtons, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, orgValue, m_ToolTip);
               }
               else
               {
                  // clear the error, change and warning indicators for the radio button controls
                  UIControlUtilities.ClearIcons(m_autogenerateFolder, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                  UIControlUtilities.ClearIcons(m_specifiedFolder, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
               }
            }

            // At the end of the day we must check if the current parameter set is valid or not
            ValidateCurrentParameterSet();
         }
      }


      /// <summary>
      /// File destinations (non-empty extension) use the save dialog, and OnSaveFileDialog_FileOk
      /// takes the result. Folder destinations use the folder browser. Either dialog starts from
      /// the text box unless the path status is Error; in that case it starts from the stored path.
      /// </summary>
      void OnBrowseBtn_Click(object sender, EventArgs e)
      {
         if (ExtensionString(m_CurrentParamSet.SelectedDestination).Length > 0)
         {
            if (m_DestPathErrorStatus != FilenameStatus.Error && m_TextFileName.Text.Length > 0)
            {
               // The save dialog can start from the text only when the text is non-empty;
               // Path.GetFullPath cannot take an empty string.
               m_saveFileDialog.InitialDirectory = Path.GetFullPath(m_TextFileName.Text);
            }
            else
            {
               m_saveFileDialog.InitialDirectory = m_CurrentParamSet.DestinationPath;
            }
            m_saveFileDialog.ShowDialog(this);
            return;
         }

         if (m_DestPathErrorStatus != FilenameStatus.Error)
         {
            m_folderBrowserDialog.SelectedPath = m_TextFileName.Text;
         }
         else
         {
            m_folderBrowserDialog.SelectedPath = m_CurrentParamSet.DestinationPath;
         }

         // A cancelled browse changes nothing. The set is checked again because the dialog is
         // modal and the control may have been rebound meanwhile.
         if (m_folderBrowserDialog.ShowDialog(this) == DialogResult.OK && m_CurrentParamSet != null)
         {
            try
            {
               // The chosen folder is normalized and stored. UpdateReportDestinationPath then
               // recomputes it from the text box, which gives the same value in specified mode.
               m_TextFileName.Text = CheckForTypeAndCorrectPath(m_folderBrowserDialog.SelectedPath);
               m_CurrentParamSet.DestinationPath = m_TextFileName.Text;
               UpdateReportDestinationPath();
            }
            catch (Exception)
            {
            }
            CheckForChanges();
         }
      }

      /// <summary>
      /// Runs when the user confirms a name in the save dialog, before it closes. Cancel is never
      /// set, so the dialog closes even if the name is rejected; the error then shows on the text
      /// box.
      /// </summary>
      void OnSaveFileDialog_FileOk(object sender, CancelEventArgs e)
      {
         if (m_CurrentParamSet != null)
         {
            try
            {
               // The dialog's name is normalized in the same way, so a chosen "run.txt" under XLS
               // becomes "run.xls".
               m_TextFileName.Text = CheckForTypeAndCorrectPath(m_saveFileDialog.FileName);
               m_CurrentParamSet.DestinationPath = m_TextFileName.Text;
               UpdateReportDestinationPath();
            }
            catch (Exception)
            {
            }
            CheckForChanges();
         }
      }

      /// <summary>
      /// Examines the current parameter set and displays error message if invalid.
      /// </summary>
      private void ValidateCurrentParameterSet()
      {
         if (m_CurrentParamSet != null)
         {
            if (m_CurrentParamSet.Validate())
            {
               ResetErrorState();
               m_ErrorInfo = String.Empty;

               if (m_TextFileName.Enabled && (m_DestPathErrorStatus == FilenameStatus.Error))
               {
                  // give the user some lip service about what is wrong with the filename
                  m_ErrorProvider.SetError(m_TextFileName, m_DestPathErrorMessage);
                  UIControlUtilities.SetToolTip(m_ToolTip, m_TextFileName, m_DestPathErrorMessage);

                  // and set our status in case others a recalling isvalid and asking about our error info
                  m_ErrorInfo = m_DestPathErrorMessage;
               }
            }
            else
            {
               if (!m_CurrentParamSet[PSetReportCommandBase.KeyDestinationPath].IsValid)
               {
                  m_DestPathErrorStatus = FilenameStatus.Error;
               }

               if (m_ShowErrorProviderIcons)
               {
                  UIControlUtilities.ProcessInvalidParameter(m_CurrentParamSet, m_TextFileName, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, ref m_ErrorInfo, m_ToolTip);
               }
            }
         }
      }

      /// <summary>
      /// Resets the inital error state which removes all of the icons
      /// </summary>
      private void ResetErrorState()
      {
         // set the ErrorProvider component to blank for m_TextFileName control
         m_ErrorProvider.SetError(m_TextFileName, String.Empty);
         // reset the error tootlip for m_TextFileName control
         UIControlUtilities.SetToolTip(m_ToolTip, m_TextFileName, String.Empty);
      }

      /// <summary>
      /// Handles the highlight/all radio button in the contents group box.
      /// </summary>
      void OnContentRadioButtonTypeChange(object sender, EventArgs e)
      {
         if (m_CurrentParamSet != null)
         {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null && radioButton.Checked)
            {
               if (radioButton == m_RadioButtonHighlightedResults)
               {
                  (m_CurrentParamSet[radioButton.Tag.ToString()] as IEnumParameter<ContentToInclude>).Value = ContentToInclude.HighlightedResults;
               }
               else if (radioButton == m_RadioButtonAllResults)
               {
                  (m_CurrentParamSet[radioButton.Tag.ToString()] as IEnumParameter<ContentToInclude>).Value = ContentToInclude.AllResults;
               }
               else if (radioButton == m_RadioButtonEntireFile)
               {
                  (m_CurrentParamSet[radioButton.Tag.ToString()] as IEnumParameter<ContentToInclude>).Value = ContentToInclude.EntireDataFile;
               }
               CheckForChanges();
            }
         }
      }

      /// <summary>
      /// Handles the auto generate checkbox in the destination group box.
      /// </summary>
      void OnAutoGenerateFilenameChange(object sender, EventArgs e)
      {
         if (m_CurrentParamSet != null)
         {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null)
            {
               (m_CurrentParamSet[radioButton.Tag.ToString()] as IBoolParameter).Value = radioButton.Checked;
               if (m_autogenerateFolder.Checked)
               {
                  // Clear out the text box and disable it
                  m_TextFileName.Text = String.Empty;
                  m_TextFileName.Enabled = false;

                  // Clear out the error
                  m_DestPathErrorMessage = String.Empty;
                  m_DestPathErrorStatus = FilenameStatus.Valid;

                  // clear the error, change and warning indicators for m_TextFileName control
                  UIControlUtilities.ClearIcons(m_TextFileName, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
               }
               else
               {
                  // Reloads the stored path. In autogenerate mode the text box was emptied, but
                  // DestinationPath kept its value.
                  m_TextFileName.Text = m_CurrentParamSet.DestinationPath;
                  m_TextFileName.Enabled = true;
                  UpdateReportDestinationPath();
               }
               m_BrowseBtn.Enabled = !m_autogenerateFolder.Checked;
               CheckForChanges();

               if (m_CurrentParamSet.SelectedDestination == ReportDestination.MzDataFile)
               {
                  EventHelper.FireEventSynchronously(SingleSelectChange, new object[] { !m_autogenerateFolder.Checked });
               }
            }
         }
      }

      /// <summary>
      /// Writes a check box's state into the boolean parameter named by its tag, then refreshes
      /// that check box's change icon.
      /// </summary>
      void OnOnlyVisibleColumnsChange(object sender, EventArgs e)
      {
         if (m_CurrentParamSet != null)
         {
            CheckBox checkBox = sender as CheckBox;
            if (checkBox != null)
            {
               (m_CurrentParamSet[checkBox.Tag.ToString()] as IBoolParameter).Value = checkBox.Checked;
               OnValueChange(sender);
            }
         }
      }

      /// <summary>
      /// Updates one control's change icon. Controls that are tagged, have a non-empty tag and are
      /// enabled are compared with the original value. Untagged or disabled controls, such as the
      /// delimiter combo for non-ASCII output, have their icons cleared.
      /// </summary>
      private void OnValueChange(object sender)
      {
         if (m_ShowErrorProviderIcons)
         {
            if (m_CurrentParamSet != null)
            {
               // Check to set the icon for file type
               Control check = sender as Control;
               if (check != null)
               {
                  if (check.Tag != null && check.Tag.ToString() != String.Empty && check.Enabled)
                  {
                     string orgValue = GetOriginalValueString(check);
                     UIControlUtilities.CheckForChangedParamAndSetIcon(m_CurrentParamSet, m_OriginalParamSet, check, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, orgValue, m_ToolTip);
                  }
                  else
                  {
                     UIControlUtilities.ClearIcons(check, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Builds the "original value" text for a control's change tooltip. A check box reports the
      /// opposite of its current state, since a change can only mean it was flipped. Radio buttons
      /// report the caption recorded at population time for their group box. Any other control
      /// reports the original parameter's ValueString, found by its tag.
      /// </summary>
      private string GetOriginalValueString(Control eventControl)
      {
         string sResult = String.Empty;
         if (eventControl is CheckBox)
         {
            if ((eventControl as CheckBox).Checked)
               sResult = Properties.Resources.Unchecked;
            else
               sResult = Properties.Resources.Checked;
         }
         else if (eventControl is RadioButton && m_destinationGroupBox.Contains(eventControl))
         {
            return m_lastSelectedDestinationText;
         }
         else if (eventControl is RadioButton && m_contentsGroupBox.Contains(eventControl))
         {
            return m_lastSelectedContentsText;
         }
         else
         {
            IParameter param = m_OriginalParamSet[eventControl.Tag.ToString()];
            sResult = param.ValueString;

         }
         return sResult;
      }

      /// <summary>
      /// These event handlers are successful since the radio buttons will check for the
      /// containment of the radio buttons.  
      /// </summary>
      void OnMouseDownOnGroupBox(object sender, MouseEventArgs e)
      {
         // Group boxes do not take focus, so a click on the type box is passed to this control's
         // own mouse-down handling.
         base.OnMouseDown(e);
      }

      /// <summary>
      /// Caption of the contents button selected at population time, used as the original value in
      /// contents change tooltips.
      /// </summary>
      private string m_lastSelectedContentsText;

      /// <summary>
      /// Caption for the destination mode chosen at population time, used as the original value in
      /// destination change tooltips.
      /// </summary>
      private string m_lastSelectedDestinationText;


      void OnSpecifiedFolder_CheckedChanged(object sender, EventArgs e)
      {
         m_BrowseBtn.Enabled = m_specifiedFolder.Checked;
         if (m_TextFileName.Enabled != m_specifiedFolder.Checked)
         {
            m_TextFileName.Enabled = m_specifiedFolder.Checked;

            // clear the error if we are autogenerating because we can't do anything with the text anyway
            if (!m_TextFileName.Enabled)
            {
               // clear out the error
               m_DestPathErrorMessage = String.Empty;
               m_DestPathErrorStatus = FilenameStatus.Valid;
            }
         }
         CheckForChanges();
      }

      /// <summary>
      /// Releases the designer container's components, then lets the base class dispose its own
      /// resources.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
          if (disposing && (components != null))
          {
              components.Dispose();
          }
          base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary>
      /// Creates the child controls and stacks three group boxes: type at y=3, contents at y=93
      /// with height 100, and destination at y=199. PopulateUIControl later hides, shortens or
      /// moves them per flavor. The three icon providers come from the base class and are only
      /// wrapped in BeginInit/EndInit here.
      /// </summary>
      private void InitializeComponent()
      {
         this.m_typeGroupBox = new System.Windows.Forms.GroupBox();
         this.m_ComboFileType = new System.Windows.Forms.ComboBox();
         this.label4 = new System.Windows.Forms.Label();
         this.m_DelimiterCmbBox = new System.Windows.Forms.ComboBox();
         this.label2 = new System.Windows.Forms.Label();
         this.m_BrowseBtn = new System.Windows.Forms.Button();
         this.m_TextFileName = new System.Windows.Forms.TextBox();
         this.m_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
         this.m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
         this.m_destinationGroupBox = new System.Windows.Forms.GroupBox();
         this.m_autogenerateFolder = new System.Windows.Forms.RadioButton();
         this.m_specifiedFolder = new System.Windows.Forms.RadioButton();
         this.m_contentsGroupBox = new System.Windows.Forms.GroupBox();
         this.m_RadioButtonEntireFile = new System.Windows.Forms.RadioButton();
         this.m_RadioButtonAllResults = new System.Windows.Forms.RadioButton();
         this.m_RadioButtonHighlightedResults = new System.Windows.Forms.RadioButton();
         ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
         this.m_typeGroupBox.SuspendLayout();
         this.m_destinationGroupBox.SuspendLayout();
         this.m_contentsGroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // m_typeGroupBox
         // 
         this.m_typeGroupBox.Controls.Add(this.m_ComboFileType);
         this.m_typeGroupBox.Controls.Add(this.label4);
         this.m_typeGroupBox.Controls.Add(this.m_DelimiterCmbBox);
         this.m_typeGroupBox.Controls.Add(this.label2);
         this.m_typeGroupBox.Location = new System.Drawing.Point(3, 3);
         this.m_typeGroupBox.Name = "m_typeGroupBox";
         this.m_typeGroupBox.Size = new System.Drawing.Size(401, 84);
         this.m_typeGroupBox.TabIndex = 0;
         this.m_typeGroupBox.TabStop = false;
         this.m_typeGroupBox.Text = "Export type";
         // 
         // m_ComboFileType
         // 
         this.m_ComboFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.m_ComboFileType.FormattingEnabled = true;
         this.m_ComboFileType.Location = new System.Drawing.Point(133, 23);
         this.m_ComboFileType.Name = "m_ComboFileType";
         this.m_ComboFileType.Size = new System.Drawing.Size(213, 21);
         this.m_ComboFileType.TabIndex = 1;
         // 
         // label4
         // 
         this.label4.AutoSize = true;
         this.label4.Location = new System.Drawing.Point(9, 52);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(73, 13);
         this.label4.TabIndex = 2;
         this.label4.Text = "With delimiter:";
         // 
         // m_DelimiterCmbBox
         // 
         this.m_DelimiterCmbBox.FormattingEnabled = true;
         this.m_DelimiterCmbBox.Items.AddRange(new object[] {
            "SPACE",
            "TAB",
            ",",
            ";"});
         this.m_DelimiterCmbBox.Location = new System.Drawing.Point(133, 49);
         this.m_DelimiterCmbBox.Name = "m_DelimiterCmbBox";
         this.m_DelimiterCmbBox.Size = new System.Drawing.Size(80, 21);
         this.m_DelimiterCmbBox.TabIndex = 3;
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(9, 26);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(49, 13);
         this.label2.TabIndex = 0;
         this.label2.Text = "File type:";
         // 
         // m_BrowseBtn
         // 
         this.m_BrowseBtn.Location = new System.Drawing.Point(363, 40);
         this.m_BrowseBtn.Name = "m_BrowseBtn";
         this.m_BrowseBtn.Size = new System.Drawing.Size(32, 20);
         this.m_BrowseBtn.TabIndex = 3;
         this.m_BrowseBtn.Text = "...";
         // 
         // m_TextFileName
         // 
         this.m_TextFileName.Location = new System.Drawing.Point(133, 40);
         this.m_TextFileName.Name = "m_TextFileName";
         this.m_TextFileName.Size = new System.Drawing.Size(213, 20);
         this.m_TextFileName.TabIndex = 2;
         // 
         // m_destinationGroupBox
         // 
         this.m_destinationGroupBox.Controls.Add(this.m_autogenerateFolder);
         this.m_destinationGroupBox.Controls.Add(this.m_specifiedFolder);
         this.m_destinationGroupBox.Controls.Add(this.m_TextFileName);
         this.m_destinationGroupBox.Controls.Add(this.m_BrowseBtn);
         this.m_destinationGroupBox.Location = new System.Drawing.Point(3, 199);
         this.m_destinationGroupBox.Name = "m_destinationGroupBox";
         this.m_destinationGroupBox.Size = new System.Drawing.Size(401, 74);
         this.m_destinationGroupBox.TabIndex = 2;
         this.m_destinationGroupBox.TabStop = false;
         this.m_destinationGroupBox.Text = "Export destination";
         // 
         // m_autogenerateFolder
         // 
         this.m_autogenerateFolder.AutoSize = true;
         this.m_autogenerateFolder.Location = new System.Drawing.Point(9, 19);
         this.m_autogenerateFolder.Name = "m_autogenerateFolder";
         this.m_autogenerateFolder.Size = new System.Drawing.Size(124, 17);
         this.m_autogenerateFolder.TabIndex = 0;
         this.m_autogenerateFolder.TabStop = true;
         this.m_autogenerateFolder.Text = "Autogenerated folder";
         this.m_autogenerateFolder.UseVisualStyleBackColor = true;
         // 
         // m_specifiedFolder
         // 
         this.m_specifiedFolder.AutoSize = true;
         this.m_specifiedFolder.Location = new System.Drawing.Point(9, 42);
         this.m_specifiedFolder.Name = "m_specifiedFolder";
         this.m_specifiedFolder.Size = new System.Drawing.Size(101, 17);
         this.m_specifiedFolder.TabIndex = 1;
         this.m_specifiedFolder.TabStop = true;
         this.m_specifiedFolder.Text = "Specified folder:";
         this.m_specifiedFolder.UseVisualStyleBackColor = true;
         this.m_specifiedFolder.CheckedChanged += new System.EventHandler(this.OnSpecifiedFolder_CheckedChanged);
         // 
         // m_contentsGroupBox
         // 
         this.m_contentsGroupBox.Controls.Add(this.m_RadioButtonEntireFile);
         this.m_contentsGroupBox.Controls.Add(this.m_RadioButtonAllResults);
         this.m_contentsGroupBox.Controls.Add(this.m_RadioButtonHighlightedResults);
         this.m_contentsGroupBox.Location = new System.Drawing.Point(3, 93);
         this.m_contentsGroupBox.Name = "m_contentsGroupBox";
         this.m_contentsGroupBox.Size = new System.Drawing.Size(401, 100);
         this.m_contentsGroupBox.TabIndex = 1;
         this.m_contentsGroupBox.TabStop = false;
         this.m_contentsGroupBox.Text = "Export contents";
         // 
         // m_RadioButtonEntireFile
         // 
         this.m_RadioButtonEntireFile.AutoSize = true;
         this.m_RadioButtonEntireFile.Location = new System.Drawing.Point(9, 69);
         this.m_RadioButtonEntireFile.Name = "m_RadioButtonEntireFile";
         this.m_RadioButtonEntireFile.Size = new System.Drawing.Size(92, 17);
         this.m_RadioButtonEntireFile.TabIndex = 2;
         this.m_RadioButtonEntireFile.TabStop = true;
         this.m_RadioButtonEntireFile.Text = "Entire data file";
         this.m_RadioButtonEntireFile.UseVisualStyleBackColor = true;
         // 
         // m_RadioButtonAllResults
         // 
         this.m_RadioButtonAllResults.AutoSize = true;
         this.m_RadioButtonAllResults.Location = new System.Drawing.Point(9, 44);
         this.m_RadioButtonAllResults.Name = "m_RadioButtonAllResults";
         this.m_RadioButtonAllResults.Size = new System.Drawing.Size(69, 17);
         this.m_RadioButtonAllResults.TabIndex = 1;
         this.m_RadioButtonAllResults.TabStop = true;
         this.m_RadioButtonAllResults.Text = "All results";
         this.m_RadioButtonAllResults.UseVisualStyleBackColor = true;
         // 
         // m_RadioButtonHighlightedResults
         // 
         this.m_RadioButtonHighlightedResults.AutoSize = true;
         this.m_RadioButtonHighlightedResults.Location = new System.Drawing.Point(9, 19);
         this.m_RadioButtonHighlightedResults.Name = "m_RadioButtonHighlightedResults";
         this.m_RadioButtonHighlightedResults.Size = new System.Drawing.Size(111, 17);
         this.m_RadioButtonHighlightedResults.TabIndex = 0;
         this.m_RadioButtonHighlightedResults.TabStop = true;
         this.m_RadioButtonHighlightedResults.Text = "Highlighted results";
         this.m_RadioButtonHighlightedResults.UseVisualStyleBackColor = true;
         // 
         // ExportWindowDataControl
         // 
         this.Controls.Add(this.m_destinationGroupBox);
         this.Controls.Add(this.m_contentsGroupBox);
         this.Controls.Add(this.m_typeGroupBox);
         this.Name = "ExportWindowDataControl";
         this.Size = new System.Drawing.Size(408, 280);
         this.Controls.SetChildIndex(this.m_typeGroupBox, 0);
         this.Controls.SetChildIndex(this.m_contentsGroupBox, 0);
         this.Controls.SetChildIndex(this.m_destinationGroupBox, 0);
         ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
         this.m_typeGroupBox.ResumeLayout(false);
         this.m_typeGroupBox.PerformLayout();
         this.m_destinationGroupBox.ResumeLayout(false);
         this.m_destinationGroupBox.PerformLayout();
         this.m_contentsGroupBox.ResumeLayout(false);
         this.m_contentsGroupBox.PerformLayout();
         this.ResumeLayout(false);

      }

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      private GroupBox m_typeGroupBox;
      /// <summary>
      /// Holds the user-entered destination in specified mode. It is emptied and disabled in
      /// autogenerate mode.
      /// </summary>
      private TextBox m_TextFileName;
      private Button m_BrowseBtn;
      private Label label2;
      /// <summary>
      /// Used for destinations that expect a file extension. Its FileOk event feeds the chosen name
      /// back through path normalization.
      /// </summary>
      private SaveFileDialog m_saveFileDialog;
      /// <summary>
      /// Left editable, so besides the listed SPACE, TAB, "," and ";" any typed text becomes the
      /// delimiter.
      /// </summary>
      private ComboBox m_DelimiterCmbBox;
      private Label label4;
      /// <summary>
      /// Drop-down-list style limits the choice to the display strings added by
      /// PopulateFileTypeCombo. Those strings are mapped back to ReportDestination by text
      /// comparison.
      /// </summary>
      private ComboBox m_ComboFileType;
      /// <summary>
      /// Used for destinations with no extension, where the export target is a folder.
      /// </summary>
      private FolderBrowserDialog m_folderBrowserDialog;
      private GroupBox m_destinationGroupBox;
      private RadioButton m_specifiedFolder;
      private RadioButton m_autogenerateFolder;
      private GroupBox m_contentsGroupBox;
      private RadioButton m_RadioButtonEntireFile;
      private RadioButton m_RadioButtonAllResults;
      private RadioButton m_RadioButtonHighlightedResults;
      #endregion
      /// <summary>
      /// Outcome of CheckForTypeAndCorrectPath. Valid means the path was used as given, Fixed means
      /// it was rewritten into an acceptable form, and Error means it was rejected and the control
      /// counts as invalid.
      /// </summary>
      private enum FilenameStatus
      {
         Valid,
         Fixed,
         Error
      }

      /// <summary>
      /// Defines the SingleSelected delegate that is called when the type of export and checkboxes need reevaluated
      /// </summary>
      public delegate void OnSingleSelectChange(bool singleSelect);
      #endregion

   }
}
