/*
 * Presents a batch's calibration levels in an editable grid and keeps that grid in step with a
 * shared DataNavigator. SetDataNavigator subscribes to the navigator's batch, command, analysis
 * and navigation events, binds a CalibrationView as the data source and installs a filter. While
 * batches open or close, samples are added, or calibration commands and analyses run, the grid's
 * currency managers are suspended, then resumed and the view told to refresh. Cell edits are
 * cancelled in the grid and replayed as application commands. Row activation and selection are
 * pushed back to the navigator as the active calibration level. Column layout is saved to and
 * loaded from XML, and DrawGrid renders a trimmed copy of the table to a bitmap for printing.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Xml;
    using System.Text;
    using System.Diagnostics;

    using Infragistics.Win;
    using Infragistics.Win.UltraWinGrid;

    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

    using SDC = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.SchemaConsts;
    using SC = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

    using Prop = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties.Resources;

    using ColumnHeader = Infragistics.Win.UltraWinGrid.ColumnHeader;

    /// <summary>
    /// Grid control that overrides the GridControlBase hooks for column visibility, editing,
    /// sorting, tooltips and context menus, using a CalibrationGridConfig per band and a
    /// CalibrationTableViewBase as its data source.
    /// </summary>
    internal class CalibrationGridControl : GridControlBase
    {
        #region Const
        /// <summary>
        /// Trace categories; each tracing call passes one of these as the Trace.WriteLine category,
        /// so the prefix tells entry, exit, error and verbose lines apart.
        /// </summary>
        private const string CatBase = "CalibrationGridControl";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        /// <summary>
        /// Property-descriptor names of the only columns DrawGrid leaves visible when it renders
        /// the calibration band for printing. "Rjct" and "LevelConcentrationWrapper" are also the
        /// names that IsEditable and OnBeforeCellUpdate treat specially.
        /// </summary>
        private static readonly string[] CalInfoColumns
    = new string[]
      {
          "Rjct", //skip level or not
          "LevelConcentrationWrapper", //levelname, level concentration
          SC.Calibration.CalculatedConc, //calculated concentration
          SDC.CalibrationLevelResponse,
          ResponseFactorPropertyDescriptor.ColName,
          SC.Calibration.DetectorMode,
          SC.Calibration.LevelRSD, //RSD
      };

        #region Const for sort
        /// <summary>
        /// Columns that ResetSort marks ascending in every band that contains them, so rows come
        /// back ordered by calibration level.
        /// </summary>
        private static readonly string[] defaultSortColumns
    = new string[]
      {
          SC.Calibration.LevelID,
      };
        #endregion

        #endregion
        #region Private Member
        /// <summary>
        /// Used by DrawGrid to trim the summed row height: (int)(rowcount * 0.75) - 1 pixels are
        /// taken off the total.
        /// </summary>
        private const double HeightGridMarginRatio = 0.75;
        /// <summary>
        /// Extra pixels that DrawGrid adds once to the summed column widths, together with the row
        /// selector width.
        /// </summary>
        private const int WidthGridMargin = 3;
        /// <summary>
        /// Added to the size measured by SizeCalcFilter in OnPaint, so the final bitmap is 2 pixels
        /// wider and 1 pixel taller than the measured content.
        /// </summary>
        const int width_bitmapMargin = 2;
        const int height_bitmapMargin = 1;
        /// <summary>
        /// Row selector width used both by SetDefaultBehavior and by DrawGrid, which also adds it
        /// to the printed width.
        /// </summary>
        private int CalPrintRowSelectorWidth = 20;
        /// <summary>
        /// True only while DrawGrid draws its throwaway bitmap; OnPaint checks it to resize the
        /// control to the measured content.
        /// </summary>
        bool m_dummyDrawing;
        /// <summary>
        /// Set by SetDataNavigator. Most members dereference it without a null check, so
        /// SetDataNavigator has to run before the grid is edited, filtered or navigated; OnKeyDown
        /// is the one member shown that checks it for null.
        /// </summary>
        DataNavigator m_dataNavigator;
        /// <summary>
        /// Created in the constructor, written back and disposed in Dispose, and null afterwards.
        /// </summary>
        CalibrationGridConfig m_config;
        /// <summary>
        /// True from SuspendBindings until ResumeBindings; it stops a second suspend and is exposed
        /// as IsSuspending.
        /// </summary>
        bool m_suspendBindings = false;
        /// <summary>
        /// Read from WorktableConfiguration when the navigator is set, replaced by
        /// OnSpecifyProcessOrderFlagChange, and passed to every command built in CreateCalCommands.
        /// </summary>
        bool m_specifyProcessOrder;
        /// <summary>
        /// Parsed from CalCurveConfiguration in InitialzeCalibrationView and true unless that
        /// setting parses to false.
        /// </summary>
        bool m_applyRjctToAllSamples;
        /// <summary>
        /// Lookup lists searched by GetCalculatedConcValue and GetDetectorModeValue; both are
        /// emptied when a CmdIcpApplyMethodToAllSamples command ends.
        /// </summary>
        private List<CalculatedConcItem> m_calculatedConcValueList = null;
        private List<DetectorModeItem> m_detectorModeValueList = null;
        #endregion

        internal CalibrationGridControl()
        {
            // Only brackets the control with ISupportInitialize BeginInit/EndInit.
            InitializeComponent();

            m_config = new CalibrationGridConfig(this);
            // The grid's own cell tip is turned off because ShowTooltip draws its own balloon
            // tooltips for cells.
            this.DisplayLayout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;

            // Default column settings are applied here with true, while ResetColumns calls the
            // same method with false.
            m_config.SetDefault(true);

            //calculated conc list
            m_calculatedConcValueList = new List<CalculatedConcItem>();
            //detector mode list
            m_detectorModeValueList = new List<DetectorModeItem>();
        }

        ~CalibrationGridControl()
        {
        }

        #region Dispose
        /// <summary>
        /// Tears the control down in a set order: unbind and dispose the view, persist and drop the
        /// config, then unhook the navigator, all before base.Dispose removes the columns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                {
                    // DataSource is set to null before the view is disposed, so the grid no longer
                    // holds or reads from a disposed list.
                    if (this.DataSource is System.IDisposable)
                    {
                        System.IDisposable disp = this.DataSource as System.IDisposable;
                        this.DataSource = null;
                        disp.Dispose();
                    }

                    if (m_config != null)
                    {
                        // The layout is read back from the live columns before it is saved, so the
                        // file keeps the user's current widths and order rather than the last
                        // loaded ones.
                        m_config.ReadFromGrid(this);
                        m_config.SaveToConfigFile();

                        m_config.Dispose();
                        m_config = null;
                    }

                    if (m_dataNavigator != null)
                    {
                        // Handlers have to be removed while m_dataNavigator is still set, because
                        // ConnectHandlers dereferences it; this also stops the navigator from
                        // keeping the disposed grid reachable through its events.
                        ConnectHandlers(false);
                        m_dataNavigator = null;
                    }
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
        /// <summary>
        /// The navigator is stored first because ConnectHandlers and the view setup both read it.
        /// Events are hooked before the view is built, and the process-order flag is then seeded
        /// from configuration.
        /// </summary>
        internal void SetDataNavigator(DataNavigator navigator)
        {
            m_dataNavigator = navigator;
            ConnectHandlers(true);
            InitialzeCalibrationView();
            m_specifyProcessOrder = WorktableConfiguration.SpecifyProcessOrder;
        }

        private void InitialzeCalibrationView()
        {
            // The view gets the grid itself as owner and is bound before Initialize runs, so its
            // initialisation acts on a grid that already uses it as DataSource.
            CalibrationTableViewBase tableView = new CalibrationView(this);
            this.DataSource = tableView;

            tableView.Initialize();
            m_config.ReadVisibleColumns(true);

            SetupFilters(); //setup filtered set

            #region read apply rjct to all samples flag
            AppConfiguration userConfig = AppConfiguration.GetUserConfiguration();
            string _applyRjctToAll = CalCurveConfiguration.ApplyRjctToAllSamples;
            // Defaults to true and stays true when the setting is missing or cannot be converted.
            // For example, "False" gives false, while "no" throws FormatException and leaves true.
            m_applyRjctToAllSamples = true;
            if (_applyRjctToAll != null)
            {
                try
                {
                    m_applyRjctToAllSamples = (bool)Convert.ChangeType(_applyRjctToAll, typeof(bool));
                }
                catch (InvalidCastException)
                {
                    m_applyRjctToAllSamples = true;
                }
                catch (ArgumentException)
                {
                    m_applyRjctToAllSamples = true;
                }
                catch (FormatException)
                {
                    m_applyRjctToAllSamples = true;
                }
            }
            #endregion
        }

        internal CalibrationGridConfig Config
        {
            get { return m_config; }
        }

        internal DataNavigator DataNavigator
        {
            get { return m_dataNavigator; }
        }

        internal bool ApplyRjctToAllSamples
        {
            get { return m_applyRjctToAllSamples; }
            set { m_applyRjctToAllSamples = value; }
        }

        /// <summary>
        /// Hooks (true) or unhooks (false) every navigator, presentation-state and context event
        /// handled below. Both branches list the same pairs, so any handler added to one branch
        /// must also be added to the other.
        /// </summary>
        private void ConnectHandlers(bool connect)
        {
            if (connect)
            {
                //Quantitative Analysis
                m_dataNavigator.NavigateChange += new EventHandler(this.OnNavigateChange);
                m_dataNavigator.CompoundKeyChange += new EventHandler(this.OnCompoundKeyChange);
                m_dataNavigator.PresentationState.BatchFileCreated += new EventHandler(this.OnBatchFileCreated);
                m_dataNavigator.PresentationState.BatchFileOpening += new EventHandler(this.OnBatchFileOpening);
                m_dataNavigator.PresentationState.BatchOpenAccomplished += new EventHandler(this.OnBatchFileOpened);
                m_dataNavigator.PresentationState.BatchFileClosing += new EventHandler(this.OnBatchFileClosing);
                m_dataNavigator.PresentationState.BatchFileClosed += new EventHandler(this.OnBatchFileClosed);

                // Command and analysis events come from the presentation context, not the
                // navigator, and drive binding suspension around calibration edits and analyses.
                m_dataNavigator.PresentationState.Context.CommandStart += new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CommandEventHandler(OnCommandStart);
                m_dataNavigator.PresentationState.Context.CommandEnd += new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CommandEventHandler(OnCommandEnd);
                m_dataNavigator.PresentationState.Context.AnalysisStart += new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AnalysisEventHandler(OnAnalysisStart);
                m_dataNavigator.PresentationState.Context.AnalysisEnd += new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AnalysisEventHandler(OnAnalysisEnd);

                m_dataNavigator.PresentationState.AddSamplesStart += new EventHandler(this.OnAddsamplesStart);
                m_dataNavigator.PresentationState.AddSamplesEnd += new EventHandler(this.OnAddSamplesEnd);
                // MethodEditingEnded gets two handlers, OnApplyMethodEnded and then
                // OnMethodEditingEnded, and they run in that subscription order.
                m_dataNavigator.PresentationState.MethodEditingEnding += new EventHandler(this.OnApplyMethodStarted);
                m_dataNavigator.PresentationState.MethodEditingEnded += new EventHandler(this.OnApplyMethodEnded);

                m_dataNavigator.NavigateCalLevelChange += new EventHandler<NavigateCalLevelEventArgs>(this.OnNavigateCalLevelChange);
                m_dataNavigator.PresentationState.MethodEditingEnded += new EventHandler(this.OnMethodEditingEnded);
                m_dataNavigator.SpecifyProcessOrderFlagChange += new EventHandler<SpecifyProcessOrderFlagChangeEventArgs>(this.OnSpecifyProcessOrderFlagChange);

                m_dataNavigator.PresentationState.NumberFormatChanged += new EventHandler<NumberFormatChangedEventArgs>(OnNumberFormatChanged);
            }
            else
            {
                // Removing with fresh delegate instances works because delegates compare equal
                // when their target and method match.
                m_dataNavigator.NavigateChange -= new EventHandler(this.OnNavigateChange);
                m_dataNavigator.CompoundKeyChange -= new EventHandler(this.OnCompoundKeyChange);
                m_dataNavigator.PresentationState.BatchFileCreated -= new EventHandler(this.OnBatchFileCreated);
                m_dataNavigator.PresentationState.BatchFileOpening -= new EventHandler(this.OnBatchFileOpening);
                m_dataNavigator.PresentationState.BatchOpenAccomplished -= new EventHandler(this.OnBatchFileOpened);
                m_dataNavigator.PresentationState.BatchFileClosing -= new EventHandler(this.OnBatchFileClosing);
                m_dataNavigator.PresentationState.BatchFileClosed -= new EventHandler(this.OnBatchFileClosed);

                m_dataNavigator.PresentationState.Context.CommandStart -= new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CommandEventHandler(OnCommandStart);
                m_dataNavigator.PresentationState.Context.CommandEnd -= new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CommandEventHandler(OnCommandEnd);
                m_dataNavigator.PresentationState.Context.AnalysisStart -= new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AnalysisEventHandler(OnAnalysisStart);
                m_dataNavigator.PresentationState.Context.AnalysisEnd -= new Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AnalysisEventHandler(OnAnalysisEnd);

                m_dataNavigator.PresentationState.AddSamplesStart -= new EventHandler(this.OnAddsamplesStart);
                m_dataNavigator.PresentationState.AddSamplesEnd -= new EventHandler(this.OnAddSamplesEnd);
                m_dataNavigator.PresentationState.MethodEditingEnding -= new EventHandler(this.OnApplyMethodStarted);
                m_dataNavigator.PresentationState.MethodEditingEnded -= new EventHandler(this.OnApplyMethodEnded);

                m_dataNavigator.NavigateCalLevelChange -= new EventHandler<NavigateCalLevelEventArgs>(this.OnNavigateCalLevelChange);
                m_dataNavigator.PresentationState.MethodEditingEnded -= new EventHandler(this.OnMethodEditingEnded);
                m_dataNavigator.SpecifyProcessOrderFlagChange -= new EventHandler<SpecifyProcessOrderFlagChangeEventArgs>(this.OnSpecifyProcessOrderFlagChange);

                m_dataNavigator.PresentationState.NumberFormatChanged -= new EventHandler<NumberFormatChangedEventArgs>(OnNumberFormatChanged);
            }
        }

        #region EventHandler
        #region Quantitative Analysis : Open / Close

        /// <summary>
        /// Forwards batch creation to the bound view; nothing happens when the DataSource is not a
        /// CalibrationTableViewBase.
        /// </summary>
        private void OnBatchFileCreated(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnBatchFileCreated", CatEnter);
            }
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.OnBatchFileCreated();
            }
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnBatchFileCreated", CatFinish);
            }
        }


        /// <summary>
        /// Bindings stay suspended while the batch loads, and OnBatchFileOpened resumes them.
        /// </summary>
        private void OnBatchFileOpening(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnBatchFileOpening", CatEnter);
            }
            this.SuspendBindings();
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnBatchFileOpening", CatFinish);
            }
        }

        private void OnBatchFileOpened(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnBatchFileOpend", CatEnter);
            }
            // Bindings are resumed before the view is told the batch is open, so the changes it
            // makes reach the grid, and the filter is set up again afterwards.
            this.ResumeBindings();
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.OnBatchFileOpened();
            }
            SetupFilters(); //setup filtered set
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnBatchFileOpened", CatFinish);
            }
        }

        /// <summary>
        /// Column widths are saved while the columns still exist. The view is then notified, and
        /// bindings are suspended until OnBatchFileClosed.
        /// </summary>
        private void OnBatchFileClosing(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnBatchFileClosing", CatEnter);
            }
            m_config.SaveColumnWidth();
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.OnBatchFileClosing();
            }
            this.SuspendBindings();
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnBatchFileClosing", CatFinish);
            }
        }

        private void OnBatchFileClosed(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnBatchFileClosed", CatEnter);
            }
            // Resumes the bindings suspended in OnBatchFileClosing before the view reacts to the
            // closed batch.
            this.ResumeBindings();
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.OnBatchFileClosed();
            }
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnBatchFileClosed", CatFinish);
            }
        }
        #endregion
        #region Import Method

        /// <summary>
        /// Forwards the start and end of a method import to the view as OnMethodApplying and
        /// OnMethodApplied.
        /// </summary>
        private void OnStartImportMethodToBatch(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnStartImportMethodToBatch", CatEnter);
            }
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.OnMethodApplying();	
            }
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnStartImportMethodToBatch", CatFinish);
            }
        }

        private void OnEndImportMethodToBatch(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnEndImportMethodToBatch", CatFinish);
            }
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.OnMethodApplied();
            }
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnEndImportMethodToBatch", CatFinish);
            }
        }
        #endregion

        /// <summary>
        /// Forwards a tune-step filter change to the view.
        /// </summary>
        private void OnTuneStepFilterChange(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnTuneStepFilterChange", CatEnter);
            }
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.OnTuneStepFilterChange();
            }
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnTuneStepFilterChange", CatFinish);
            }
        }
        #region Navigation
        /// <summary>
        /// Navigation and compound-key changes are only forwarded; the view decides what to reload.
        /// </summary>
        private void OnNavigateChange(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
                Trace.WriteLine("[Enter] - OnNavigateChange", CatEnter);
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.OnNavigateChange();
            }
            if (ts.TraceVerbose)
                Trace.WriteLine("[Finish] - OnNavigateChange", CatFinish);
        }

        private void OnCompoundKeyChange(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
                Trace.WriteLine("[Enter] - OnCompoundKeyChange", CatEnter);
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.OnCompoundKeyChange();
            }
            if (ts.TraceVerbose)
                Trace.WriteLine("[Finish] - OnCompoundKeyChange", CatFinish);
        }
        #endregion
        #region FilterManager
        /// <summary>
        /// Re-evaluates the grid's row filters when the flag filter set changes.
        /// </summary>
        private void OnFlagFilterManagerChanged(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnFlagFilterManagerChanged", CatEnter);
            }
            RefreshFilters();
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnFlagFiltermanagerChanged", CatFinish);
            }
        }
        #endregion	 
        #region LargeDataSetChange
        /// <summary>
        /// Suspends bindings before the view starts a bulk change. The end handler only notifies
        /// the view and leaves the bindings as they are.
        /// </summary>
        private void OnLargeDataSetChangeStart(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("OnLargeDataSetChangeStart", CatVerbose);
            }
            this.SuspendBindings();
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.LargeDataSetChangeStart();
            }
        }
        private void OnLargeDataSetChangeEnd(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnLargeDataSetChangeEnd", CatEnter);
            }
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.LargeDataSetChangeEnd();
            }
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnLargeDataSetChangeeEnd", CatFinish);
            }
        }
        #endregion
        #region Add/Remove Samples
        /// <summary>
        /// Suspends bindings when samples start being added; the end handler does nothing.
        /// </summary>
        private void OnAddsamplesStart(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnAddSmaplesStart", CatEnter);
            }
            this.SuspendBindings();
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnAddSamplesStart", CatFinish);
            }
        }
        private void OnAddSamplesEnd(object sender, EventArgs e)
        {
        }

        #endregion

        #region CurveEdit

        /// <summary>
        /// Suspends bindings only for the four command types that change calibration, target
        /// compound or ISTD data. OnCommandEnd resumes them for the same four types.
        /// </summary>
        void OnCommandStart(object sender, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CommandEventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnCommandStart", CatEnter);
            }
            if (e.Command is CmdSetCalibrationAttribute
                || e.Command is CmdIcpSetCalibrationAttributes
                || e.Command is CmdSetTargetCompoundAttribute
                || e.Command is CmdIcpSetISTD)
            {
                this.SuspendBindings();
            }
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnCommnadStart", CatFinish);
            }
        }

        /// <summary>
        /// Resumes bindings for the command types suspended in OnCommandStart and asks the view to
        /// rebuild its list. A method applied to all samples only empties the cached lists, and an
        /// import-complete notice resumes bindings, ends the view's bulk change and rebuilds the
        /// filter.
        /// </summary>
        void OnCommandEnd(object sender, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.CommandEventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnCommandEnd", CatEnter);
            }
            if (e.Command is CmdSetCalibrationAttribute)
            {
                this.ResumeBindings();
                CalibrationView tableView = this.DataSource as CalibrationView;
                if (tableView != null)
                {
                    tableView.ListChangeView();
                }
            }
            else if (e.Command is CmdIcpSetCalibrationAttributes)
            {
                this.ResumeBindings();
                CalibrationView tableView = this.DataSource as CalibrationView;
                if (tableView != null)
                {
                    tableView.ListChangeView();
                }
            }
            else if (e.Command is CmdSetTargetCompoundAttribute)
            {
                this.ResumeBindings();
                // A target-compound command is only handled when it carries exactly six
                // parameters; otherwise the method returns right after resuming, without the
                // trailing trace.
                object[] parameters = e.Command.GetParameters();

                if (parameters.Length != 6)
                {
                    return;
                }
                // The fourth parameter is compared with the curve-fit, origin and weight attribute
                // names; changes to any other target-compound attribute leave the list as it is.
                if (parameters[3].ToString() == SC.TargetCompound.CurveFit
                    || parameters[3].ToString() == SC.TargetCompound.CurveFitOrigin
                    || parameters[3].ToString() == SC.TargetCompound.CurveFitWeight)
                {
                    CalibrationView tableView = this.DataSource as CalibrationView;
                    if (tableView != null)
                    {
                        tableView.ListChangeView();
                    }
                }
            }
            else if (e.Command is CmdIcpSetISTD)
            {
                this.ResumeBindings();
                CalibrationView tableView = this.DataSource as CalibrationView;
                if (tableView != null)
                {
                    tableView.ListChangeView();
                }
            }
            else if (e.Command is CmdIcpApplyMethodToAllSamples)
            {
                // Both lookup lists are emptied, so GetCalculatedConcValue and
                // GetDetectorModeValue return DBNull until entries are added again.
                m_calculatedConcValueList.Clear();
                m_detectorModeValueList.Clear();
            }
            else if (e.Command is CmdNotifyImportAccomplish)
            {
                this.ResumeBindings();
                CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
                if (tableView != null)
                {
                    tableView.LargeDataSetChangeEnd();
                }
                SetupFilters(); //setup filtered set
            }
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnCommandEnd", CatFinish);
            }
        }


        /// <summary>
        /// Re-applies number formats to the calibration band's columns after a format change and,
        /// when asked, auto-fits them.
        /// </summary>
        private void OnNumberFormatChanged(object sender, NumberFormatChangedEventArgs e)
        {
            if (ts.TraceVerbose)
                Trace.WriteLine("Enter - OnNumberFormatChanged", CatEnter);
            // Does nothing when the calibration band has not been created yet.
            if (!DisplayLayout.Bands.Exists(SC.Calibration.CalibrationTableName))
            {
                return;
            }
            string columnName;
            bool shallSetFormat;
            foreach (UltraGridColumn column in this.DisplayLayout.Bands[SC.Calibration.CalibrationTableName].Columns)
            {
                columnName = column.PropertyDescriptor.Name;
                shallSetFormat = false;

                // A column is reformatted when any format in the event that is not empty matches
                // its category. For example, an event that only sets ConcFormat updates
                // concentration columns and leaves count and ratio columns alone.
                if (!String.IsNullOrEmpty(e.ConcFormat) && NumberFormats.IsConcFormatColumn(columnName))
                {
                    shallSetFormat = true;
                }
                if (!String.IsNullOrEmpty(e.CpsOrCountFormat) && NumberFormats.IsCpsOrCountFormatColumn(columnName))
                {
                    shallSetFormat = true;
                }
                if (!String.IsNullOrEmpty(e.ISTDRatioFormat) && NumberFormats.IsISTDRatioFormatColumn(columnName))
                {
                    shallSetFormat = true;
                }
                if (shallSetFormat)
                {
                    Config.UpdateColumnFormat(column);
                }
            }
            // Auto-fitting runs only when the event requests it and the navigator reports
            // IsFQAnalysisChecked as true.
            if (e.AutoFit && m_dataNavigator.IsFQAnalysisChecked)
            {
                CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
                if (tableView != null)
                {
                    tableView.AutoFitColumns(true);
                }
            }
            if (ts.TraceVerbose)
                Trace.WriteLine("Finish - OnNumberFormatChanged", CatFinish);
        }

        #endregion
        #region ApplyMethod
        private void OnApplyMethodStarted(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets the view react once method editing has ended.
        /// </summary>
        private void OnApplyMethodEnded(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnApplyMethiodEnded", CatEnter);
            }
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.OnApplyMethodEnded();
            }
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnApplyMethodEnded", CatFinish);
            }
        }

        /// <summary>
        /// The view is told about the analysis before bindings are suspended, and the deferred
        /// _Analyze resumes them afterwards.
        /// </summary>
        private void OnAnalysisStart(object sender, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AnalysisEventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnAnalysisStart", CatEnter);
            }
            CalibrationView view = this.DataSource as CalibrationView;
            if (view != null)
            {
                view.OnAnalyzeStart();
            }
            SuspendBindings();
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnAnlaysisEnd", CatFinish);
            }
        }

        private void OnAnalysisEnd(object sender, Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AnalysisEventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnAnalysisEnd", CatEnter);
            }
            // Runs the end-of-analysis work later through BeginInvoke, so it happens after this
            // event handler has returned.
            Analyze();
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnAnalysisEnd", CatFinish);
            }
        }

        #endregion

        /// <summary>
        /// Refreshes filters after a method edit only when bindings are not suspended; a suspended
        /// grid is refreshed by whichever handler resumes it.
        /// </summary>
        private void OnMethodEditingEnded(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnMethodEditing", CatEnter);
            }

            if (!IsSuspending)
            {
                RefreshFilters();
            }

            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnMethiodEditing", CatFinish);
            }
        }

        private void OnSpecifyProcessOrderFlagChange(object sender, SpecifyProcessOrderFlagChangeEventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnSpecifyProcessOrderFlagChange", CatEnter);
            }
            // Keeps the latest process-order flag for the next commands built from cell edits.
            m_specifyProcessOrder = e.SpecifyProcessOrder;
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnSpecifyProcessOrderFlagChange", CatFinish);
            }
        }
        #endregion

        #region Setting Mehotds

        /// <summary>
        /// Clears the band's filters and installs a single CalibrationFilterCondition on the batch
        /// ID column, which decides per row whether it is shown. Does nothing before the
        /// calibration band exists.
        /// </summary>
        internal void SetupFilters()
        {
            if (DisplayLayout.Bands.Exists(SC.Calibration.CalibrationTableName))
            {
                UltraGridBand band = DisplayLayout.Bands[SC.Calibration.CalibrationTableName];
                // Filters apply to all rows of the band together rather than to each row island
                // separately.
                band.Override.RowFilterMode = RowFilterMode.AllRowsInBand;

                band.ColumnFilters.ClearAllFilters();
                if (band.ColumnFilters.Exists(SC.Calibration.CalibrationBatchID))
                {
                    Infragistics.Win.UltraWinGrid.ColumnFilter columnFilter = band.ColumnFilters[SC.Calibration.CalibrationBatchID];
                    columnFilter.FilterConditions.Clear();
                    columnFilter.FilterConditions.Add(new CalibrationFilterCondition(this));
                }
            }
        }

        /// <summary>
        /// Suspends every currency manager in the control's BindingContext once. Repeated calls are
        /// ignored until ResumeBindings runs, so calls do not nest.
        /// </summary>
        private void SuspendBindings()
        {
            if (m_suspendBindings)
                return;
            m_suspendBindings = true;
            // Each BindingContext entry is unwrapped to its CurrencyManager; managers that have
            // already been collected are skipped.
            foreach (DictionaryEntry de in this.BindingContext)
            {
                // .NET keeps the managers behind weak references; Mono holds them directly.
                WeakReference wr = de.Value as WeakReference;
                if (wr == null || wr.IsAlive)
                {
                    CurrencyManager cm = (wr != null ? wr.Target : de.Value) as CurrencyManager;
                    if (cm != null)
                    {
                        cm.SuspendBinding();
                    }
                }
            }
        }

        /// <summary>
        /// Resumes every live currency manager and clears the suspended flag. It has no guard, so a
        /// single call undoes any number of earlier SuspendBindings calls.
        /// </summary>
        private void ResumeBindings()
        {
            foreach (DictionaryEntry de in this.BindingContext)
            {
                // .NET keeps the managers behind weak references; Mono holds them directly.
                WeakReference wr = de.Value as WeakReference;
                if (wr == null || wr.IsAlive)
                {
                    CurrencyManager cm = (wr != null ? wr.Target : de.Value) as CurrencyManager;
                    if (cm != null)
                    {
                        cm.ResumeBinding();
                    }
                }
            }
            m_suspendBindings = false;
        }


        /// <summary>
        /// Re-runs the filters, then keeps the active row on something visible: if the active row
        /// or any row above it is now filtered out, the nearest visible row of the navigator's
        /// active level becomes active.
        /// </summary>
        public override void RefreshFilters()
        {
            DisplayLayout.RefreshFilters();
            if (ActiveRow != null)
            {
                bool filteredOut = false;
                // Walks from the active row up through its parent rows, because a row is also
                // hidden when a parent is filtered out.
                for (UltraGridRow row = ActiveRow; row != null; row = row.ParentRow)
                {
                    if (row.IsFilteredOut)
                    {
                        filteredOut = true;
                        break;
                    }
                }
                if (filteredOut)
                {
                    ActiveRow = GetNearestVisibleRow(ActiveRow);
                    // Calling OnRowCellActivate pushes the new row's level to the navigator, and
                    // the selection is cleared so no hidden cells stay selected.
                    OnRowCellActivate(this, EventArgs.Empty);

                    Selected.Cells.Clear();
                    Selected.Rows.Clear();
                }
            }
            else if (0 < Rows.VisibleRowCount)
            {
                // With no active row, the first visible row becomes active and its level is sent
                // to the navigator.
                ActiveRow = Rows.GetRowAtVisibleIndex(0);
                OnRowCellActivate(this, EventArgs.Empty);

                Selected.Cells.Clear();
                Selected.Rows.Clear();
            }
        }

        /// <summary>
        /// Searches the row's siblings for one that is not filtered out and belongs to the
        /// navigator's ActiveLevelID: first the rows after it, then the rows before it. For a row
        /// at index 3 of 6, indexes 4, 5, 2, 1 and 0 are checked in that order.
        /// </summary>
        protected override UltraGridRow GetNearestVisibleRow(UltraGridRow row)
        {
            if (row == null)
            {
                return null;
            }
            for (int i = row.Index + 1; i < row.ParentCollection.Count; i++)
            {
                if (!row.ParentCollection[i].IsFilteredOut)
                {
                    QuantitationDataSet.CalibrationRow calibRow = GetCalibrationRow(row.ParentCollection[i]);
                    if ((calibRow != null) && (calibRow.LevelID == m_dataNavigator.ActiveLevelID))
                    {
                        return row.ParentCollection[i];
                    }
                }
            }
            for (int i = row.Index - 1; i >= 0; i--)
            {
                if (!row.ParentCollection[i].IsFilteredOut)
                {
                    QuantitationDataSet.CalibrationRow calibRow = GetCalibrationRow(row.ParentCollection[i]);
                    if ((calibRow != null) && (calibRow.LevelID == m_dataNavigator.ActiveLevelID))
                    {
                        return row.ParentCollection[i];
                    }
                }
            }
            // With no match among the siblings, the search repeats from the parent row and returns
            // null once it runs past the top level.
            return GetNearestVisibleRow(row.ParentRow);
        }

        /// <summary>
        /// No cell can be edited while a command or script is running. The reject and
        /// level-concentration cells depend on the compound's ISTD flag, and every other column
        /// depends on the worktable configuration.
        /// </summary>
        protected override bool IsEditable(UltraGridCell cell)
        {
            if (m_dataNavigator.PresentationState.Context.IsCommandRunning || m_dataNavigator.PresentationState.Context.RunningScript || cell == null)
                return false;

            if (cell.Column.PropertyDescriptor.Name == "Rjct" || cell.Column.PropertyDescriptor.Name == "LevelConcentrationWrapper")
            {
                return CanEditISTDChecker(cell);
            }

            return IsColumnEditable(cell.Column);
        }

        /// <summary>
        /// Enable/Disable editing of Rjct and Conc Level columns
        /// depending upon value of calCompound.IsISTDFlag.
        /// Rjct and Conc Level should not be editable if IsISTDFlag == True
        /// </summary>
        /// <param name="cell">Cell whose editing has to be enabled/disbaled</param>
        /// <returns>true if column is editable, used to enable/disable editing of ISTD enables columns</returns>
        private bool CanEditISTDChecker(UltraGridCell cell)
        {
            DataRowView rowView = cell.Row.ListObject as DataRowView;
            QuantitationDataSet.CalibrationRow calRow = rowView == null ? null : rowView.Row as QuantitationDataSet.CalibrationRow;
            if (calRow == null)
            {
                return false;
            }
            QuantitationDataSet.TargetCompoundRow targetCompound = (QuantitationDataSet.TargetCompoundRow)calRow.GetParentRow(SDC.RelationFkTargetCompoundCalibration);
            if (targetCompound == null)
            {
                return false;
            }

            // A missing ISTD flag counts as a non-ISTD compound, so those cells stay editable.
            return targetCompound.IsISTDFlagNull() || !targetCompound.ISTDFlag;
        }

        /// <summary>
        /// Looks up editability by band key and column name, using the property-descriptor name
        /// when there is one because it can differ from the grid column key.
        /// </summary>
        internal static bool IsColumnEditable(UltraGridColumn column)
        {
            string columnName = column.Key;
            string bandName = column.Band.Key;
            if (column.PropertyDescriptor != null)
            {
                columnName = column.PropertyDescriptor.Name;
            }
            return WorktableConfiguration.IsColumnEditable(bandName, columnName);
        }

        /// <summary>
        /// Bands that have a config answer from it; other bands fall back to the base grid.
        /// </summary>
        public override bool IsColumnVisible(string bandName, string columnName)
        {
            if (m_config.Contains(bandName))
            {
                return m_config[bandName].IsColumnVisible(columnName);
            }
            else
            {
                return base.IsColumnVisible(bandName, columnName);
            }
        }

        /// <summary>
        /// Pushes the current config onto the grid's columns.
        /// </summary>
        private void UpdateColumns()
        {
            m_config.ApplyTo(this);
        }
        #endregion

        #region Load/Save column layout
        public override bool SupportsSaveLoadColumnSettings()
        {
            return true;
        }

        /// <summary>
        /// Reads column settings from an XML file, tells the view its displayed columns changed,
        /// and applies the config to the grid.
        /// </summary>
        public override void LoadColumnSettings(string file)
        {
            using (XmlTextReader textReader = new XmlTextReader(file))
            {
                // With the resolver set to null, the reader does not fetch external resources that
                // the file refers to.
                textReader.XmlResolver = null;
                m_config.ReadColumnSettings(textReader);
            }
            {
                CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
                tableView.OnDisplayColumnChanged();
                m_config.ApplyTo(this);
            }
        }

        public override void SaveColumnSettings(string file)
        {
            // The live layout is read into the config first, so the written file includes changes
            // made since the last load.
            m_config.ReadFromGrid(this);
            using (XmlTextWriter writer = new XmlTextWriter(file, Encoding.UTF8))
            {
                writer.Formatting = System.Xml.Formatting.Indented;
                m_config.WriteColumnSettings(writer);
            }
        }

        /// <summary>
        /// After the base checks, a column is only shown when its band has a config and that config
        /// does not mark it hidden; bands without a config show no columns.
        /// </summary>
        protected override bool CanShowColumn(UltraGridColumn column)
        {
            if (!base.CanShowColumn(column))
            {
                return false;
            }
            PropertyDescriptor prop = column.PropertyDescriptor;
            string bandName = column.Band.Key;
            string columnName = column.Key;

            BandConfig config = (bandName != null) && m_config.Contains(bandName)
                                ? m_config[bandName]
                                : null;
            if (config == null)
            {
                return false;
            }
            return !config.IsColumnHidden(columnName);
        }

        /// <summary>
        /// Inserts a column into the band's visible list right after columnAfter, or appends it
        /// when columnAfter is null or not found. With visible [A, B, C], showing X after B gives
        /// [A, B, X, C], and after a missing Z gives [A, B, C, X].
        /// </summary>
        public override void ShowColumn(string bandName, string columnName, string columnAfter)
        {
            // The current grid layout is read back first, so the insertion works on what the user
            // now sees.
            m_config.ReadFromGrid(this);
            if (!m_config.Contains(bandName))
            {
                return;
            }
            BandConfig config = m_config[bandName];
            List<string> visibleColumnNames = new List<string>();
            visibleColumnNames.AddRange(config.GetVisibleColumnNames());
            if (columnAfter == null)
            {
                visibleColumnNames.Add(columnName);
            }
            else
            {
                bool done = false;
                for (int i = 0; i < visibleColumnNames.Count; i++)
                {
                    if (columnAfter == visibleColumnNames[i])
                    {
                        visibleColumnNames.Insert(i + 1, columnName);
                        done = true;
                        break;
                    }
                }
                if (!done)
                {
                    visibleColumnNames.Add(columnName);
                }
            }
            config.SetVisibleColumnNames(visibleColumnNames);
            DisplayColumnChanged();
            m_config.ApplyTo(this);
        }

        /// <summary>
        /// Restores the default column set, notifies the view, then applies the config to the grid.
        /// </summary>
        public override void ResetColumns()
        {
            m_config.SetDefault(false);
            DisplayColumnChanged();
            m_config.ApplyTo(this);
        }

        /// <summary>
        /// Lists the column names offered for a band: the matching data-table columns that are not
        /// hidden, plus config-only columns that are not hidden either. The dictionary keeps each
        /// name once.
        /// </summary>
        public override string[] GetColumnNames(string bandName)
        {
            if (ts.TraceInfo)
                Trace.WriteLine("Enter - GetColumnNames: " + bandName, CatEnter);
            try
            {
                Dictionary<string, bool> colNames = new Dictionary<string, bool>();
                DataSet batchDataSet = m_dataNavigator.PresentationState.Context.BatchDataSet;
                DataTable juniorTable = null;
                // The band name is resolved as a table name, then as a relation name (using its
                // child table), and the ISTD peak relation falls back to the peak table. If none
                // match, only config columns are listed, and an empty array is returned when there
                // is no config either.
                if (batchDataSet.Tables.Contains(bandName))
                {
                    juniorTable = batchDataSet.Tables[bandName];
                }
                else if (batchDataSet.Relations.Contains(bandName))
                {
                    juniorTable = batchDataSet.Relations[bandName].ChildTable;
                }
                else if (SC.Peak.RelationISTDCompoundPeak == bandName)
                {
                    juniorTable = batchDataSet.Tables[SDC.PeakTableName];
                }
                BandConfig config = m_config.Contains(bandName) ? m_config[bandName] : null;
                if (juniorTable != null)
                {
                    foreach (DataColumn column in juniorTable.Columns)
                    {
                        if (config == null || !config.IsColumnHidden(column.ColumnName))
                        {
                            colNames.Add(column.ColumnName, true);
                        }
                    }
                }
                if (config != null)
                {
                    foreach (ColumnConfig col in config.ColumnConfigs)
                    {
                        if (!colNames.ContainsKey(col.Name))
                        {
                            if (config == null || !config.IsColumnHidden(col.Name))
                            {
                                colNames.Add(col.Name, true);
                            }
                        }
                    }
                }
                List<string> names = new List<string>(colNames.Keys);
                return names.ToArray();
            }
            finally
            {
                if (ts.TraceInfo)
                    Trace.WriteLine("Finish - GetColumnNames", CatFinish);
            }

        }

        public override string GetColumnCaption(string bandName, string columnName)
        {
            // The config's caption is used only when the base grid returns none or an empty
            // string.
            string caption = base.GetColumnCaption(bandName, columnName);
            if (caption == null || caption.Length == 0)
            {
                if (m_config.Contains(bandName))
                {
                    caption = m_config[bandName].GetColumnCaption(columnName);
                }
            }
            return caption;
        }

        /// <summary>
        /// Tells the bound view the set of displayed columns changed, so it can update its columns.
        /// </summary>
        public override void DisplayColumnChanged()
        {
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.OnDisplayColumnChanged();
            }
        }
        #endregion

        #region Utility

        #region TableView behavior
        /// <summary>
        /// Extends the base defaults: filtered-out rows are hidden, cells and rows allow extended
        /// selection, columns move only within their group, and the row selector header is drawn as
        /// a separate element.
        /// </summary>
        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();

            DisplayLayout.Override.RowFilterAction = RowFilterAction.HideFilteredOutRows;
            DisplayLayout.Override.DefaultColWidth = 0;
            DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.ExtendedAutoDrag;
            DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;

            DisplayLayout.Override.AllowGroupMoving = Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed;
            DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;

            DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.SeparateElement;
            DisplayLayout.Override.RowSelectorWidth = CalPrintRowSelectorWidth;

        }
        #endregion

        #region Context menu
        /// <summary>
        /// Finds the CalibrationGrid ancestor and shows the popup tool registered under toolId.
        /// Nothing is shown when there is no such ancestor, toolbar manager or popup tool.
        /// </summary>
        private void ShowContextMenu(string toolId, string bandName, string columnName)
        {
            CalibrationGrid parent = GetParent();
            if (parent == null)
            {
                return;
            }
            ToolbarsManagerBase buttonManager = parent.ToolbarsManager;
            IPopupMenuToolState popup = (buttonManager != null)
                                        ? buttonManager.GetTool(toolId) as IPopupMenuToolState
                                        : null;
            if (popup != null)
            {
                popup.ShowPopupMenu();
            }
        }

        /// <summary>
        /// Walks up the parent chain and returns the first CalibrationGrid, or null when the
        /// control is not hosted inside one.
        /// </summary>
        private CalibrationGrid GetParent()
        {
            for (Control parent = this.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is CalibrationGrid)
                {
                    return (CalibrationGrid)parent;
                }
            }
            return null;
        }

        #endregion
        #region Print Preview
        internal void DisplayCalibGirdPrintPreview()
        {
            // Hands the whole grid to CalibPrintUtils for a print preview.
            CalibPrintUtils.PrintPreviewGrid(this);
        }

        #endregion
        #region Sorting

        /// <summary>
        /// Clears each band's sort and then sorts it ascending on the default columns it contains.
        /// BeginUpdate and EndUpdate keep the grid from repainting between steps.
        /// </summary>
        public override void ResetSort()
        {
            this.BeginUpdate();
            foreach (UltraGridBand band in this.DisplayLayout.Bands)
            {
                band.ResetSortedColumns();
                foreach (string columnName in defaultSortColumns)
                {
                    if (band.Columns.Exists(columnName))
                    {
                        band.Columns[columnName].SortIndicator = SortIndicator.Ascending;
                    }
                }
            }
            this.EndUpdate();
        }
        #endregion

        #region AutoFitColumns

        /// <summary>
        /// Auto-fitting is delegated to the view, which knows which columns to size.
        /// </summary>
        public override void AutoFitColumns(bool forceAll)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - AutoFitColumns", CatEnter);
            }
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.AutoFitColumns(forceAll);
            }
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - AutoFitColumns", CatFinish);
            }
        }

        public override bool CanAutoFitColumns
        {
            get { return true; }
        }

        #endregion

        #region DetectorModeValueList
        /// <summary>
        /// Linear search for the entry whose sample, compound and level IDs equal the requested
        /// ones, compared through the item's Equals; returns DBNull.Value when there is no match,
        /// including when the list is empty.
        /// </summary>
        internal object GetDetectorModeValue(short sampleID,
            short compoundID, short levelID)
        {
            DetectorModeItem target = new DetectorModeItem(sampleID, compoundID, levelID);
            foreach (DetectorModeItem item in m_detectorModeValueList)
            {
                if (item.Equals(target))
                {
                    return item.DetectorMode;
                }
            }
            return DBNull.Value;
        }
        #endregion

        #region CalculatedConcValueList
        /// <summary>
        /// Same lookup as GetDetectorModeValue, over the calculated-concentration list;
        /// DBNull.Value means no entry was found.
        /// </summary>
        internal object GetCalculatedConcValue(short sampleID,
            short compoundID, short levelID)
        {
            CalculatedConcItem target = new CalculatedConcItem(sampleID, compoundID, levelID);
            foreach (CalculatedConcItem item in m_calculatedConcValueList)
            {
                if (item.Equals(target))
                {
                    return item.CalculatedConc;
                }
            }
            return DBNull.Value;
        }
        #endregion
        /// <summary>
        /// True while bindings are suspended; OnMethodEditingEnded uses it to skip refreshing
        /// filters.
        /// </summary>
        internal bool IsSuspending
        {
            get { return m_suspendBindings; }
        }


        private delegate void AsyncAnalyzeCallBack(bool reset);
        private delegate void ColPosChangeMethod(object sender, AfterColPosChangedEventArgs e);

        /// <summary>
        /// Always takes the deferred path, passing true to AsyncAnalyze.
        /// </summary>
        private void Analyze()
        {
            if (ts.TraceVerbose)
                Trace.WriteLine("Enter - Analyze", CatEnter);
            {
                AsyncAnalyze(true);
            }

            if (ts.TraceVerbose)
                Trace.WriteLine("Finish - Analyze", CatFinish);
        }

        /// <summary>
        /// BeginInvoke queues _Analyze on the control's thread and returns at once, so the resume
        /// happens after the current event finishes.
        /// </summary>
        private void AsyncAnalyze(bool reset)
        {
            AsyncAnalyzeCallBack callBack = new AsyncAnalyzeCallBack(_Analyze);
            BeginInvoke(callBack, new object[] { reset });
        }

        /// <summary>
        /// Resumes the bindings suspended in OnAnalysisStart before the view handles the end of the
        /// analysis.
        /// </summary>
        private void _Analyze(bool reset)
        {
            if (ts.TraceVerbose)
                Trace.WriteLine("Enter - _Analyze", CatEnter);
            this.ResumeBindings();
            CalibrationView tableView = this.DataSource as CalibrationView;
            if (tableView != null)
            {
                tableView.OnAnalyzeEnd();
            }
            if (ts.TraceVerbose)
                Trace.WriteLine("Finish - _Analyze", CatFinish);
        }
        #endregion

        #region DataPrinter
        /// <summary>
        /// Builds a print bitmap of the calibration table. It binds the navigator, opens the view,
        /// hides every column outside CalInfoColumns, sizes the control to its content, draws once
        /// to measure and then draws the bitmap that is returned. It returns null when the
        /// calibration band does not exist.
        /// </summary>
        internal Bitmap DrawGrid(DataNavigator dataNavigator, int drawWidth)
        {
            this.SetDataNavigator(dataNavigator);
            CalibrationTableViewBase tableView = this.DataSource as CalibrationTableViewBase;
            if (tableView != null)
            {
                tableView.OnBatchFileOpened();
            }
            SetupFilters(); //setup filtered set

            // No active row or selection is drawn on the printed image.
            ActiveRow = null;
            Selected.Rows.Clear();

            // Layout is switched to fixed size, with no scrollbars, auto-resized columns, wrapped
            // headers and numbered row selectors, so the whole table fits in one picture.
            Dock = DockStyle.None;
            DisplayLayout.Scrollbars = Scrollbars.None;
            ResizeRedraw = true;
            DisplayLayout.Override.RowSelectors = DefaultableBoolean.True;
            DisplayLayout.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.SeparateElement;
            DisplayLayout.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.VisibleIndex;

            DisplayLayout.Override.RowSelectorWidth = CalPrintRowSelectorWidth;

            DisplayLayout.Appearance.BackColor = SystemColors.Window;
            DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
            DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.Standard;
            DisplayLayout.Override.WrapHeaderText = DefaultableBoolean.True;

            // SizeCalcFilter is installed before the first draw so it can report the size OnPaint
            // later reads.
            CreationFilter = new SizeCalcFilter();

            //relocate
            if (!DisplayLayout.Bands.Exists(SC.Calibration.CalibrationTableName))
            {
                return null;
            }

            UltraGridBand gridBand = DisplayLayout.Bands[SC.Calibration.CalibrationTableName];
            // The band header is hidden, so only column headers and rows appear in the image.
            gridBand.HeaderVisible = false;
            List<string> columnstocheck = new List<string>(CalInfoColumns);
            int cols = 0;
            int width = 0;
            foreach (UltraGridColumn column in gridBand.Columns)
            {
                if (!columnstocheck.Contains(column.PropertyDescriptor.Name))
                {
                    column.Hidden = true;

                }
                if (!column.Hidden)
                {
                    // Each visible column is auto-sized to its content before its width is added
                    // to the total.
                    column.PerformAutoResize(PerformAutoSizeType.None, true);
                    width += column.Width;
                    cols++;
                }
            }
            // Example: visible columns summing to 400 give 400 + 20 + 3 = 423. With drawWidth 300,
            // the excess of 123 spread over 5 columns rounds up to 25, and each visible column
            // loses 25 pixels.
            width += CalPrintRowSelectorWidth + WidthGridMargin;
            if (width > drawWidth)
            {
                Width = drawWidth;
                double colwidthdif = (width - drawWidth);
                int avgw = Convert.ToInt32(Math.Ceiling((colwidthdif / cols)));
                foreach (UltraGridColumn column in gridBand.Columns)
                {
                    if (!column.Hidden)
                    {
                        column.Width -= avgw;
                    }
                }
            }
            else
            {
                Width = width;
            }
            #region height
            int height = 0;
            int rowcount = 0;
            foreach (UltraGridRow row in DisplayLayout.Rows)
            {
                // Only visible rows count; each adds the height of its first visible cell, and
                // then the first visible column header adds the header height once.
                if (row.VisibleIndex >= 0)
                {
                    foreach (UltraGridCell cell in row.Cells)
                    {
                        if (!cell.Column.Hidden)
                        {
                            height += cell.Height;
                            break;
                        }
                    }
                    rowcount++;
                }
            }
            foreach (UltraGridColumn column in gridBand.Columns)
            {
                if (!column.Hidden)
                {
                    height += column.Header.Height;
                    break;
                }
            }
            // Example: 10 visible rows of 20 pixels plus a 30-pixel header give 230; (int)(10 *
            // 0.75) - 1 = 6 is removed, so Height becomes 224.
            Height = height - ((int)((double)rowcount * HeightGridMarginRatio) - 1);
            #endregion
            Bitmap bmp;
            try
            {
                #region prep for print
                // The first draw is thrown away: with m_dummyDrawing set, OnPaint resizes the
                // control to the measured content. The flag is reset in finally even if drawing
                // throws.
                m_dummyDrawing = true;
                using (Bitmap dummy = new Bitmap(this.Width, this.Height))
                {
                    this.DrawToBitmap(dummy, new Rectangle(0, 0, this.Width, this.Height));
                }
                #endregion
            }
            finally
            {
                m_dummyDrawing = false;
            }
            // The second draw uses the size set during the measuring pass and produces the bitmap
            // the caller owns.
            bmp = new Bitmap(this.Width, this.Height);
            this.DrawToBitmap(bmp, new Rectangle(0, 0, this.Width, this.Height));
            return bmp;
        }

        /// <summary>
        /// During DrawGrid's measuring draw, the control is grown to 3000 by 3000 and refreshed so
        /// the whole table is laid out, then shrunk to the size SizeCalcFilter measured plus the
        /// bitmap margins.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);

            if (m_dummyDrawing)
            {
                SizeCalcFilter scf = this.CreationFilter as SizeCalcFilter;
                if (scf != null)
                {
                    Width = 3000;
                    Height = 3000;
                    Refresh();
                    Height = scf.Height + height_bitmapMargin;
                    Width = scf.Width + width_bitmapMargin;
                }
            }

        }
        #endregion

        #region Override Methods

        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            if (ts.TraceInfo)
                Trace.WriteLine("Enter - OnInitializeLayout", CatEnter);

            // Once the layout is built, the filter is installed and the default sort restored.
            base.OnInitializeLayout(e);
            SetupFilters();
            ResetSort();
            if (ts.TraceInfo)
                Trace.WriteLine("Finish - OnInitializeLayout", CatFinish);
        }

        /// <summary>
        /// On right-click, focuses the grid, hit-tests the point and opens the calibration table
        /// context menu for a cell, header, row selector or empty area.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (MouseButtons.Right != e.Button)
            {
                return;
            }
            this.Focus();
            UIElement uiElement = DisplayLayout.UIElement.ElementFromPoint(e.Location);
            if (uiElement == null) //no element found
            {
                return;
            }
            UIElement uiel = null;
            // The element under the mouse is checked as part of a cell first, then a header, then
            // a row selector, and anything else gets the menu with no band or column.
            if (null != (uiel = uiElement.GetAncestor(typeof(CellUIElement))))
            {
                ShowContextMenu("ContextMenu.CalCurve.CalibrationTable", ((CellUIElement)uiel).Cell.Band.Key,
                    ((CellUIElement)uiel).Cell.Column.Key);
            }
            else if (null != (uiel = uiElement.GetAncestor(typeof(HeaderUIElement))))
                {// The HeaderUIElement can represent a Band, Group, or Column header
                    HeaderUIElement hel = (HeaderUIElement)uiel;
                    Infragistics.Shared.ISelectableItem header = hel.SelectableItem;

                    if (header is ColumnHeader) // Clicked on a column header. Turn the column header menu visible            
                    {
                        ColumnHeader colHeader = (ColumnHeader)header;
                        ShowContextMenu("ContextMenu.CalCurve.CalibrationTable", colHeader.Column.Band.Key, colHeader.Column.Key);
                    }
                    else if (header is GroupHeader) // Clicked on a group header. Turn the group header menu visible            
                    {
                        // For group and band headers, the visible column with the highest
                        // VisiblePosition is used, so the menu is tied to the rightmost visible
                        // column.
                        GroupHeader groupHeader = (GroupHeader)header;
                        UltraGridColumn lastVisibleColumn = null;
                        for (int i = 0; i < groupHeader.Group.Columns.Count; i++)
                        {
                            if (!groupHeader.Group.Columns[i].Hidden)
                            {
                                if (null == lastVisibleColumn)
                                {
                                    lastVisibleColumn = groupHeader.Group.Columns[i];
                                }
                                else if (lastVisibleColumn.Header.VisiblePosition < groupHeader.Group.Columns[i].Header.VisiblePosition)
                                {
                                    lastVisibleColumn = groupHeader.Group.Columns[i];
                                }
                            }
                        }

                        if (lastVisibleColumn != null)
                        {
                            ShowContextMenu("ContextMenu.CalCurve.CalibrationTable", lastVisibleColumn.Band.Key, lastVisibleColumn.Key);
                        }
                    }
                    else if (header is BandHeader) // Clicked on a band header. Turn the band header menu visible            
                    {
                        BandHeader bandHeader = (BandHeader)header;
                        UltraGridColumn lastVisibleColumn = null;
                        for (int i = 0; i < bandHeader.Band.Columns.Count; i++)
                        {
                            if (!bandHeader.Band.Columns[i].Hidden)
                            {
                                if (null == lastVisibleColumn)
                                {
                                    lastVisibleColumn = bandHeader.Band.Columns[i];
                                }
                                else if (lastVisibleColumn.Header.VisiblePosition < bandHeader.Band.Columns[i].Header.VisiblePosition)
                                {
                                    lastVisibleColumn = bandHeader.Band.Columns[i];
                                }
                            }
                        }

                        if (lastVisibleColumn != null)
                        {
                            ShowContextMenu("ContextMenu.CalCurve.CalibrationTable", lastVisibleColumn.Band.Key, lastVisibleColumn.Key);
                        }
                    }					
                }
                else if (null != (uiel = uiElement.GetAncestor(typeof(RowSelectorUIElement))))
                {
                    ShowContextMenu("ContextMenu.CalCurve.CalibrationTable", ((RowSelectorUIElement)uiel).Row.Band.Key, null);
                }
                else
                {
                    ShowContextMenu("ContextMenu.CalCurve.CalibrationTable", null, null);
                }
        }

        #region BeforeCellUpdate
        protected override void OnBeforeCellUpdate(BeforeCellUpdateEventArgs e)
        {
            if (e.Cancel)
            {
                //Ensures that processing for e.Cancel = True if
                //some event processed before this does not set e.Cancel = False;
                return;
            }
            //Disallow base class to update cell values, because this will just 
            //waste the time sending single value typed update statement to database
            //and re compute the numeric fields. Instead, call CommandExecutor once only
            //with a command which will transit all related modifications to the database
            e.Cancel = true;

            // The edit is cancelled above no matter what happens, so a non-editable cell, a
            // declined prompt or a non-calibration row simply keeps its old value.
            if (false == IsEditable(e.Cell))
            {
                return;
            }
            // The configuration setting is inverted to seed the apply-to-all choice, and
            // AskApplyAll may still switch it to true after asking the user.
            bool applyToAll = !CalCurveConfiguration.ApplyChangeToCurretnCal;
            if (DialogResult.Yes != AskApplyAll(ref applyToAll))
            {
                return;
            }

            DataRowView rowView = e.Cell.Row.ListObject as DataRowView;
            QuantitationDataSet.CalibrationRow calibrationRow = rowView == null ? null : rowView.Row as QuantitationDataSet.CalibrationRow;
            if (calibrationRow == null)
            {
                return;
            }
            // DBNull from the editor becomes null, which LevelConcChecker accepts as clearing the
            // value.
            object value = e.NewValue is DBNull ? null : e.NewValue;
            string columnName = e.Cell.Column.PropertyDescriptor.Name;

            // The level-concentration wrapper column is written to the real LevelConcentration
            // attribute, after checking it is a number of at least zero or the
            // background-subtraction keyword.
            if (columnName == "LevelConcentrationWrapper")
            {
                columnName = SC.Calibration.LevelConcentration;

                if (LevelConcChecker(value) == false)
                {
                    string message;
                    if (m_dataNavigator.IsStandardAdditionMode)
                        message = Prop.Msg_LevelSTDConcError;
                    else
                        message = Prop.Msg_LevelConcError;

                    // The warning text depends on whether the navigator is in standard addition
                    // mode.
                    UiUtilities.ShowMessage(this, message, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The background-subtraction keyword, in its localized or enum text, is stored as
                // -1.
                if (value != null && (value.ToString() == EnumUtils.LocalizeEnumString(LevelConcBkg.BkgSub) || value.ToString() == LevelConcBkg.BkgSub.ToString()))
                {
                    value = -1;
                }
            }

            AppCommandBase[] cmds = CreateCalCommands(m_dataNavigator, calibrationRow, columnName, value, applyToAll, m_specifyProcessOrder);
            // Selected cells are cleared only when every command ran; a known failure leaves the
            // selection as it was.
            if (ExecuteCommandUtil(cmds))
            {
                Selected.Cells.Clear();
            }
        }

        /// <summary>
        /// Maps a grid column edit to calibration attribute commands. "Rjct" becomes the
        /// LevelEnable attribute with its value inverted, and the old value, the compound's ISTD
        /// flag and the apply-all and process-order flags are passed to CalCommandsCreater.
        /// </summary>
        private static AppCommandBase[] CreateCalCommands(DataNavigator dataNavigator,
            QuantitationDataSet.CalibrationRow calibrationRow, string columnName, object newValue,
            bool applyAll, bool specifyProcessOrder)
        {
            string attrName = columnName;
            bool calLevelRjctAttr = false;
            if (attrName == "Rjct")
            {
                attrName = SC.Calibration.LevelEnable;
                calLevelRjctAttr = true;
            }

            object value = newValue;
            if (attrName == SC.Calibration.LevelEnable && value != null)
            {
                // Reject and enable are opposites: ticking Rjct (true) stores LevelEnable false,
                // and clearing it stores true.
                value = !Convert.ToBoolean(value);
            }

            // The old value is read from the row before the change; DBNull becomes null, and a
            // null LevelEnable is treated as false.
            object calLevelRjctOldVal = ((DataRow)calibrationRow)[attrName];
            if (calLevelRjctOldVal is DBNull)
            {
                calLevelRjctOldVal = null;
            }
            if (attrName == SC.Calibration.LevelEnable && calLevelRjctOldVal == null)
            {
                calLevelRjctOldVal = false;
            }

            bool isISTD = false;
            QuantitationDataSet.TargetCompoundRow targetCompound = (QuantitationDataSet.TargetCompoundRow)calibrationRow.GetParentRow(SDC.RelationFkTargetCompoundCalibration);
            // A missing ISTD flag counts as false.
            isISTD = targetCompound.IsISTDFlagNull() ? false : targetCompound.ISTDFlag;

            return CalCommandsCreater.CreateCalCommands(dataNavigator, calibrationRow.BatchID, 
                calibrationRow.SampleID, calibrationRow.CompoundID, calibrationRow.LevelID, calibrationRow.CalibrationID,
                attrName, value, calLevelRjctOldVal, 
                applyAll, specifyProcessOrder, calLevelRjctAttr, false, isISTD);
        }


        /// <summary>
        /// Accepts null or DBNull, the background-subtraction keyword only in standard addition
        /// mode, and any text that parses as a number of zero or more. For example "0" and "12.5"
        /// pass, while "-1" and "abc" fail, and the keyword fails outside standard addition mode.
        /// </summary>
        private bool LevelConcChecker(object value)
        {
            if (value is DBNull || value == null)
            {
                return true;
            }

            if (m_dataNavigator.IsStandardAdditionMode)
            {
                if (value.ToString() == EnumUtils.LocalizeEnumString(LevelConcBkg.BkgSub) || value.ToString() == LevelConcBkg.BkgSub.ToString())
                {
                    return true;
                }
            }

            double amount;
            if (!double.TryParse(value.ToString(), out amount))
            {
                return false;
            }
            if (amount < 0)
            {
                //invalid value, discard to set the new value
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs each non-null command in array order through the presentation state under a wait
        /// cursor, which is disposed in finally. It returns false for a known exception after
        /// showing it and rethrows anything else; commands that ran before the failure are not
        /// undone here.
        /// </summary>
        private bool ExecuteCommandUtil(AppCommandBase[] cmds)
        {
            ShowWaitCursor waitCursor = null;
            try
            {
                waitCursor = new ShowWaitCursor(this);

                foreach (AppCommandBase cmd in cmds)
                {
                    if (cmd != null)
                    {
                        m_dataNavigator.PresentationState.ExecuteCommand(cmd);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                if (CheckException(ex))
                {
                    return false;
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                if (waitCursor != null)
                {
                    waitCursor.Dispose();
                    waitCursor = null;
                }
            }
        }

        /// <summary>
        /// Treats null, and any exception for which UiUtilities finds a SecurityException or
        /// ApplicationCommandException, as handled after showing a message; any other exception
        /// returns false so the caller rethrows it.
        /// </summary>
        private bool CheckException(Exception e)
        {
            if (e == null)
            {
                return true;
            }
            Exception[] knownexArray = UiUtilities.FindKnownExceptions(e, new Type[]
                {
                       typeof (System.Security.SecurityException), typeof (ApplicationCommandException), 
                });
            if (knownexArray != null && 0 < knownexArray.Length)
            {
                UiUtilities.ShowExceptionMessage(this, e);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks whether to apply the change to all samples only when applyAll is false and the
        /// navigator reports IsCalibrationIDFilled as false. Yes sets applyAll to true, and any
        /// other answer returns Cancel; when no prompt is shown, Yes is returned.
        /// </summary>
        private DialogResult AskApplyAll(ref bool applyAll)
        {
            DialogResult Result = DialogResult.Yes;
            if (!applyAll && !m_dataNavigator.IsCalibrationIDFilled)
            {
                Result = UiUtilities.ShowMessage(this, Prop.Prompt_ApplyAllSamples,
                    null, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Result != DialogResult.Yes)
                {
                    return DialogResult.Cancel;
                }
                applyAll = true;
            }
            return Result;
        }
        #endregion

        #region ShowTooltip
        /// <summary>
        /// Shows a balloon tooltip for a cell when the base grid does not handle the element.
        /// Detector-mode cells show their localized mode name; other cells show their text only
        /// when it is cut off.
        /// </summary>
        protected override bool ShowTooltip(UIElement element)
        {
            if (base.ShowTooltip(element))
            {
                return true;
            }

            CellUIElement cel = element as CellUIElement;
            if (cel == null)
            {
                // The element may be a child of a cell, so its cell ancestor is looked up; without
                // one, no tooltip is shown.
                cel = (CellUIElement)element.GetAncestor(typeof(CellUIElement));
            }

            if (cel == null)
            {
                return false;
            }
            Image toolTipImage = null;
            string toolTipTitle = null;
            string toolTipText = null;
            UltraGridCell Cell = cel.Cell;
            ToolTipDisplayStyle BalloonStyle = ToolTipDisplayStyle.BalloonTip;

            if (Cell.Column.PropertyDescriptor.Name == CalibrationDetectorModePropertyDescriptor.ColName)
            {
                DataRowView rowView = Cell.Row.ListObject as DataRowView;
                QuantitationDataSet.CalibrationRow calRow = rowView == null ? null : rowView.Row as QuantitationDataSet.CalibrationRow;
                if (calRow != null && !calRow.IsDetectorModeNull())
                {
                    try
                    {
                        // The stored detector-mode text is parsed as the DetectorMode enum; text
                        // that does not parse is ignored and the cut-off-text check below runs
                        // instead.
                        DetectorMode mode = (DetectorMode)Enum.Parse(typeof(DetectorMode), calRow.DetectorMode);
                        toolTipText = EnumUtils.LocalizeEnumString(mode);
                    }
                    catch
                    {
                    }
                }
            }

            if (toolTipText == null || toolTipText.Length == 0)
            {
                for (int i = 0; i < cel.ChildElements.Count; i++)
                {
                    EmbeddableUIElementBase chElement = cel.ChildElements[i] as EmbeddableUIElementBase;
                    // Only the first embedded editor whose value is not fully visible supplies the
                    // text, formatted the way the editor displays it.
                    if (chElement != null && !chElement.IsDataFullyVisible)
                    {
                        EmbeddableEditorBase editor = chElement.Editor;
                        EmbeddableEditorOwnerBase owner = chElement.Owner;
                        object dataValue = owner.GetValue(chElement.OwnerContext);
                        toolTipText = editor.DataValueToText(dataValue, owner, chElement.OwnerContext);
                        break;
                    }
                }
            }

            if (toolTipText != null && 0 < toolTipText.Length)
            {
                // The tooltip is rebuilt only when the pointer has moved to a different cell; for
                // the same cell the method still returns true without showing it again.
                if (!object.ReferenceEquals(cel, ToolTipElement))
                {
                    ToolTipElement = cel;
                    Infragistics.Win.ToolTip toolTip = this.TooltipTool;
                    Rectangle rect = this.RectangleToScreen(cel.Rect);
                    Point pos = rect.Location;
                    // The tip is anchored at the horizontal centre of the cell's top edge in
                    // screen coordinates.
                    pos.X = (rect.Left + rect.Right) / 2;
                    toolTip.Hide();// use show(..) really show the tooltip text
                    toolTip.AutoPopDelay = 0;
                    toolTip.InitialDelay = Agilent.MassMelvavelmetry.Icpms.CoreGridControl.s_tooltipInitialDelay;
                    toolTip.DisplayStyle = BalloonStyle;
                    toolTip.DisplayShadow = true;
                    toolTip.ToolTipText = toolTipText;
                    toolTip.ToolTipTitle = toolTipTitle;
                    toolTip.ToolTipImage = ToolTipImage.Custom;
                    toolTip.CustomToolTipImage = toolTipImage;
                    toolTip.Show(pos, Screen.GetBounds(this).Width, true, true, false, this.RectangleToScreen(cel.Rect), false, true);
                }
                return true;
            }

            return false;
        }
        #endregion

        #region ProcessKeyMessage
        /// <summary>
        /// Shift with the arrow keys drives the navigator: Left and Right move to the previous or
        /// next compound key when there is one, and Up and Down ask it to move samples. Other keys
        /// go to the base grid, and without a navigator every key is ignored.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.DataNavigator == null)
            {
                return;
            }
            if (e.Shift && e.KeyCode == Keys.Right)
            {
                if (!this.DataNavigator.HasNextCompoundKey())
                {
                    return;
                }
                this.DataNavigator.GotoNextCompoundKey();
            }
            else if (e.Shift && e.KeyCode == Keys.Left)
            {
                if (!this.DataNavigator.HasPrevCompoundKey())
                {
                    return;
                }
                this.DataNavigator.GotoPrevCompoundKey();
            }
            else if (e.Shift && e.KeyCode == Keys.Down)
            {
                this.DataNavigator.InformMoveSamples(true);
            }
            else if (e.Shift && e.KeyCode == Keys.Up)
            {
                this.DataNavigator.InformMoveSamples(false);
            }
            else
            {
                base.OnKeyDown(e);
            }
        }
        #endregion

        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            // Drawing is customised by CalibrationDrawFilter, which receives this grid.
            return new CalibrationDrawFilter(this);
        }
        /// <summary>
        /// Copies column widths from another grid's resize onto the matching calibration columns,
        /// mapping keys through GetBatchColumnKeyFrom. Only size changes are handled, and keys with
        /// no matching column are skipped.
        /// </summary>
        internal void OnAfterColPosChanged(object sender, AfterColPosChangedEventArgs e)
        {
            if (e.PosChanged == PosChanged.Sized)
            {
                Dictionary<string, ColumnHeader> delegate_header = new Dictionary<string, ColumnHeader>();
                foreach (ColumnHeader header in e.ColumnHeaders)
                {
                    delegate_header.Add(header.Column.Key, header);
                }
                UltraGridBand band = this.DisplayLayout.Bands[SC.Calibration.CalibrationTableName];
                foreach (String key in delegate_header.Keys)
                {
                    String batchColKey = GetBatchColumnKeyFrom(key);
                    if (band.Columns.Exists(batchColKey))
                    {
                        UltraGridColumn col = band.Columns[batchColKey];
                        // The level-concentration column gets the source width minus the
                        // LevelNameWrapper and Rjct widths. For example, with a source of 150 and
                        // widths 40 and 20, it becomes 90; a source of 50 is first widened by 60
                        // to 110, which gives 50.
                        if (batchColKey == "LevelConcentrationWrapper")
                        {
                            int blankwidth = 0; //reduce the width of the levelname+Rjct
                            UltraGridBand tband = this.DisplayLayout.Bands[SC.Calibration.CalibrationTableName];
                            if (tband.Columns.Exists("LevelNameWrapper"))
                            {
                                blankwidth += tband.Columns["LevelNameWrapper"].Width;
                            }

                            if (tband.Columns.Exists("Rjct"))
                            {
                                blankwidth += tband.Columns["Rjct"].Width;
                            }
                            if (delegate_header[key].Column.Width < blankwidth)
                            {
                                delegate_header[key].Column.Width += blankwidth;
                            }
                            col.Width = delegate_header[key].Column.Width - blankwidth;
                        }
                        else
                        {
                            col.Width = delegate_header[key].Column.Width;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Translates another grid's column keys into this grid's column keys; keys not listed are
        /// returned unchanged.
        /// </summary>
        private static string GetBatchColumnKeyFrom(string columnName)
        {
            string newKey = columnName;
            if (columnName == "CurrentSample")
            {
                newKey = "LevelConcentrationWrapper";
            }
            else if (columnName == "CalculatedConcentration")
            {
                newKey = SC.Calibration.CalculatedConc;
            }
            else if (columnName == CalCurveSchema.SampleInfo.AverageRawCountOrCPS)
            {
                newKey = SDC.CalibrationLevelResponse;
            }
            else if (columnName == "Ratio")
            {
                newKey = ResponseFactorPropertyDescriptor.ColName;
            }
            else if (columnName == CalCurveSchema.SampleInfo.DetectorMode)
            {
                newKey = CalibrationDetectorModePropertyDescriptor.ColName;
            }
            else if (columnName == "ConcentrationRSD")
            {
                newKey = SC.Calibration.LevelRSD;
            }

            return newKey;
        }
        internal void OnBeforeColRegionScroll(object sender, BeforeColRegionScrollEventArgs e)
        {
            // Keeps this grid's column scroll position equal to the position of the region that is
            // about to scroll.
            this.ActiveColScrollRegion.Position = e.NewState.Position;
        }

        private void OnNavigateCalLevelChange(Object sender, NavigateCalLevelEventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnCalLevelNavigateChange", CatEnter);
            }
            // A level change only needs a repaint, so the draw filter can show the new active
            // level.
            Invalidate();
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Finish - OnCalLevelNavigateChange", CatFinish);
            }
        }

        /// <summary>
        /// Sends the active row's calibration level to the navigator, but only when it differs from
        /// the navigator's active level, so re-activating the same level does not navigate again.
        /// </summary>
        private void OnRowCellActivate(object sender, EventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine("Enter - OnRowCellActivate", CatEnter);
            }
            try
            {
                UltraGridRow row = this.ActiveRow;
                DataRowView view = (row != null) ? (row.ListObject as DataRowView) : null;
                QuantitationDataSet.CalibrationRow calibRow = view == null ? null : view.Row as QuantitationDataSet.CalibrationRow;
                if (calibRow == null)
                {
                    return;
                }
                short calLevel = calibRow.LevelID;
                if (m_dataNavigator.ActiveLevelID != calLevel)
                {
                    m_dataNavigator.NavigateCalLevel(calLevel);
                }
            }
            finally
            {
                if (ts.TraceVerbose)
                {
                    Trace.WriteLine("Finish - OnRowCellActivate", CatFinish);
                }
            }
        }

        /// <summary>
        /// Before a selection change, collects the distinct calibration levels of the newly
        /// selected cells and rows and navigates to them. The active cell or row picks the level to
        /// focus, and the last collected level is used otherwise.
        /// </summary>
        internal void OnInformNavigateCalLevelChange(Object sender, BeforeSelectChangeEventArgs e)
        {
            if (ts.TraceInfo)
            {
                Trace.WriteLine("Enter - OnInformNavigateCalLevelChange", CatEnter);
            }
            if (e.NewSelections.Cells.Count <= 0 && e.NewSelections.Rows.Count <= 0)
            {
                return;
            }
            short navLevelID = -1;
            List<short> levelIDs = new List<short>();
            QuantitationDataSet.CalibrationRow calibRow;
            if (e.NewSelections.Cells.Count > 0)
            {
                foreach (UltraGridCell cell in e.NewSelections.Cells)
                {
                    calibRow = GetCalibrationRow(cell);
                    if (calibRow != null && !levelIDs.Contains(calibRow.LevelID))
                    {
                        levelIDs.Add(calibRow.LevelID);
                        if (cell.Activated)
                        {
                            navLevelID = calibRow.LevelID;
                        }
                    }
                }
            }
            if (e.NewSelections.Rows.Count > 0)
            {
                foreach (UltraGridRow row in e.NewSelections.Rows)
                {
                    calibRow = GetCalibrationRow(row);
                    if (calibRow != null && !levelIDs.Contains(calibRow.LevelID))
                    {
                        levelIDs.Add(calibRow.LevelID);
                        if (row.Activated)
                        {
                            navLevelID = calibRow.LevelID;
                        }
                    }
                }
            }
            if (levelIDs.Count == 0)
            {
                return;
            }
            // No activated cell or row gave a level, so the last level collected is used. For
            // cells on levels 2 and 5 with neither active, navigation goes to 5 with [2, 5]
            // selected.
            if (navLevelID < 0)
            {
                navLevelID = levelIDs[levelIDs.Count - 1];
            }
            // Navigation is skipped when the navigator already has this level active and exactly
            // this one level selected, so re-selecting the same level raises no navigation events.
            if (this.m_dataNavigator.ActiveLevelID == navLevelID
                && this.m_dataNavigator.SelectedLevelIDs.Length == 1 && levelIDs.Count == 1
                && this.m_dataNavigator.SelectedLevelIDs[0] == levelIDs[0])
            {
            }
            else
            {
                m_dataNavigator.NavigateCalLevel(navLevelID, levelIDs.ToArray());
            }
            if (ts.TraceInfo)
            {
                Trace.WriteLine("Finish - OnInformNavigateCalLevelChange", CatFinish);
            }
        }

        protected override void OnInitializeRow(InitializeRowEventArgs e)
        {
            base.OnInitializeRow(e);
            // Filters are re-run after each row is initialised, so new or changed rows are hidden
            // or shown at once and the active row stays on a visible row.
            RefreshFilters();

        }
        #endregion

        #region Static Util Methods

        private static QuantitationDataSet.CalibrationRow GetCalibrationRow(UltraGridCell cell)
        {
            return GetCalibrationRow(cell.Row);
        }

        /// <summary>
        /// Returns the typed calibration row behind a grid row, or null when the row is not bound
        /// to a DataRowView over a calibration row.
        /// </summary>
        private static QuantitationDataSet.CalibrationRow GetCalibrationRow(UltraGridRow row)
        {
            object obj = row.ListObject;
            DataRowView rowView = obj as DataRowView;
            if (rowView != null)
            {
                return rowView.Row as QuantitationDataSet.CalibrationRow;
            }

            return null;
        }
        #endregion


    }
}
