/*
 * Provides a two-tab Windows Forms control for recalibrating a time-of-flight spectrum. The Masses
 * tab pairs measured peak masses with known reference masses in a grid, and the Coefficients tab
 * shows and edits the A and t0 coefficients of the first calibration step. The caller assigns
 * ParameterSets first, then calls Initialize, which clones the spectrum's calibration into a
 * measured copy and a current copy, loads the reference mass list file and fills the table. The
 * rows of m_DataSource are the state shared by nearly every method. Each rebuild clears them,
 * re-adds known masses, matches measured masses within a ppm tolerance, then unchecks unmatched
 * rows, sorts, formats, and recomputes the delta statistics and the calculation flag. Calculate
 * fits m_CurrentCal to the checked pairs, Apply moves the table onto the typed coefficients, and
 * validation handlers roll rejected input back to the last accepted value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis.pspl_sources.RecalibrationUIControl;

using Agilent.MassMelvavelmetry;
using Agilent.MassMelvavelmetry.DataAnalysis;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinDataSource;
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Summary description for RecalibrationUI.
    /// </summary>
    public class RecalibrationUI : System.Windows.Forms.UserControl, 
                                   IRecalibrationUI,
                                   IUIToolDisplay
    {
        #region const

        /// <summary>
        /// Character limit for the file name label. GetAbbreviatedFileName leaves names shorter
        /// than this unchanged and shortens the rest.
        /// </summary>
        private const int		MAX_FILE_LENGTH		= 30;
        /// <summary>
        /// Keys shared by the grid columns and the data-source columns built in
        /// InitializeComponent. The data-source columns are added in the order check box, measured,
        /// known, delta, and every object[] row literal in this class follows that order.
        /// </summary>
        private const string    MEASURED_MASS_COL_KEY       = "measuredMassColumn";
        private const string    KNOWN_MASS_COL_KEY          = "knownMassColumn";
        private const string    CHECKBOX_COL_KEY            = "checkBoxColumn";
        private const string    DELTA_COL_KEY               = "deltaColumn";

        /// <summary>
        /// Inclusive bounds enforced by the A and t0 Validating handlers and quoted in their
        /// warning text. Values outside them are rolled back to the last accepted value.
        /// </summary>
        private const double	MIN_A				= 0.0001; // ns
        private const double	MAX_A				= 0.001;  // ns
        private const double	MIN_T0				= 0;	// ns
        private const double	MAX_T0				= 5000;	// ns

        #endregion const

        #region private members

        /// <summary>
        /// Holds the spectrum's own calibration object as received, not a clone. ParameterSets
        /// returns it as the original calibration set.
        /// </summary>
        private IPSetTofCalibration     m_OriginalCal;
        /// <summary>
        /// Replaced by a clone of m_CurrentCal at the end of each Apply. Its coefficients are the
        /// ones shown in the Current labels on the Coefficients tab.
        /// </summary>
        private IPSetTofCalibration     m_MeasuredCal;
        /// <summary>
        /// ParameterSets returns this as the current calibration set, so coefficients left here by
        /// Calculate or Apply are what the caller receives.
        /// </summary>
        private IPSetTofCalibration     m_CurrentCal;
        /// <summary>
        /// Both are assigned by the ParameterSets setter. Only the current one is read and written
        /// here, for tolerance, reference list and file choices. The original one is only handed
        /// back by the getter.
        /// </summary>
        private IPSetLastCalibrationInfo  m_OriginalLastCalibInfo;
        private IPSetLastCalibrationInfo	m_LastCalibrationInfo;

        /// <summary>
        /// Created anew by each Initialize. It supplies the list names of a file, the masses of
        /// each list and the default file name.
        /// </summary>
        private MassListReader          m_masslistreader;

        /// <summary>
        /// Set by Initialize and cleared by Reset and by a failed Initialize. Its peak list feeds
        /// the matching, and its XYStore precision drives all number formatting, so the formatting
        /// methods need it to be non-null.
        /// </summary>
        private ITofSpectrum	        m_TofSpectrum;

        /// <summary>
        /// Shows warning icons next to rejected text boxes. The timer is started whenever a warning
        /// is shown, and each tick is passed to UIControlUtilities.HandleTimerEvent.
        /// </summary>
        private CoreUIErrorProvider     m_WarningProvider;
        private Timer                   m_Timer;
        private UltraToolTipManager     m_ToolTip;

        /// <summary>
        /// Last accepted coefficient values. The A and t0 Validating handlers put these back into
        /// the text boxes when input is rejected.
        /// </summary>
        private double                  m_LastT0Value;
        private double                  m_LastAValue;

        /// <summary>
        /// A single slot shared by all cells. It holds whatever the most recent BeforeCellUpdate on
        /// a mass column saved, and AfterCellUpdate restores it on rejection.
        /// </summary>
        private object                  m_PrevCellValue;

        /// <summary>
        /// True when at least one checked row has both a measured and a known mass. It changes only
        /// when UpdateCalcAllowedFlag runs. Calculate reads it, and so does the CalcAllowed
        /// property.
        /// </summary>
        private bool                    m_CalcAllowed;
        /// <summary>
        /// Set only by a successful Initialize. Reset and a failed Initialize clear it. Without it,
        /// Calculate, Apply and Refresh do nothing, and CalcAllowed and HasData report false.
        /// </summary>
        private bool					m_Initialized;

        /// <summary>
        /// Mean and sample standard deviation of the ppm deltas from the last
        /// AddMeanAndStdDeviation. They are kept so that UpdatePrecision can reformat the labels
        /// when the precision changes.
        /// </summary>
        double m_mean;
        double m_stdDev;

        /// <summary>
        /// Sentinel combo-box entry meaning that no reference list is used. It is compared by
        /// reference, so only this instance counts as the None choice.
        /// </summary>
        private NoneOptionClass NONE_OPTION;

        #endregion private members

        #region controls

	    private System.Windows.Forms.TabControl		m_TabControl;
	    private System.Windows.Forms.TabPage		m_TabMassPage;
	    private System.Windows.Forms.TabPage		m_TabCoeffPage;
	    private System.Windows.Forms.Label			m_LabelMassList;
	    private System.Windows.Forms.ComboBox		m_ComboMassList;
	    private System.Windows.Forms.Label			m_LabelTolerance;
	    private System.Windows.Forms.TextBox		m_TextTolerance;
        private System.Windows.Forms.Label m_LabelMean;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label m_LabelStdDeviation;
        private System.Windows.Forms.GroupBox m_GroupBoxA;
        private System.Windows.Forms.GroupBox m_GroupBoxT0;
	    private System.Windows.Forms.TextBox m_TextCurrentA;
	    private System.Windows.Forms.Label label3;
	    private System.Windows.Forms.Label	m_LabelCurrentA;
	    private System.Windows.Forms.Label label2;
	    private System.Windows.Forms.TextBox m_TextCurrentT0;
	    private System.Windows.Forms.Label label6;
	    private System.Windows.Forms.Label m_LabelCurrentT0;
	    private System.Windows.Forms.Label label5;
        /// <summary>
        /// Grid that displays m_DataSource. The code reads and writes cells through the data source
        /// rows rather than through grid rows, except in the grid cell event handlers.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid m_TableMasses;
        private UltraDataSource m_DataSource;
        private Label label1;
        private Label m_LabelFileName;
        private Button m_BtnFileOpen;
        private Button m_BtnDefault;
        private Label lblPlusMinus;
        private System.ComponentModel.IContainer components;

        #endregion controls

        #region member functions
        public RecalibrationUI()
        {
            InitializeComponent();
            // InitializeComponent must run first, because Init looks up grid columns by key and
            // those columns are created there.
            Init();

            // The handlers are attached after Init. The grid and data source events below keep
            // deltas, check marks, statistics and the calculation flag in step with user edits,
            // and guard the tolerance and coefficient boxes.
            m_TextTolerance.Validating += new System.ComponentModel.CancelEventHandler(this.m_TextTolerance_Validating);
            m_TextTolerance.KeyDown += new KeyEventHandler(m_TextTolerance_KeyDown);
            m_TextCurrentA.Validating += new System.ComponentModel.CancelEventHandler(this.m_TextCurrentA_Validating);
            m_TextCurrentT0.Validating += new System.ComponentModel.CancelEventHandler(this.m_TextCurrentT0_Validating);
            m_TableMasses.CellDataError += new CellDataErrorEventHandler(m_TableMasses_CellDataError);
            m_TableMasses.AfterCellUpdate += new CellEventHandler(m_TableMasses_AfterCellUpdate);
            m_TableMasses.CellChange += new CellEventHandler(m_TableMasses_CellChange);
            m_TableMasses.BeforeCellUpdate += new BeforeCellUpdateEventHandler(m_TableMasses_BeforeCellUpdate);
            m_DataSource.CellDataUpdated += new CellDataUpdatedEventHandler(m_DataSource_CellDataUpdated);
            m_TableMasses.BeforeRowsDeleted += new BeforeRowsDeletedEventHandler(m_TableMasses_BeforeRowsDeleted);
            m_DataSource.RowDeleted += new RowDeletedEventHandler(m_DataSource_RowDeleted);

            // The control stays disabled until Initialize succeeds.
            this.Enabled = false;
        }

        /// <summary>
        /// Completes setup that the layout code does not cover. It fixes the check box column
        /// width, right-aligns the three numeric columns and blanks the statistics labels. It also
        /// creates the warning provider, the two-second warning timer, the tooltip manager and the
        /// None sentinel.
        /// </summary>
        private void Init()
        {
            UltraGridColumn col = null;

            // Get checkbox column
            col = m_TableMasses.DisplayLayout.Bands[0].Columns[CHECKBOX_COL_KEY];
            col.LockedWidth = true;

            col = m_TableMasses.DisplayLayout.Bands[0].Columns[MEASURED_MASS_COL_KEY];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;

            col = m_TableMasses.DisplayLayout.Bands[0].Columns[KNOWN_MASS_COL_KEY];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;

            col = m_TableMasses.DisplayLayout.Bands[0].Columns[DELTA_COL_KEY];
            col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;

            m_LabelMean.Text = "";
            m_LabelStdDeviation.Text = "";

            m_WarningProvider = new CoreUIErrorProvider(this);
            m_WarningProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            m_WarningProvider.Icon = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.warningicon;
            m_Timer = new Timer();
            m_Timer.Interval = 2000; // 2 sec

            m_ToolTip = new UltraToolTipManager();
            m_ToolTip.DisplayStyle = Infragistics.Win.ToolTipDisplayStyle.Standard;
            m_TextTolerance.Tag = PSetLastCalibrationInfo.KeyLastUsedToleranceValue;

            m_Timer.Tick += new EventHandler(this.m_Timer_Tick);

            NONE_OPTION = new NoneOptionClass(RecalibrationUIResource.NoneValue);
        }

        /// <summary>
        /// Rebuilds the table for the newly selected reference list. Initialize attaches this
        /// handler only after FillTable, so on the first Initialize the selection made inside
        /// SetReferenceMassList does not trigger it. Later, setting SelectedItem in
        /// SetReferenceMassList or in the Default button handler can raise it.
        /// </summary>
        void m_ComboMassList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no last-calibration info nothing is rebuilt, but the statistics labels and the
            // calculation flag below are still refreshed from the existing rows.
            if (m_LastCalibrationInfo != null)
            {
                double[] masses = null;
                // Compared by reference with the sentinel. Any other item is a list name string,
                // and it is recorded so that a later SetReferenceMassList can select it again.
                if (m_ComboMassList.SelectedItem != NONE_OPTION)
                {
                    m_LastCalibrationInfo.UseReferenceMassList = true;
                    m_LastCalibrationInfo.LastUsedReferenceMassList = m_ComboMassList.SelectedItem as string;
                    masses = m_masslistreader.GetMasses(m_ComboMassList.SelectedItem as string);
                }
                else
                {
                    m_LastCalibrationInfo.UseReferenceMassList = false;
                    masses = null;
                }

                // Measured masses are captured before the rows are cleared. They are re-matched
                // against the new list, and unmatched ones reappear as measured-only rows.
                double[] measuredMasses = GetAllMeasuredMasses();

                // Clearing also discards the user's check marks. Known-mass rows from the new list
                // start checked, whereas the tolerance rebuild restores the previous marks.
                m_DataSource.Rows.Clear();

                if (masses != null)
                {
                    object[] row;
                    for (int i = 0; i < masses.Length; i++)
                    {
                        if (masses[i] > 0)
                        {
                            // Row values follow the column order of the data source: check box,
                            // measured, known, delta. New known masses start checked.
                            // RemoveCheckMark later unchecks those that find no measured mass.
                            // Known masses <= 0 are skipped.
                            row = new object[] { true, null, masses[i], null };
                            m_DataSource.Rows.Add(row);
                        }
                    }
                }
                // Carried-over measured masses go in first at the plain tolerance, so they take
                // known-mass rows before peak-list masses do. Peak masses whose values already
                // appear in the measured column are then removed, and the rest only fill rows that
                // are still empty.
                PutMeasuredMassesInTable(measuredMasses, m_LastCalibrationInfo.LastUsedToleranceValue);

                measuredMasses = GetMassesFromPeakList(m_TofSpectrum);
                measuredMasses = GetDistinctMeasuredMasses(measuredMasses);
                PutMeasuredFromPeakListInTable(measuredMasses, m_LastCalibrationInfo.LastUsedToleranceValue);
                RemoveCheckMark();
                SortTable();
                UpdatePrecision();
            }
            AddMeanAndStdDeviation();
            UpdateCalcAllowedFlag();
        }

        /// <summary>
        /// Filters peak-list masses against the current table, so that
        /// PutMeasuredFromPeakListInTable does not add a mass the table already holds. The input
        /// order is kept. An empty table, or one with no measured values, returns every input mass.
        /// </summary>
        private double[] GetDistinctMeasuredMasses(double[] measuredMasses)
        {
            List<double> distinctMasses = new List<double>();
            for (int i = 0; i < measuredMasses.Length; i++)
            {
                bool found = false;
                for (int ii = 0; ii < m_DataSource.Rows.Count; ii++)
                {
                    // An empty cell holds DBNull, whose ToString() is "". That is why empty cells
                    // are tested this way throughout the class rather than by null alone.
                    if (m_DataSource.Rows[ii].GetCellValue(MEASURED_MASS_COL_KEY) != null && m_DataSource.Rows[ii].GetCellValue(MEASURED_MASS_COL_KEY).ToString() != "")
                    {
                        double val = Convert.ToDouble(m_DataSource.Rows[ii].GetCellValue(MEASURED_MASS_COL_KEY));
                        // The comparison is an exact double equality against the measured column.
                        // Duplicates inside measuredMasses itself are not removed.
                        if (val == measuredMasses[i])
                        {
                            found = true;
                        }
                    }
                }
                if (!found)
                {
                    distinctMasses.Add(measuredMasses[i]);
                }
            }
            double[] masses = new double[distinctMasses.Count];
            masses = distinctMasses.ToArray();
            return masses;
        }

        /// <summary>
        /// Opens the given mass list file, refills the combo with its list names plus None, and
        /// selects either the remembered list or None. On success it returns true. Any failure ends
        /// in an MSDAApplicationException, so it never returns false.
        /// </summary>
        private bool SetReferenceMassList(string refmasslistfilename)
        {
            try
            {
                if (m_masslistreader.OpenMassListFile(refmasslistfilename))
                {
                    string[] massListNames = m_masslistreader.GetMassListNames();
                    m_ComboMassList.Items.Clear();
                    for (int i = 0; i < massListNames.Length; i++)
                    {
                        m_ComboMassList.Items.Add(massListNames[i]);
                    }
                    // The None entry is always added last, after the list names.
                    m_ComboMassList.Items.Add(NONE_OPTION);

                    // The stored file name stays as given, even when empty. Only the label falls
                    // back to the default file.
                    m_LastCalibrationInfo.LastUsedReferenceMassFilename = refmasslistfilename;
                    if (refmasslistfilename == "")
                    {
                        refmasslistfilename = m_masslistreader.DefaultMasslistFile;
                    }
                    m_LabelFileName.Text = GetAbbreviatedFileName(refmasslistfilename, MAX_FILE_LENGTH);

                    if (m_LastCalibrationInfo.UseReferenceMassList)
                    {
                        // If the last-used list is no longer in the file, the first list in the
                        // file is used instead.
                        if (!m_ComboMassList.Items.Contains(m_LastCalibrationInfo.LastUsedReferenceMassList))
                        {
                            // If the file contains no lists, massListNames is empty and this index
                            // throws. The SystemException catch below turns that into the
                            // invalid-file message.
                            m_LastCalibrationInfo.LastUsedReferenceMassList = massListNames[0];
                        }
                        m_ComboMassList.SelectedItem = m_LastCalibrationInfo.LastUsedReferenceMassList;
                    }
                    else
                    {
                        m_ComboMassList.SelectedItem = NONE_OPTION;
                    }
                    return true;
                }
                else
                {
                    UserMessage userMsg = new UserMessage(UserMessageType.Error, -1, "", "NoDataErrorMsg", refmasslistfilename);
                    throw new MSDAApplicationException(userMsg);
                }
            }
            catch (SystemException ex)
            {
                // Any SystemException raised while opening or reading the file is rewrapped as an
                // invalid-file message. The exception's message and stack trace go into the
                // details.
                UserMessage userMsg = new UserMessage(UserMessageType.Error, -1, "", "InvalidFileErrorMsg", refmasslistfilename);
                userMsg.SetDetails(ex.Message + "\r\n" + ex.StackTrace);
                throw new MSDAApplicationException(userMsg);
            }
        }

        /// <summary>
        /// The labels show m_MeasuredCal, the calibration last applied. Nothing changes when there
        /// are no steps or the first step is not FullGeneric.
        /// </summary>
        private void SetLabelCoefficients(IPSetTofCalibration psetTofCal)
        {
            if (psetTofCal.StepCount < 1)
                return;

            double a;
            double t0;
            IPSetTofCalStep step = psetTofCal["0"] as IPSetTofCalStep;
            TofCalibrationFormula formula = step.CalibrationFormula;
            // Only the Traditional formula has the two-coefficient A and t0 form shown here. Other
            // formulas leave the labels with whatever text they already had.
            if (formula == TofCalibrationFormula.Traditional)
            {
                a = step.GetCoefficient(0);
                t0 = step.GetCoefficient(1);
                m_LabelCurrentA.Text = a.ToString();
                m_LabelCurrentT0.Text = t0.ToString();
            }
        }

        /// <summary>
        /// The text boxes show m_CurrentCal. They also reset the last accepted A and t0 that
        /// validation rolls back to.
        /// </summary>
        private void SetTextCoefficients(IPSetTofCalibration psetTofCal)
        {
            if (psetTofCal.StepCount < 1)
                return;

            double a;
            double t0;
            IPSetTofCalStep step = psetTofCal["0"] as IPSetTofCalStep;
            TofCalibrationFormula formula = step.CalibrationFormula;
            if (formula == TofCalibrationFormula.Traditional)
            {
                a = step.GetCoefficient(0);
                t0 = step.GetCoefficient(1);
                m_TextCurrentA.Text = a.ToString();
                m_TextCurrentT0.Text = t0.ToString();
                m_LastAValue = a;
                m_LastT0Value = t0;
            }
        }

        /// <summary>
        /// Copies the A and t0 text boxes into the first step of the given calibration. Apply calls
        /// it after DoForcedValidation, so the boxes then hold values that passed the range checks
        /// or were rolled back to accepted ones.
        /// </summary>
        private void SetTofCalibCoefficients(IPSetTofCalibration psetTofCal)
        {
            // Both text values are parsed before the step check, so unparsable text throws even
            // when there are no steps.
            double a = Convert.ToDouble(m_TextCurrentA.Text);
            double t0 = Convert.ToDouble(m_TextCurrentT0.Text);
            
            if (psetTofCal.StepCount < 1)
                return;

            IPSetTofCalStep step = psetTofCal["0"] as IPSetTofCalStep;
            TofCalibrationFormula formula = step.CalibrationFormula;
            if (formula == TofCalibrationFormula.Traditional)
            {
                // Coefficient 0 is A and coefficient 1 is t0, the same order SetLabelCoefficients
                // and SetTextCoefficients read. Steps with another formula are left unchanged.
                PSetTraditionalTofCalStep calStep = step as PSetTraditionalTofCalStep;
                calStep.SetCoefficients(a, t0);
            }
        }

        /// <summary>
        /// Rebuilds the table from scratch for Initialize. Known masses of the selected list go in
        /// first, then one source of measured masses, then the shared post-processing. The
        /// selection is passed in rather than read from the combo, and any item other than the None
        /// sentinel is used as a list name through ToString.
        /// </summary>
        private void FillTable(ITofSpectrum tofSpectrum, IPSetLastCalibrationInfo lastCalibrationInfo, object selectedRefMassListObject)
        {
            m_DataSource.Rows.Clear();

            double[] masses = null;

            masses = null;
            if (selectedRefMassListObject != NONE_OPTION)
            {
                masses = m_masslistreader.GetMasses(selectedRefMassListObject.ToString());
            }

            if (masses != null)
            {
                double mass;
                object[] row;
                for (int i = 0; i < masses.Length; i++)
                {
                    mass = masses[i];
                    // Non-positive known masses are skipped here as in the other rebuilds. That
                    // keeps every known-mass cell positive for the ppm delta division.
                    if (mass > 0)
                    {
                        row = new object[] { true, null, mass, null };
                        m_DataSource.Rows.Add(row);
                    }
                }
            }

            // Measured masses come from one source only, in this priority: highlighted peaks, then
            // selected ranges, then the whole peak list. The first two are matched as given and
            // may add measured-only rows. The peak list goes through the calibration re-mapping
            // and never adds rows.
            if (lastCalibrationInfo.UseHighlightedPeaks)
            {
                double[] measuredMasses = GetMassesFromHighlightedPeaks(tofSpectrum, lastCalibrationInfo);
                PutMeasuredMassesInTable(measuredMasses, lastCalibrationInfo.LastUsedToleranceValue);
            }
            else if (!lastCalibrationInfo.SelectedRanges.IsEmpty())
            {
                double[] measuredMasses = GetMeasuredMassesFromRanges(tofSpectrum, lastCalibrationInfo);
                PutMeasuredMassesInTable(measuredMasses, lastCalibrationInfo.LastUsedToleranceValue);
            }
            else
            {
                double[] measuredMasses = GetMassesFromPeakList(tofSpectrum);
                PutMeasuredFromPeakListInTable(measuredMasses, lastCalibrationInfo.LastUsedToleranceValue);
            }
            // UpdatePrecision writes the statistics labels from the previous m_mean and m_stdDev,
            // so AddMeanAndStdDeviation must run after it for the labels to show the new values.
            // The flag is computed last, from the final rows.
            RemoveCheckMark();
            SortTable();
            UpdatePrecision();
            AddMeanAndStdDeviation();
            UpdateCalcAllowedFlag();
        }

        /// <summary>
        /// Collects one mass per selected range: the center of the tallest peak inside it. A range
        /// with no peak, or whose tallest peak has a non-positive center, adds nothing. Masses are
        /// taken as the peak list reports them, with no calibration re-mapping.
        /// </summary>
        private double[] GetMeasuredMassesFromRanges(ITofSpectrum tofSpectrum, IPSetLastCalibrationInfo lastCalibrationInfo)
        {
            List<double> measuredMasses = new List<double>();

            for (int i = 0; i < lastCalibrationInfo.SelectedRanges.Count; i++)
            {
                // Each selected range contributes at most its highest peak.
                double hightestPeakMass = GetHighestPeakMassInRange(tofSpectrum.PeakList, lastCalibrationInfo.SelectedRanges[i]);
                if (hightestPeakMass > 0)
                {
                    measuredMasses.Add(hightestPeakMass);
                }
            }
            double[] masses = null;
            masses = measuredMasses.ToArray();
            return masses;
        }

        /// <summary>
        /// Collects the centers of highlighted peaks with positive mass, in the order the
        /// highlighting interface returns their IDs. Each ID is converted to a list index with
        /// IndexFromID before the peak is read.
        /// </summary>
        private double[] GetMassesFromHighlightedPeaks(ITofSpectrum tofSpectrum, IPSetLastCalibrationInfo lastCalibrationInfo)
        {
            List<double> measuredMasses = new List<double>();

            if (lastCalibrationInfo.UseHighlightedPeaks)
            {
                // The peak list must implement IItemHighlighting to supply highlighted peak IDs.
                IItemHighlighting iHighlighting = tofSpectrum.PeakList as IItemHighlighting;
                if (iHighlighting == null)
                    throw new InvalidCastException("Error casting Peaklist to IItemHighlighting.");
                List<int> highlightedPeaksIDs = iHighlighting.GetHighLightedItems();
                for (int i = 0; i < highlightedPeaksIDs.Count; i++)
                {
                    int index = tofSpectrum.PeakList.IndexFromID(highlightedPeaksIDs[i]);
                    double mass = tofSpectrum.PeakList[index].CenterX;
                    if (mass > 0)
                    {
                        measuredMasses.Add(mass);
                    }
                }
            }
            double[] masses = null;
            masses = measuredMasses.ToArray();
            return masses;
        }

        /// <summary>
        /// Returns every peak center in peak-list order, with no filtering. The tolerance windows
        /// in the matching methods are what exclude unmatched values.
        /// </summary>
        private double[] GetMassesFromPeakList(ITofSpectrum tofSpectrum)
        {
            List<double> measuredMasses = new List<double>();
            // All peaks are taken, including those with non-positive centers.
            for (int i = 0; i < tofSpectrum.PeakList.Count; i++)
            {
                measuredMasses.Add(tofSpectrum.PeakList[i].CenterX);
            }
            double[] masses = new double[measuredMasses.Count];
            masses = measuredMasses.ToArray();
            return masses;
        }

        /// <summary>
        /// Recomputes m_mean and m_stdDev from every non-empty delta cell and writes both labels
        /// using the spectrum's precision type and digits. With no deltas both values are 0, and
        /// with a single delta the deviation is 0. It reads m_TofSpectrum, so it needs a bound
        /// spectrum.
        /// </summary>
        private void AddMeanAndStdDeviation()
        {
            List<double> deltas = new List<double>();
            for (int i = 0; i < m_DataSource.Rows.Count; i++)
            {
                // Every row with a delta counts toward the statistics, whether its check box is
                // set or not.
                if (m_DataSource.Rows[i].GetCellValue(DELTA_COL_KEY) != null && m_DataSource.Rows[i].GetCellValue(DELTA_COL_KEY).ToString() != "")
                {
                    double val = Convert.ToDouble(m_DataSource.Rows[i].GetCellValue(DELTA_COL_KEY));
                    deltas.Add(val);
                }
            }
            double[] values = new double[deltas.Count];
            values = deltas.ToArray();
            m_mean = GetMeanValue(values);
            m_stdDev = GetStandardDeviation(values, m_mean);

            m_LabelMean.Text = BaseUtilities.FormatDouble(m_mean, m_TofSpectrum.XYStore.PrecisionType, m_TofSpectrum.XYStore.PrecisionDigits);
            m_LabelStdDeviation.Text = BaseUtilities.FormatDouble(m_stdDev, m_TofSpectrum.XYStore.PrecisionType, m_TofSpectrum.XYStore.PrecisionDigits);
        }

        /// <summary>
        /// Fills the empty measured cells of known-mass rows from peak-list masses, each re-mapped
        /// into the measured calibration before the final test. Unlike PutMeasuredMassesInTable it
        /// never adds rows, so peaks that match no known mass are dropped.
        /// </summary>
        private void PutMeasuredFromPeakListInTable(double[] measuredMasses, double lastTolerance)
        {
            for (int i = 0; i < measuredMasses.Length; i++)
            {
                for (int ii = 0; ii < m_DataSource.Rows.Count; ii++)
                {
                    // Only rows that have a known mass and no measured mass yet can take a peak.
                    // The break below gives each peak at most one row, the first fitting one in
                    // row order. A row filled earlier, for example from carried-over measured
                    // masses, is never overwritten.
                    if (m_DataSource.Rows[ii].GetCellValue(KNOWN_MASS_COL_KEY).ToString() != "" && m_DataSource.Rows[ii].GetCellValue(MEASURED_MASS_COL_KEY).ToString() == "")
                    {
                        double knownVal = Convert.ToDouble(m_DataSource.Rows[ii].GetCellValue(KNOWN_MASS_COL_KEY));
                        // Matching runs in two stages. This first test is a coarse filter at twice
                        // the tolerance, applied to the mass as the peak list reports it. Example:
                        // known mass 500 at 10 ppm passes peaks within 2 * 10 * 500 / 1e6 = 0.01
                        // of 500.
                        if (Math.Abs(measuredMasses[i] - knownVal) <= (2 * lastTolerance * knownVal / 1000000))
                        {
                            // Peak-list masses come from the spectrum's original calibration, so
                            // the original calibration turns them back into flight time. The time
                            // is then converted with m_MeasuredCal, the calibration the table
                            // currently reflects. After an Apply the two calibrations differ, so
                            // skipping this round trip would compare stale masses.
                            double TOF = (m_OriginalCal as ITofTimeMassConverter).MassToTime(measuredMasses[i]);
                            double measuredMassWihtMeasuredCal = (m_MeasuredCal as ITofTimeMassConverter).TimeToMass(TOF);
                            // This is the final test at the plain tolerance, on the re-mapped
                            // mass. With 500 at 10 ppm the window is 0.005.
                            if (Math.Abs(measuredMassWihtMeasuredCal - knownVal) <= lastTolerance * knownVal / 1000000)
                            {
                                m_DataSource.Rows[ii].SetCellValue(MEASURED_MASS_COL_KEY, measuredMassWihtMeasuredCal);
                                double deltaVal = GetDelta(measuredMassWihtMeasuredCal, knownVal);
                                m_DataSource.Rows[ii].SetCellValue(DELTA_COL_KEY, deltaVal);
                                // The check box is written back with the value just read, so the
                                // matching itself does not change whether the row is checked.
                                bool isChecked = Convert.ToBoolean(m_DataSource.Rows[ii].GetCellValue(CHECKBOX_COL_KEY));
                                m_DataSource.Rows[ii].SetCellValue(CHECKBOX_COL_KEY, isChecked);
                                break;
                            }
                        }
                    }
                }
            }
            RemoveCheckMark();
        }

        /// <summary>
        /// Matches each mass to the first known-mass row within tolerance, storing the mass and its
        /// ppm delta. Unmatched masses become new measured-only rows at the end of the table. When
        /// several masses match the same row, the last one processed stays in it.
        /// </summary>
        private void PutMeasuredMassesInTable(double[] measuredMasses, double lastTolerance)
        {
            for (int i = 0; i < measuredMasses.Length; i++)
            {
                bool added = false;
                for (int ii = 0; ii < m_DataSource.Rows.Count; ii++)
                {
                    if (m_DataSource.Rows[ii].GetCellValue(KNOWN_MASS_COL_KEY) != null && m_DataSource.Rows[ii].GetCellValue(KNOWN_MASS_COL_KEY).ToString() != "")
                    {
                        double val = Convert.ToDouble(m_DataSource.Rows[ii].GetCellValue(KNOWN_MASS_COL_KEY));
                        // Tolerance is in ppm of the known mass. At 10 ppm, 1000 matches measured
                        // values from 999.99 to 1000.01. A mass takes the first matching row in
                        // row order, and that row is overwritten even if it already has a measured
                        // value.
                        if (Math.Abs(measuredMasses[i] - val) <= lastTolerance * val / 1000000)
                        {
                            added = true;
                            // No calibration round trip happens here. The rebuilds pass masses
                            // already in the measured calibration, Apply re-maps them before
                            // calling, and at Initialize m_MeasuredCal is a clone of the original
                            // calibration.
                            m_DataSource.Rows[ii].SetCellValue(MEASURED_MASS_COL_KEY, measuredMasses[i]);
                            double deltaVal = GetDelta(measuredMasses[i], val);
                            m_DataSource.Rows[ii].SetCellValue(DELTA_COL_KEY, deltaVal);
                            bool isChecked = Convert.ToBoolean(m_DataSource.Rows[ii].GetCellValue(CHECKBOX_COL_KEY));
                            m_DataSource.Rows[ii].SetCellValue(CHECKBOX_COL_KEY, isChecked);
                            break;
                        }
                    }
                }
                if (!added)
                {
                    // No known mass matched, so the mass is kept as an unchecked row without a
                    // known mass.
                    object[] row;
                    row = new object[] { false, measuredMasses[i], null, null };
                    m_DataSource.Rows.Add(row);
                }
            }
            RemoveCheckMark();
        }

        /// <summary>
        /// Returns the measured masses of checked rows when the flag is true, otherwise their known
        /// masses. Rows whose chosen cell is empty are skipped, so two calls with different flags
        /// need not line up by index.
        /// </summary>
        private double[] GetCheckedMasses(bool measured)
        {
            List<double> checkedMasses = new List<double>();
            for (int i = 0; i < m_DataSource.Rows.Count; i++)
            {
                if (m_DataSource.Rows[i].GetCellValue(CHECKBOX_COL_KEY) != null && m_DataSource.Rows[i].GetCellValue(CHECKBOX_COL_KEY).ToString() != "")
                {
                    bool check = Convert.ToBoolean(m_DataSource.Rows[i].GetCellValue(CHECKBOX_COL_KEY));
                    if (check)
                    {
                        if (measured)
                        {
                            if (m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY) != null && m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY).ToString() != "")
                            {
                                double val = Convert.ToDouble(m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY));
                                checkedMasses.Add(val);
                            }
                        }
                        else
                        {
                            if (m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY) != null && m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY).ToString() != "")
                            {
                                double val = Convert.ToDouble(m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY));
                                checkedMasses.Add(val);
                            }
                        }
                    }
                }
            }
            double[] masses = new double[checkedMasses.Count];
            masses = checkedMasses.ToArray();
            return masses;
        }

        /// <summary>
        /// Returns every non-empty measured cell in row order, checked or not. The rebuilds call it
        /// before clearing the rows, so these masses can be matched again into the new table.
        /// </summary>
        private double[] GetAllMeasuredMasses()
        {
            List<double> masses = new List<double>();
            for (int i = 0; i < m_DataSource.Rows.Count; i++)
            {
                if (m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY) != null && m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY).ToString() != "")
                {
                    double val = Convert.ToDouble(m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY));
                    masses.Add(val);
                }
            }
            double[] measuredMasses = new double[masses.Count];
            measuredMasses = masses.ToArray();
            return measuredMasses;
        }

        /// <summary>
        /// The masses and check states are parallel arrays with the same index.
        /// </summary>
        private double[] GetAllKnownMasses(out bool[] checkMarkState)
        {
            List<double> masses = new List<double>();
            List<bool> chkMarks = new List<bool>();
            for (int i = 0; i < m_DataSource.Rows.Count; i++)
            {
                if (m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY) != null && m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY).ToString() != "")
                {
                    double val = Convert.ToDouble(m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY));
                    masses.Add(val);
                    bool chkMarkFlag = Convert.ToBoolean(m_DataSource.Rows[i].GetCellValue(CHECKBOX_COL_KEY));
                    chkMarks.Add(chkMarkFlag);
                }
            }
            double[] knownMasses = new double[masses.Count];
            knownMasses = masses.ToArray();
            checkMarkState = new bool[chkMarks.Count];
            checkMarkState = chkMarks.ToArray();
            return knownMasses;
        }

        /// <summary>
        /// Produces the pairs that Calculate passes to Recalibrate: index i of both arrays comes
        /// from the same row. UpdateCalcAllowedFlag applies the same row test when it decides
        /// whether calculation is possible.
        /// </summary>
        private void GetMassesForCalculation(out double[] checkedMeasuredMasses, out double[] checkedKnownMasses)
        {
            List<double> measuredMassList = new List<double>();
            List<double> knownMassList = new List<double>();

            for (int i = 0; i < m_DataSource.Rows.Count; i++)
            {
                if (m_DataSource.Rows[i].GetCellValue(CHECKBOX_COL_KEY) != null && m_DataSource.Rows[i].GetCellValue(CHECKBOX_COL_KEY).ToString() != "")
                {
                    bool check = Convert.ToBoolean(m_DataSource.Rows[i].GetCellValue(CHECKBOX_COL_KEY));
                    if (check)
                    {
                        // A row counts only if it is checked and has both masses. The two output
                        // arrays stay index-aligned.
                        if ((m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY) != null && m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY).ToString() != "") &&
                            (m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY) != null && m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY).ToString() != ""))
                        {
                            double val = Convert.ToDouble(m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY));
                            measuredMassList.Add(val);
                            val = Convert.ToDouble(m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY));
                            knownMassList.Add(val);
                        }
                    }
                }
            }
            checkedMeasuredMasses = new double[measuredMassList.Count];
            checkedMeasuredMasses = measuredMassList.ToArray();
            checkedKnownMasses = new double[knownMassList.Count];
            checkedKnownMasses = knownMassList.ToArray();
        }

        private double GetMeanValue(double[] values)
        {
            double mean = 0.0;
            for (int i = 0; i < values.Length; i++)
            {
                mean += values[i];
            }
            // An empty set gives a mean of 0 rather than NaN.
            if (values.Length != 0)
            {
                mean /= values.Length;
            }
            return mean;
        }

        private double GetStandardDeviation(double[] values, double meanValue)
        {
            double stdDev = 0.0;
            double variance = 0.0;
            double diff = 0.0;

            for (int i = 0; i < values.Length; i++)
            {
                diff = values[i] - meanValue;
                variance += diff * diff;
            }
            // This is the sample standard deviation (divides by n - 1). It stays 0 for fewer than
            // two values. Example: deltas 2 and 4 give mean 3, variance 2, deviation about 1.414.
            if (values.Length > 1)
            {
                variance /= values.Length - 1;
                stdDev = Math.Sqrt(variance);
            }
            return stdDev;
        }

        private double GetDelta(double measured, double known)
        {
            // Delta in ppm relative to the known mass. Example: measured 500.0025, known 500 gives
            // 1e6 * 0.0025 / 500 = 5 ppm. A known mass of 0 would divide by zero, but callers only
            // place positive known masses.
            return 1000000 * (measured - known) / known;
        }

        /// <summary>
        /// Scans the whole peak list and keeps the center of the tallest peak whose center lies
        /// inside the range. Height starts at 0, so a range that holds only negative-height peaks
        /// returns 0, as if it were empty.
        /// </summary>
        private double GetHighestPeakMassInRange(IPeakList peakList, IRange range)
        {
            double highestPeakMass = 0.0;
            double height = 0;
            if (!range.IsEmpty())
            {
                for (int i = 0; i < peakList.Count; i++)
                {
                    if (peakList[i].CenterX >= range.Start && peakList[i].CenterX <= range.End)
                    {
                        // The range bounds are inclusive. Because of >=, a later peak of equal
                        // height wins, and a zero-height peak still counts.
                        if (peakList[i].Height >= height)
                        {
                            height = peakList[i].Height;
                            highestPeakMass = peakList[i].CenterX;
                        }
                    }
                }
            }
            // 0 means no peak was found or the range was empty. Callers drop values <= 0.
            return highestPeakMass;
        }

        /// <summary>
        /// Calculate and Apply call this. If the active box's Validating handler cancels, the focus
        /// change is refused, and that handler has already put the last accepted value back into
        /// the box.
        /// </summary>
        private void DoForcedValidation()
        {
            Control control = this.ActiveControl;

            // Focusing the tab control makes the active control lose focus, which raises its
            // Validating event.
            m_TabControl.Focus();
            if (control != null)
            {
                control.Focus();
            }
        }

        /// <summary>
        /// The flag is a cached result that changes only when this runs. This happens after
        /// rebuilds, mass edits, row deletions and toggles of a non-empty check box.
        /// </summary>
        private void UpdateCalcAllowedFlag()
        {
            bool enabled = false;

            // Calculation needs at least one checked row that has both a measured and a known
            // mass.
            for (int i = 0; i < m_DataSource.Rows.Count; i++)
            {
                if (m_DataSource.Rows[i].GetCellValue(CHECKBOX_COL_KEY) != null && m_DataSource.Rows[i].GetCellValue(CHECKBOX_COL_KEY).ToString() != "")
                {
                    bool check = Convert.ToBoolean(m_DataSource.Rows[i].GetCellValue(CHECKBOX_COL_KEY));
                    if (check)
                    {
                        if ((m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY) != null && m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY).ToString() != "") &&
                            (m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY) != null && m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY).ToString() != ""))
                        {
                            enabled = true;
                        }
                    }
                }
            }
            m_CalcAllowed = enabled;
        }

        /// <summary>
        /// Sorts the rows by known mass, falling back to measured mass, and then rebuilds the data
        /// source in that order. Comparisons go through the index array, so the data source rows
        /// stay in place until the final rebuild.
        /// </summary>
        private void SortTable()
        {
            if (m_DataSource.Rows.Count > 0)
            {
                int[] sortIndex = null;  // index defines order of rows after sorting
                sortIndex = new int[m_DataSource.Rows.Count];

                // Setup initial indices for sorting (0, ..., n-1)
                for (int i = 0; i < m_DataSource.Rows.Count; i++)
                    sortIndex[i] = i;

                // Sort indices in ascending order of known mass (measured mass where no known mass is set)
                int k;
                double temp = 0.0;
                double temp1 = 0.0;
                object cellObj1, cellObj2;

                // This is an exchange sort on the index array. The key is the known mass, or the
                // measured mass when there is no known mass. A pair is left unswapped when either
                // row has neither value.
                for (int i = 0; i < m_DataSource.Rows.Count; i++)
                {
                    for (k = i + 1; k < m_DataSource.Rows.Count; k++)
                    {
                        // Example: keys 500, none, 300 end up in the order 300, none, 500. At i =
                        // 0 the pair with k = 2 swaps 500 and 300, and the row with no key is
                        // never part of a swap.
                        cellObj1 = m_DataSource.Rows[sortIndex[i]].GetCellValue(KNOWN_MASS_COL_KEY);
                        cellObj2 = m_DataSource.Rows[sortIndex[k]].GetCellValue(KNOWN_MASS_COL_KEY);
                        if (Convert.IsDBNull(cellObj1))
                        {
                            cellObj1 = m_DataSource.Rows[sortIndex[i]].GetCellValue(MEASURED_MASS_COL_KEY);
                        }
                        if (Convert.IsDBNull(cellObj2))
                        {
                            cellObj2 = m_DataSource.Rows[sortIndex[k]].GetCellValue(MEASURED_MASS_COL_KEY);
                        }

                        if (!Convert.IsDBNull(cellObj1) && !Convert.IsDBNull(cellObj2))
                        {
                            temp = Convert.ToDouble(cellObj1);
                            temp1 = Convert.ToDouble(cellObj2);
                            if (temp > temp1)
                            {
                                int ind = sortIndex[i];
                                sortIndex[i] = sortIndex[k];
                                sortIndex[k] = ind;
                            }
                        }
                    }
                }

                // Values are copied out first because clearing the rows discards them. The rows
                // are then re-added in sorted order, so previous row objects and indices become
                // invalid.
                object[][] tempRows = new object[m_DataSource.Rows.Count][];

                for (int i = 0; i < m_DataSource.Rows.Count; i++)
                {
                    tempRows[i] = new object[] { m_DataSource.Rows[i].GetCellValue(CHECKBOX_COL_KEY), m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY),
                        m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY),m_DataSource.Rows[i].GetCellValue(DELTA_COL_KEY)};
                }
                m_DataSource.Rows.Clear();
                for (int i = 0; i < tempRows.Length; i++)
                {
                    m_DataSource.Rows.Add(false, tempRows[sortIndex[i]]);
                }
            }
        }

        /// <summary>
        /// Builds a fixed-decimal format string from the spectrum's precision digits and applies it
        /// to the three numeric columns. It also reformats the stored mean and deviation. Zero or
        /// negative digit counts give the format "0", which shows whole numbers only.
        /// </summary>
        private void UpdatePrecision()
        {
            // The format follows the spectrum's precision; for example, 3 digits give "0.000". It
            // also applies to the ppm column.
            string format = "0";
            if (m_TofSpectrum.XYStore.PrecisionDigits > 0)
            {
                format += ".";
                for (int i = 0; i < m_TofSpectrum.XYStore.PrecisionDigits; i++)
                {
                    format += "0";
                }
            }

            m_TableMasses.DisplayLayout.Bands[0].Columns[MEASURED_MASS_COL_KEY].Format = format;
            m_TableMasses.DisplayLayout.Bands[0].Columns[KNOWN_MASS_COL_KEY].Format = format;
            m_TableMasses.DisplayLayout.Bands[0].Columns[DELTA_COL_KEY].Format = format;

            m_LabelMean.Text = BaseUtilities.FormatDouble(m_mean, m_TofSpectrum.XYStore.PrecisionType, m_TofSpectrum.XYStore.PrecisionDigits);
            m_LabelStdDeviation.Text = BaseUtilities.FormatDouble(m_stdDev, m_TofSpectrum.XYStore.PrecisionType, m_TofSpectrum.XYStore.PrecisionDigits);
        }

        /// <summary>
        /// Returns the control to the empty, disabled state the constructor leaves it in. It clears
        /// the rows, file label, list choices, tolerance, statistics, coefficient boxes and
        /// warnings. The Current coefficient labels keep their text.
        /// </summary>
        private void DisableUI()
        {
            m_DataSource.Rows.Clear();
            m_LabelFileName.Text = "";
            m_ComboMassList.Items.Clear();
            m_TextTolerance.Text = "";
            m_LabelMean.Text = "";
            m_LabelStdDeviation.Text = "";
            m_TextCurrentA.Text = "";
            m_TextCurrentT0.Text = "";
            m_WarningProvider.Clear();
            this.Enabled = false;
        }

        /// <summary>
        /// Only known-mass rows without a measured mass are unchecked. Measured-only rows keep
        /// their state.
        /// </summary>
        private void RemoveCheckMark()
        {
            for (int i = 0; i < m_DataSource.Rows.Count; i++)
            {
                if (m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY) != null && m_DataSource.Rows[i].GetCellValue(KNOWN_MASS_COL_KEY).ToString() != "")
                {
                    if (m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY) == null ||
                        (m_DataSource.Rows[i].GetCellValue(MEASURED_MASS_COL_KEY).ToString() == ""))
                    {
                        m_DataSource.Rows[i].SetCellValue(CHECKBOX_COL_KEY, false);
                    }
                }
            }
        }

        /// <summary>
        /// Parses the tolerance text and, if it is accepted, rebuilds the table at the new
        /// tolerance, returning true only after a rebuild. On failure it restores the previous
        /// tolerance in both the info and the box, shows a warning and returns false, so the
        /// Validating handler can keep focus in the box. It also returns false when there is no
        /// last-calibration info.
        /// </summary>
        private bool ValidateTolerance()
        {
            if (m_LastCalibrationInfo != null)
            {
                string value = m_TextTolerance.Text;
                double oldTolerance = 0;
                if (m_LastCalibrationInfo != null)
                {
                    oldTolerance = m_LastCalibrationInfo.LastUsedToleranceValue;
                }

                try
                {
                    double tolerance = Convert.ToDouble(m_TextTolerance.Text);
                    // The new tolerance is stored before the table is rebuilt because the matching
                    // calls below read it back. Both catch blocks restore oldTolerance.
                    m_LastCalibrationInfo.LastUsedToleranceValue = tolerance;

                    // The text is compared with the string form of the parsed value. When they
                    // match, UIControlUtilities.HandleWarnings decides, and a false result stops
                    // here without rebuilding the table.
                    if (value == m_LastCalibrationInfo.LastUsedToleranceValue.ToString() && !UIControlUtilities.HandleWarnings(m_Timer, m_WarningProvider, m_TextTolerance))
                        return false;

                    double[] checkedKnownMasses;
                    bool[] marksState;
                    // GetAllKnownMasses returns every known mass, checked or not. marksState keeps
                    // each row's check box, so the rebuild preserves the user's selections.
                    checkedKnownMasses = GetAllKnownMasses(out marksState);
                    double[] measuredMasses = GetAllMeasuredMasses();

                    // The rebuild keeps known masses with their check marks. It then re-matches
                    // previously measured masses at the new tolerance first, so they take
                    // precedence. Finally it fills still-empty known rows from peak-list masses
                    // not already in the table.
                    m_DataSource.Rows.Clear();

                    object[] row;
                    for (int i = 0; i < checkedKnownMasses.Length; i++)
                    {
                        if (checkedKnownMasses[i] > 0)
                        {
                            row = new object[] { marksState[i], null, checkedKnownMasses[i], null };
                            m_DataSource.Rows.Add(row);
                        }
                    }

                    // Measured masses that no longer fall within any window come back as
                    // measured-only, unchecked rows.
                    PutMeasuredMassesInTable(measuredMasses, m_LastCalibrationInfo.LastUsedToleranceValue);

                    measuredMasses = GetMassesFromPeakList(m_TofSpectrum);
                    measuredMasses = GetDistinctMeasuredMasses(measuredMasses);
                    PutMeasuredFromPeakListInTable(measuredMasses, m_LastCalibrationInfo.LastUsedToleranceValue);
                    RemoveCheckMark();
                    SortTable();
                    UpdatePrecision();
                    AddMeanAndStdDeviation();
                    UpdateCalcAllowedFlag();
                    return true;
                }
                catch (FormatException)
                {
                    m_LastCalibrationInfo.LastUsedToleranceValue = oldTolerance;
                    // The allowed-range text comes from the tolerance parameter's own LimitString,
                    // so the message follows that parameter's limits and not a constant in this
                    // class.
                    string ToolTipText = "Value must be " + m_LastCalibrationInfo[PSetLastCalibrationInfo.KeyLastUsedToleranceValue].LimitString(true);
                    string msg;
                    if (m_TextTolerance.Text.Trim().Length == 0)
                    {
                        msg = "The field cannot be left blank. " + ToolTipText;
                    }
                    else
                    {
                        msg = m_TextTolerance.Text + " is not a valid value. " + ToolTipText;
                    }

                    // Shows the warning on the box and as a tooltip, starts the warning timer and
                    // puts the previous tolerance back into the text.
                    m_WarningProvider.SetError(m_TextTolerance, msg);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_TextTolerance, msg);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    m_TextTolerance.Text = oldTolerance.ToString();
                    return false;
                }
                catch (SystemException ex)
                {
                    // Any other SystemException raised while parsing or rebuilding is handled in
                    // the same way, and the exception's message is appended to the warning instead
                    // of the range text.
                    m_LastCalibrationInfo.LastUsedToleranceValue = oldTolerance;
                    m_WarningProvider.SetError(m_TextTolerance, m_TextTolerance.Text + " is not a valid value. " + ex.Message);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_TextTolerance, m_TextTolerance.Text + " is not a valid value. " + ex.Message);
                    m_Timer.Enabled = true;
                    m_Timer.Start();
                    m_TextTolerance.Text = oldTolerance.ToString();
                    return false;
                }
            }
            return false;
        }

        #region IRecalibrationUI Members

        /// <summary>
        /// Binds the control to a spectrum. A null spectrum throws ArgumentException, missing
        /// parameter sets throw an initialize error, and a spectrum without calibration disables
        /// the control before throwing a no-calibration error.
        /// </summary>
        void IRecalibrationUI.Initialize(ITofSpectrum tofSpectrum)
        {
            if (tofSpectrum == null)
            {
                throw new ArgumentException();
            }

            // ParameterSets must have been set first, since it supplies m_LastCalibrationInfo.
            if (m_LastCalibrationInfo == null)
            {
                UserMessage userMsg = new UserMessage(UserMessageType.Error, -1, "", "InitializeErrorMsg");
                throw new MSDAApplicationException(userMsg);
            }

            m_masslistreader = new MassListReader();

            // The spectrum is stored before the mass list is loaded, because the selection handler
            // and formatting read m_TofSpectrum.
            m_TofSpectrum = tofSpectrum;
            if (tofSpectrum.Calibration != null)
            {
                // m_OriginalCal stays untouched for mass-to-time mapping of peak-list masses.
                // m_MeasuredCal is the calibration the measured column reflects. m_CurrentCal
                // collects calculated or typed coefficients until Apply.
                m_OriginalCal = tofSpectrum.Calibration;
                m_MeasuredCal = m_OriginalCal.Clone();
                m_CurrentCal = m_OriginalCal.Clone();

                // Both clones start equal to the original, so the labels and the text boxes first
                // show the same coefficients, and the text boxes' rollback values are set to them.
                SetLabelCoefficients(m_MeasuredCal);
                SetTextCoefficients(m_CurrentCal);

                // Loads the remembered file and selects the remembered list or None. FillTable
                // then receives that selection as its list argument, and the tolerance text is set
                // from the same info.
                SetReferenceMassList(m_LastCalibrationInfo.LastUsedReferenceMassFilename);
                m_TextTolerance.Text = m_LastCalibrationInfo.LastUsedToleranceValue.ToString();

                FillTable(tofSpectrum, m_LastCalibrationInfo, m_ComboMassList.SelectedItem);
                // Removing before adding keeps a single subscription across repeated Initialize
                // calls.
                m_ComboMassList.SelectedIndexChanged -= new EventHandler(m_ComboMassList_SelectedIndexChanged);
                m_ComboMassList.SelectedIndexChanged += new EventHandler(m_ComboMassList_SelectedIndexChanged);
                m_Initialized = true;
                this.Enabled = true;
                return;
            }

            // Disable everything
            DisableUI();
            // The control is left disabled and unbound before the error is thrown. Calculate,
            // Apply and Refresh then do nothing until a later Initialize succeeds.
            m_Initialized = false;
            m_TofSpectrum = null;
            UserMessage uMsg = new UserMessage(UserMessageType.Error, -1, "", "NoCalibrationInfo", "");
            throw new MSDAApplicationException(uMsg);
        }

        #endregion IRecalibrationUI Members

        #region IUIToolDisplay Members

        /// <summary>
        /// Fits the current calibration to the checked measured and known pairs and shows the
        /// resulting coefficients in the A and t0 boxes. Any exception raised inside, from
        /// validation or from recalibration, is rewrapped as a calculate error message with the
        /// message and stack trace in its details.
        /// </summary>
        void IUIToolDisplay.Calculate()
        {
            try
            {
                // Before Initialize, or after Reset, the call returns without doing anything and
                // without raising an error.
                if (m_Initialized && m_MeasuredCal != null && m_CurrentCal != null)
                {
                    // Moving focus away and back triggers Validating on the active text box. A
                    // pending tolerance or coefficient edit is therefore committed or rolled back
                    // before the table or text values are read.
                    DoForcedValidation();

                    if (m_CalcAllowed)
                    {
                        double[] checkedMeasuredMasses;
                        double[] checkedKnownMasses;
                        GetMassesForCalculation(out checkedMeasuredMasses, out checkedKnownMasses);
                        // Recalibrate works on flight times. Checked measured masses are turned
                        // back into times with the calibration that produced them (m_MeasuredCal),
                        // then paired by index with their known masses.
                        double[] checkedMeasuredTimes = (m_MeasuredCal as ITofTimeMassConverter).MassesToTimes(checkedMeasuredMasses);

                        (m_CurrentCal as ITofCalibrator).Recalibrate(checkedMeasuredTimes, checkedKnownMasses);
                    }
                    // This runs even when calculation is not allowed, so the text boxes are always
                    // overwritten with m_CurrentCal's coefficients.
                    SetTextCoefficients(m_CurrentCal);
                }
            }
            catch (Exception ex)
            {
                UserMessage userMsg = new UserMessage(UserMessageType.Error, -1, "", "CalculateErrorMessage", "");
                userMsg.SetDetails(ex.Message + "\r\n" + ex.StackTrace);
                throw new MSDAApplicationException(userMsg);
            }
        }

        /// <summary>
        /// Unlike Calculate, this method does not wrap exceptions. A parse failure in
        /// SetTofCalibCoefficients, or a conversion error in the rebuild, reaches the caller as it
        /// is. Before Initialize it does nothing.
        /// </summary>
        void IRecalibrationUI.Apply()
        {
            if (m_Initialized && m_MeasuredCal != null && m_CurrentCal != null)
            {
                DoForcedValidation();

                // The typed A and t0 are written into m_CurrentCal before the table is re-mapped,
                // so the re-mapping uses exactly what the user sees.
                SetTofCalibCoefficients(m_CurrentCal);

                double[] measuredMasses = GetAllMeasuredMasses();
                bool[] chkMarks;
                double[] knownMasses = GetAllKnownMasses(out chkMarks);

                // Apply keeps only rows with a positive known mass and their check marks.
                // Measured-only rows come back only if a re-mapped mass falls outside every
                // known-mass window. The peak list is not consulted again here.
                m_DataSource.Rows.Clear();

                object[] row;
                for (int i = 0; i < knownMasses.Length; i++)
                {
                    if (knownMasses[i] > 0)
                    {
                        row = new object[] { chkMarks[i], null, knownMasses[i], null };
                        m_DataSource.Rows.Add(row);
                    }
                }

                // Each measured mass becomes a flight time through the old calibration and then a
                // new mass through the typed one. When the two calibrations have equal
                // coefficients the masses come back unchanged. With no measured masses the step is
                // skipped.
                if (measuredMasses.Length > 0)
                {
                    double[] times = (m_MeasuredCal as ITofTimeMassConverter).MassesToTimes(measuredMasses);
                    double[] updatedMeasuredMasses = (m_CurrentCal as ITofTimeMassConverter).TimesToMasses(times);
                    PutMeasuredMassesInTable(updatedMeasuredMasses, m_LastCalibrationInfo.LastUsedToleranceValue);
                }
                RemoveCheckMark();
                SortTable();
                UpdatePrecision();
                AddMeanAndStdDeviation();
                UpdateCalcAllowedFlag();
                // From here on, m_MeasuredCal holds the coefficients just applied. Later
                // mass-to-time conversions in Calculate and Apply start from it.
                m_MeasuredCal = m_CurrentCal.Clone();
                SetLabelCoefficients(m_MeasuredCal);
            }
        }

        bool IUIToolDisplay.CalcAllowed
        {
            get
            {
                // Both conditions are required, so a stale flag from before Reset is ignored.
                return m_Initialized && m_CalcAllowed;
            }
        }

        /// <summary>
        /// Reapplies the precision formats and rewrites the statistics labels from the stored
        /// values, then re-sorts the rows. It does not match masses again or recompute the
        /// statistics.
        /// </summary>
        void IUIToolDisplay.Refresh()
        {
            if (m_Initialized)
            {
                // Precision is updated before sorting.
                UpdatePrecision();
                SortTable();
            }
        }

        /// <summary>
        /// Only the UI, the spectrum and the initialized flag are reset. The calibration objects,
        /// the mass list reader and the parameter set references stay in place.
        /// </summary>
        void IUIToolDisplay.Reset()
        {
            // Disable everything
            DisableUI();

            // With m_Initialized false, Calculate and Apply do nothing and CalcAllowed is false.
            m_Initialized = false;
            m_TofSpectrum = null;
        }

        PSetReferences[] IUIToolDisplay.ParameterSets
        {
            get
            {
                PSetReferences curLastCalibInfo;
                curLastCalibInfo.CurrentPSet = m_LastCalibrationInfo;
                curLastCalibInfo.OriginalPSet = m_OriginalLastCalibInfo;

                PSetReferences curSetTofCal;
                // Before the first Initialize both calibration fields are null, so this reference
                // then carries nulls.
                curSetTofCal.CurrentPSet = m_CurrentCal;
                curSetTofCal.OriginalPSet = m_OriginalCal;

                // The last-calibration info comes first, then the TOF calibration.
                PSetReferences[] references = { curLastCalibInfo, curSetTofCal };

                return references;
            }
            set
            {
                PSetLastCalibrationInfo lastCalibrationInfo = null;
                // Only the reference whose original set is a PSetLastCalibrationInfo is taken, and
                // the last such reference wins. Calibration references are ignored here because
                // the calibration comes from the spectrum in Initialize.
                foreach (PSetReferences reference in value)
                {
                    lastCalibrationInfo = reference.OriginalPSet as PSetLastCalibrationInfo;
                    if (lastCalibrationInfo != null)
                    {
                        m_OriginalLastCalibInfo = reference.OriginalPSet as PSetLastCalibrationInfo;
                        m_LastCalibrationInfo = reference.CurrentPSet as PSetLastCalibrationInfo;
                    }
                }
            }
        }

        /// <summary>
        /// True only after a successful Initialize that has not been followed by Reset, and only
        /// while last-calibration info is assigned.
        /// </summary>
        bool IUIToolDisplay.HasData()
        {
            bool hasData = false;
            if (m_Initialized && m_TofSpectrum != null && m_LastCalibrationInfo != null)
                hasData = true;

            return hasData;
        }

        #endregion IUIToolDisplay Members

        #region IUIComponent Members
        /// <summary>
        /// Context-menu event of the UI component contract. OnShowContextMenuEvent raises it
        /// synchronously through EventHelper, with this control as the sender.
        /// </summary>
        public event UIUpdateContextMenuEventHandler ShowContextMenuEvent;
        protected void OnShowContextMenuEvent(UIDisplayContextMenuEventArgs e)
        {
            EventHelper.FireEventSynchronously(this.ShowContextMenuEvent, new object[] { this, e });
        }
        #endregion IUIComponent Members

        #endregion member functions

        #region UI Event Handlers

        /// <summary>
        /// Enter applies the tolerance at once, without leaving the box. The result is ignored
        /// because a rejected value has already been rolled back and flagged with a warning.
        /// </summary>
        void m_TextTolerance_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ValidateTolerance();
            }
        }

        void m_TableMasses_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
        {
            // Rows are deleted without the grid's confirmation prompt.
            e.DisplayPromptMsg = false;
        }

        /// <summary>
        /// Handles check box edits by inverting the value the cell holds when the event fires, and
        /// then refreshing the statistics. The calculation flag is also refreshed when the value
        /// was not empty.
        /// </summary>
        void m_TableMasses_CellChange(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == CHECKBOX_COL_KEY)
            {
                // An empty check box value is treated as unchecked and becomes checked.
                if (e.Cell.Value.ToString() != "")
                {
                    bool val = Convert.ToBoolean(e.Cell.Value);
                    if (val)
                    {
                        e.Cell.Value = false;
                    }
                    else
                    {
                        e.Cell.Value = true;
                    }
                    AddMeanAndStdDeviation();
                    UpdateCalcAllowedFlag();
                }
                else
                {
                    e.Cell.Value = true;
                    AddMeanAndStdDeviation();
                }
            }
        }

        /// <summary>
        /// Keeps a row's delta and check box consistent with its two masses whenever a mass cell in
        /// the data source changes. Other columns are ignored, including the delta and check box
        /// cells this handler writes itself.
        /// </summary>
        void m_DataSource_CellDataUpdated(object sender, CellDataUpdatedEventArgs e)
        {
            if ((e.Column.Key == MEASURED_MASS_COL_KEY) || (e.Column.Key == KNOWN_MASS_COL_KEY))
            {
                try
                {
                    int index = e.Row.Index;
                    // Clearing either mass unchecks the row and clears its delta. When a row has
                    // both masses, the delta is recomputed and the row checked. Rows whose other
                    // mass is empty are unchecked.
                    if (e.NewValue != null && e.NewValue.ToString() != "")
                    {
                        // Example: known 1000 with a new measured value of 1000.002 gives a delta
                        // of 1e6 * 0.002 / 1000 = 2 ppm, and the row becomes checked.
                        double val = Convert.ToDouble(e.NewValue);
                        if (e.Column.Key == MEASURED_MASS_COL_KEY)
                        {
                            // A null cell, as opposed to an empty DBNull cell, leaves the row's
                            // check box and delta unchanged.
                            if (m_DataSource.Rows[index].GetCellValue(KNOWN_MASS_COL_KEY) != null)
                            {
                                if (m_DataSource.Rows[index].GetCellValue(KNOWN_MASS_COL_KEY).ToString() != "")
                                {
                                    double knownMassVal = Convert.ToDouble(m_DataSource.Rows[index].GetCellValue(KNOWN_MASS_COL_KEY));
                                    m_DataSource.Rows[index].SetCellValue(CHECKBOX_COL_KEY, true);
                                    m_DataSource.Rows[index].SetCellValue(DELTA_COL_KEY, GetDelta(val, knownMassVal));
                                }
                                else
                                {
                                    m_DataSource.Rows[index].SetCellValue(CHECKBOX_COL_KEY, false);
                                    m_DataSource.Rows[index].SetCellValue(DELTA_COL_KEY, null);
                                }
                            }
                        }
                        else
                        {
                            if (m_DataSource.Rows[index].GetCellValue(MEASURED_MASS_COL_KEY) != null)
                            {
                                if (m_DataSource.Rows[index].GetCellValue(MEASURED_MASS_COL_KEY).ToString() != "")
                                {
                                    double measuredMassVal = Convert.ToDouble(m_DataSource.Rows[index].GetCellValue(MEASURED_MASS_COL_KEY));
                                    m_DataSource.Rows[index].SetCellValue(CHECKBOX_COL_KEY, true);
                                    m_DataSource.Rows[index].SetCellValue(DELTA_COL_KEY, GetDelta(measuredMassVal, val));
                                }
                                else
                                {
                                    m_DataSource.Rows[index].SetCellValue(CHECKBOX_COL_KEY, false);
                                    m_DataSource.Rows[index].SetCellValue(DELTA_COL_KEY, null);
                                }
                            }
                        }
                    }
                    else
                    {
                        m_DataSource.Rows[index].SetCellValue(CHECKBOX_COL_KEY, false);
                        m_DataSource.Rows[index].SetCellValue(DELTA_COL_KEY, null);
                    }
                }
                catch
                {
                }
                AddMeanAndStdDeviation();
                UpdateCalcAllowedFlag();
            }
        }

        /// <summary>
        /// After a deletion only the calculation flag is refreshed here.
        /// </summary>
        void m_DataSource_RowDeleted(object sender, RowDeletedEventArgs e)
        {
            UpdateCalcAllowedFlag();
        }

        /// <summary>
        /// Completes the edit guard begun in BeforeCellUpdate. A mass entry that is zero, negative
        /// or not a number is replaced with the value saved before the edit. An empty entry is
        /// accepted.
        /// </summary>
        private void m_TableMasses_AfterCellUpdate(object sender, CellEventArgs e)
        {
            if ((e.Cell.Column.Key == MEASURED_MASS_COL_KEY) || (e.Cell.Column.Key == KNOWN_MASS_COL_KEY))
            {
                try
                {
                    if (e.Cell.Value != null && e.Cell.Value.ToString() != "")
                    {
                        double val = Convert.ToDouble(e.Cell.Value);
                        // Masses must be positive. Throwing routes zero, negative and unparsable
                        // entries to the same rollback.
                        if (val <= 0.0)
                        {
                            throw new SystemException();
                        }
                    }
                }
                catch
                {
                    e.Cell.Value = m_PrevCellValue;
                }
            }
        }

        void m_TableMasses_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            if ((e.Cell.Column.Key == MEASURED_MASS_COL_KEY) || (e.Cell.Column.Key == KNOWN_MASS_COL_KEY))
            {
                // The value saved here is what AfterCellUpdate restores. This handler must run
                // before every mass edit.
                m_PrevCellValue = e.Cell.Value;
            }
        }

        void m_TableMasses_CellDataError(object sender, CellDataErrorEventArgs e)
        {
            e.RaiseErrorEvent = false;
            // Invalid grid input silently reverts to the cell's previous value instead of raising
            // an error.
            e.RestoreOriginalValue = true;
        }

        /// <summary>
        /// A rejected tolerance cancels the focus change, which keeps focus in the box. This is how
        /// DoForcedValidation makes Calculate and Apply wait for a valid tolerance.
        /// </summary>
        private void m_TextTolerance_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ValidateTolerance())
            {
                e.Cancel = true;
            }
        }

        private void m_TextCurrentT0_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double val = Convert.ToDouble(m_TextCurrentT0.Text);
                // The bounds are inclusive. The out-of-range case is thrown as SystemException so
                // it shares the handler with FormatException and OverflowException.
                if (val < MIN_T0 || val > MAX_T0)
                {
                    throw new SystemException();
                }
                m_WarningProvider.Clear();
                UIControlUtilities.SetToolTip(m_ToolTip, m_TextCurrentT0, null);
                m_LastT0Value = val;
            }
            catch (SystemException)
            {
                string msg;

                if (m_TextCurrentT0.Text.Trim().Length == 0)
                {
                    msg = "The field cannot be left blank. ";
                }
                else
                {
                    // Example: the text 6000 produces "6000 is not a valid value. Value must be a
                    // number >= 0 and <= 5000".
                    msg = m_TextCurrentT0.Text + " is not a valid value." + " Value must be a number >= " + MIN_T0.ToString() + " and <= " + MAX_T0.ToString();
                }
                m_WarningProvider.SetError(m_TextCurrentT0, msg);
                UIControlUtilities.SetToolTip(m_ToolTip, m_TextCurrentT0, msg);
                m_Timer.Enabled = true;
                m_Timer.Start();
                // Rolls back to the last accepted t0, which comes from validation or
                // SetTextCoefficients. Cancel keeps focus in the box.
                m_TextCurrentT0.Text = m_LastT0Value.ToString();
                e.Cancel = true;
            }
        }

        private void m_TextCurrentA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                double val = Convert.ToDouble(m_TextCurrentA.Text);
                // Accepts A within MIN_A..MAX_A inclusive. Parse and range failures share the
                // handler below.
                if (val < MIN_A || val > MAX_A)
                {
                    throw new SystemException();
                }
                UIControlUtilities.SetToolTip(m_ToolTip, m_TextCurrentA, null);
                m_WarningProvider.Clear();
                m_LastAValue = val;
            }
            catch (SystemException)
            {
                string msg;

                if (m_TextCurrentA.Text.Trim().Length == 0)
                {
                    msg = "The field cannot be left blank. ";
                }
                else
                {
                    // Example: 0.01 is above MAX_A and, in a culture that uses a period for
                    // decimals, produces "0.01 is not a valid value. Value must be a number >=
                    // 0.0001 and <= 0.001".
                    msg = m_TextCurrentA.Text + " is not a valid value." + " Value must be a number >= " + MIN_A.ToString() + " and <= " + MAX_A.ToString();
                }

                m_WarningProvider.SetError(m_TextCurrentA, msg);
                UIControlUtilities.SetToolTip(m_ToolTip, m_TextCurrentA, msg);

                m_Timer.Enabled = true;
                m_Timer.Start();
                // Rolls back to the last accepted A and keeps focus in the box.
                m_TextCurrentA.Text = m_LastAValue.ToString();
                e.Cancel = true;
            }
        }

        private void m_Timer_Tick(object sender, EventArgs e)
        {
            UIControlUtilities.HandleTimerEvent(m_Timer);
        }

        private string GetAbbreviatedFileName(string fileString, int maxLength)
        {
            string ret;
            // Names shorter than maxLength are shown unchanged. Otherwise the folders between the
            // first and last backslash become "\...\". Example:
            // "C:\Data\Lists\Reference\masses.xml" (34 chars) becomes "C:\...\masses.xml".
            if (fileString.Length < maxLength)
            {
                ret = fileString;
            }
            else
            {
                ret = fileString;
                int firstpos = ret.IndexOf("\\");
                int lastpos = ret.LastIndexOf("\\");
                // For "C:\Data\Lists\Reference\masses.xml", firstpos is 2 and lastpos is 23.
                // Removing those 22 characters leaves "C:masses.xml", and the insert gives
                // "C:\...\masses.xml".
                ret = ret.Remove(firstpos, lastpos - firstpos + 1);
                ret = ret.Insert(firstpos, "\\...\\");

                if (ret.Length > maxLength)
                {
                    // If the name is still too long, it is cut to maxLength - 4 characters and
                    // "..." is appended, giving maxLength - 1 characters.
                    ret = ret.Remove(maxLength - 4);
                    // Example with maxLength 30: a 40-character result is cut to 26 characters and
                    // "..." is added, giving 29 characters.
                    ret = ret.Insert(maxLength - 4, "...");
                }
            }
            return ret;
        }

        /// <summary>
        /// Lets the user choose an XML mass list file. The dialog's InitialDirectory is set to the
        /// stored file path, or to the default file when none is stored. On OK,
        /// SetReferenceMassList loads the file and selects a list, which can rebuild the table
        /// through the combo handler.
        /// </summary>
        private void m_BtnFileOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = "Open Reference Mass List File";

            string filename = m_LastCalibrationInfo.LastUsedReferenceMassFilename;
            // An empty stored name means the default mass list file.
            if (filename == "")
            {
                filename = m_masslistreader.DefaultMasslistFile;
            }

            openFileDialog.InitialDirectory = filename;
            openFileDialog.Filter = "xml files (*.xml)|*.xml";
            openFileDialog.FilterIndex = 0;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                SetReferenceMassList(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Loads the default file and selects its first list. Unlike SetReferenceMassList it
        /// ignores UseReferenceMassList, so a real list is selected even when None was in use. A
        /// default file with no lists throws at index 0, and the catch reports that as an invalid
        /// file.
        /// </summary>
        private void m_BtnDefault_Click(object sender, System.EventArgs e)
        {
            string defaultFile = m_masslistreader.DefaultMasslistFile;
            try
            {
                if (m_masslistreader.OpenMassListFile(defaultFile))
                {
                    string[] massListNames = m_masslistreader.GetMassListNames();
                    m_ComboMassList.Items.Clear();
                    for (int i = 0; i < massListNames.Length; i++)
                    {
                        m_ComboMassList.Items.Add(massListNames[i]);
                    }
                    m_ComboMassList.Items.Add(NONE_OPTION);
                    m_LastCalibrationInfo.LastUsedReferenceMassFilename = defaultFile;
                    m_LabelFileName.Text = GetAbbreviatedFileName(defaultFile, MAX_FILE_LENGTH);
                    // Default always selects the first list in the default file.
                    m_LastCalibrationInfo.LastUsedReferenceMassList = massListNames[0];
                    m_ComboMassList.SelectedItem = massListNames[0];
                }
                else
                {
                    UserMessage userMsg = new UserMessage(UserMessageType.Error, -1, "", "NoDataErrorMsg", defaultFile);
                    throw new MSDAApplicationException(userMsg);
                }
            }
            catch (SystemException ex)
            {
                UserMessage userMsg = new UserMessage(UserMessageType.Error, -1, "", "InvalidFileErrorMsg", defaultFile);
                userMsg.SetDetails(ex.Message + "\r\n" + ex.StackTrace);
                throw new MSDAApplicationException(userMsg);
            }
        }

        #endregion UI Event Handlers

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container disposes the components registered with it, such as
            // m_DataSource. Then the base control releases the rest.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(CHECKBOX_COL_KEY);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(MEASURED_MASS_COL_KEY);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(KNOWN_MASS_COL_KEY);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn(DELTA_COL_KEY);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(CHECKBOX_COL_KEY);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(MEASURED_MASS_COL_KEY);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(KNOWN_MASS_COL_KEY);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn(DELTA_COL_KEY);
            this.m_TabControl = new System.Windows.Forms.TabControl();
            this.m_TabMassPage = new System.Windows.Forms.TabPage();
            this.lblPlusMinus = new System.Windows.Forms.Label();
            this.m_BtnFileOpen = new System.Windows.Forms.Button();
            this.m_BtnDefault = new System.Windows.Forms.Button();
            this.m_LabelFileName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_TableMasses = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.m_DataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.m_LabelStdDeviation = new System.Windows.Forms.Label();
            this.m_LabelMean = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.m_TextTolerance = new System.Windows.Forms.TextBox();
            this.m_LabelTolerance = new System.Windows.Forms.Label();
            this.m_ComboMassList = new System.Windows.Forms.ComboBox();
            this.m_LabelMassList = new System.Windows.Forms.Label();
            this.m_TabCoeffPage = new System.Windows.Forms.TabPage();
            this.m_GroupBoxT0 = new System.Windows.Forms.GroupBox();
            this.m_TextCurrentT0 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.m_LabelCurrentT0 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_GroupBoxA = new System.Windows.Forms.GroupBox();
            this.m_TextCurrentA = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_LabelCurrentA = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.m_TabControl.SuspendLayout();
            this.m_TabMassPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TableMasses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_DataSource)).BeginInit();
            this.m_TabCoeffPage.SuspendLayout();
            this.m_GroupBoxT0.SuspendLayout();
            this.m_GroupBoxA.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_TabControl
            // 
            this.m_TabControl.Controls.Add(this.m_TabMassPage);
            this.m_TabControl.Controls.Add(this.m_TabCoeffPage);
            this.m_TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TabControl.Location = new System.Drawing.Point(0, 0);
            this.m_TabControl.Name = "m_TabControl";
            this.m_TabControl.SelectedIndex = 0;
            this.m_TabControl.Size = new System.Drawing.Size(473, 445);
            this.m_TabControl.TabIndex = 0;
            // 
            // m_TabMassPage
            // 
            this.m_TabMassPage.AutoScroll = true;
            this.m_TabMassPage.Controls.Add(this.lblPlusMinus);
            this.m_TabMassPage.Controls.Add(this.m_BtnFileOpen);
            this.m_TabMassPage.Controls.Add(this.m_BtnDefault);
            this.m_TabMassPage.Controls.Add(this.m_LabelFileName);
            this.m_TabMassPage.Controls.Add(this.label1);
            this.m_TabMassPage.Controls.Add(this.m_TableMasses);
            this.m_TabMassPage.Controls.Add(this.m_LabelStdDeviation);
            this.m_TabMassPage.Controls.Add(this.m_LabelMean);
            this.m_TabMassPage.Controls.Add(this.label8);
            this.m_TabMassPage.Controls.Add(this.label7);
            this.m_TabMassPage.Controls.Add(this.m_TextTolerance);
            this.m_TabMassPage.Controls.Add(this.m_LabelTolerance);
            this.m_TabMassPage.Controls.Add(this.m_ComboMassList);
            this.m_TabMassPage.Controls.Add(this.m_LabelMassList);
            this.m_TabMassPage.Location = new System.Drawing.Point(4, 25);
            this.m_TabMassPage.Name = "m_TabMassPage";
            this.m_TabMassPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_TabMassPage.Size = new System.Drawing.Size(465, 416);
            this.m_TabMassPage.TabIndex = 0;
            this.m_TabMassPage.Text = "Masses";
            // 
            // lblPlusMinus
            // 
            this.lblPlusMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlusMinus.Location = new System.Drawing.Point(143, 76);
            this.lblPlusMinus.Name = "lblPlusMinus";
            this.lblPlusMinus.Size = new System.Drawing.Size(10, 18);
            this.lblPlusMinus.TabIndex = 14;
            this.lblPlusMinus.Text = "+";
            this.lblPlusMinus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_BtnFileOpen
            // 
            this.m_BtnFileOpen.Location = new System.Drawing.Point(385, 17);
            this.m_BtnFileOpen.Name = "m_BtnFileOpen";
            this.m_BtnFileOpen.Size = new System.Drawing.Size(40, 23);
            this.m_BtnFileOpen.TabIndex = 13;
            this.m_BtnFileOpen.Text = "...";
            this.m_BtnFileOpen.UseVisualStyleBackColor = true;
            this.m_BtnFileOpen.Click += new System.EventHandler(this.m_BtnFileOpen_Click);
            // 
            // m_BtnDefault
            // 
            this.m_BtnDefault.Location = new System.Drawing.Point(385, 47);
            this.m_BtnDefault.Name = "m_BtnDefault";
            this.m_BtnDefault.Size = new System.Drawing.Size(74, 23);
            this.m_BtnDefault.TabIndex = 12;
            this.m_BtnDefault.Text = "Default";
            this.m_BtnDefault.UseVisualStyleBackColor = true;
            this.m_BtnDefault.Click += new System.EventHandler(this.m_BtnDefault_Click);
            // 
            // m_LabelFileName
            // 
            this.m_LabelFileName.Location = new System.Drawing.Point(146, 20);
            this.m_LabelFileName.Name = "m_LabelFileName";
            this.m_LabelFileName.Size = new System.Drawing.Size(233, 23);
            this.m_LabelFileName.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 17);
            this.label1.TabIndex = 10;
            this.label1.Text = "Reference list file:";
            // 
            // m_TableMasses
            // 
            this.m_TableMasses.DataSource = this.m_DataSource;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4});
            appearance1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance1.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.SystemColors.Window;
            this.m_TableMasses.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.m_TableMasses.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.m_TableMasses.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.m_TableMasses.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.m_TableMasses.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
            this.m_TableMasses.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinBand;
            this.m_TableMasses.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.WithinBand;
            this.m_TableMasses.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.m_TableMasses.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.m_TableMasses.DisplayLayout.Override.BorderStyleHeader = Infragistics.Win.UIElementBorderStyle.Raised;
            appearance2.BackColor = System.Drawing.SystemColors.Window;
            this.m_TableMasses.DisplayLayout.Override.CardAreaAppearance = appearance2;
            appearance3.TextTrimming = Infragistics.Win.TextTrimming.Word;
            this.m_TableMasses.DisplayLayout.Override.CellAppearance = appearance3;
            this.m_TableMasses.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.m_TableMasses.DisplayLayout.Override.CellPadding = 0;
            this.m_TableMasses.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
            appearance4.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance4.TextTrimming = Infragistics.Win.TextTrimming.EllipsisWord;
            this.m_TableMasses.DisplayLayout.Override.HeaderAppearance = appearance4;
            appearance5.BorderColor = System.Drawing.Color.Silver;
            this.m_TableMasses.DisplayLayout.Override.RowAppearance = appearance5;
            this.m_TableMasses.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.SeparateElement;
            this.m_TableMasses.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.m_TableMasses.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance6.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_TableMasses.DisplayLayout.Override.TemplateAddRowAppearance = appearance6;
            this.m_TableMasses.DisplayLayout.GroupByBox.Appearance = appearance1;
            appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
            this.m_TableMasses.DisplayLayout.GroupByBox.BandLabelAppearance = appearance7;
            this.m_TableMasses.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.m_TableMasses.DisplayLayout.GroupByBox.Hidden = true;
            this.m_TableMasses.DisplayLayout.GroupByBox.Prompt = " ";
            appearance8.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance8.BackColor2 = System.Drawing.SystemColors.Control;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance8.ForeColor = System.Drawing.SystemColors.GrayText;
            this.m_TableMasses.DisplayLayout.GroupByBox.PromptAppearance = appearance8;
            this.m_TableMasses.DisplayLayout.MaxColScrollRegions = 1;
            this.m_TableMasses.DisplayLayout.MaxRowScrollRegions = 1;
            this.m_TableMasses.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.m_TableMasses.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.m_TableMasses.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.m_TableMasses.Location = new System.Drawing.Point(6, 109);
            this.m_TableMasses.Name = "m_TableMasses";
            this.m_TableMasses.Size = new System.Drawing.Size(453, 252);
            this.m_TableMasses.TabIndex = 9;
            this.m_TableMasses.Text = "ultraGrid1";
            ultraGridColumn1.Header.Caption = "";
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            ultraGridColumn1.Width = 45;
            ultraGridColumn2.Header.Caption = "Measured Mass";
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            ultraGridColumn2.Width = 129;
            ultraGridColumn3.Header.Caption = "Known Mass";
            ultraGridColumn3.Header.VisiblePosition = 2;
            ultraGridColumn3.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            ultraGridColumn3.Width = 129;
            ultraGridColumn4.Header.Caption = "Difference (ppm)";
            ultraGridColumn4.Header.VisiblePosition = 3;
            ultraGridColumn4.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Disabled;
            ultraGridColumn4.Width = 129;
            // 
            // m_DataSource
            // 
            ultraDataColumn1.DataType = typeof(bool);
            ultraDataColumn2.AllowDBNull = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn2.DataType = typeof(double);
            ultraDataColumn3.AllowDBNull = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn3.DataType = typeof(double);
            ultraDataColumn4.AllowDBNull = Infragistics.Win.DefaultableBoolean.True;
            ultraDataColumn4.DataType = typeof(double);
            ultraDataColumn4.ReadOnly = Infragistics.Win.DefaultableBoolean.True;
            this.m_DataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4});
            // 
            // m_LabelStdDeviation
            // 
            this.m_LabelStdDeviation.AutoEllipsis = true;
            this.m_LabelStdDeviation.Location = new System.Drawing.Point(373, 392);
            this.m_LabelStdDeviation.Name = "m_LabelStdDeviation";
            this.m_LabelStdDeviation.Size = new System.Drawing.Size(86, 18);
            this.m_LabelStdDeviation.TabIndex = 8;
            this.m_LabelStdDeviation.Text = "STD";
            this.m_LabelStdDeviation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // m_LabelMean
            // 
            this.m_LabelMean.AutoEllipsis = true;
            this.m_LabelMean.Location = new System.Drawing.Point(373, 366);
            this.m_LabelMean.Name = "m_LabelMean";
            this.m_LabelMean.Size = new System.Drawing.Size(86, 18);
            this.m_LabelMean.TabIndex = 7;
            this.m_LabelMean.Text = "Mean";
            this.m_LabelMean.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(232, 392);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(133, 17);
            this.label8.TabIndex = 6;
            this.label8.Text = "Standard deviation:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(318, 366);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 17);
            this.label7.TabIndex = 5;
            this.label7.Text = "Mean:";
            // 
            // m_TextTolerance
            // 
            this.m_TextTolerance.Location = new System.Drawing.Point(155, 76);
            this.m_TextTolerance.Name = "m_TextTolerance";
            this.m_TextTolerance.Size = new System.Drawing.Size(68, 22);
            this.m_TextTolerance.TabIndex = 3;
            // 
            // m_LabelTolerance
            // 
            this.m_LabelTolerance.AutoSize = true;
            this.m_LabelTolerance.Location = new System.Drawing.Point(3, 79);
            this.m_LabelTolerance.Name = "m_LabelTolerance";
            this.m_LabelTolerance.Size = new System.Drawing.Size(117, 17);
            this.m_LabelTolerance.TabIndex = 2;
            this.m_LabelTolerance.Text = "Tolerance (ppm):";
            // 
            // m_ComboMassList
            // 
            this.m_ComboMassList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboMassList.FormattingEnabled = true;
            this.m_ComboMassList.Location = new System.Drawing.Point(146, 47);
            this.m_ComboMassList.Name = "m_ComboMassList";
            this.m_ComboMassList.Size = new System.Drawing.Size(233, 24);
            this.m_ComboMassList.TabIndex = 1;
            // 
            // m_LabelMassList
            // 
            this.m_LabelMassList.AutoSize = true;
            this.m_LabelMassList.Location = new System.Drawing.Point(3, 50);
            this.m_LabelMassList.Name = "m_LabelMassList";
            this.m_LabelMassList.Size = new System.Drawing.Size(136, 17);
            this.m_LabelMassList.TabIndex = 0;
            this.m_LabelMassList.Text = "Reference mass list:";
            // 
            // m_TabCoeffPage
            // 
            this.m_TabCoeffPage.AutoScroll = true;
            this.m_TabCoeffPage.Controls.Add(this.m_GroupBoxT0);
            this.m_TabCoeffPage.Controls.Add(this.m_GroupBoxA);
            this.m_TabCoeffPage.Location = new System.Drawing.Point(4, 25);
            this.m_TabCoeffPage.Name = "m_TabCoeffPage";
            this.m_TabCoeffPage.Padding = new System.Windows.Forms.Padding(3);
            this.m_TabCoeffPage.Size = new System.Drawing.Size(465, 416);
            this.m_TabCoeffPage.TabIndex = 1;
            this.m_TabCoeffPage.Text = "Coefficients";
            // 
            // m_GroupBoxT0
            // 
            this.m_GroupBoxT0.Controls.Add(this.m_TextCurrentT0);
            this.m_GroupBoxT0.Controls.Add(this.label6);
            this.m_GroupBoxT0.Controls.Add(this.m_LabelCurrentT0);
            this.m_GroupBoxT0.Controls.Add(this.label5);
            this.m_GroupBoxT0.Location = new System.Drawing.Point(6, 119);
            this.m_GroupBoxT0.Name = "m_GroupBoxT0";
            this.m_GroupBoxT0.Size = new System.Drawing.Size(350, 120);
            this.m_GroupBoxT0.TabIndex = 11;
            this.m_GroupBoxT0.TabStop = false;
            this.m_GroupBoxT0.Text = "T0";
            // 
            // m_TextCurrentT0
            // 
            this.m_TextCurrentT0.Location = new System.Drawing.Point(93, 74);
            this.m_TextCurrentT0.Name = "m_TextCurrentT0";
            this.m_TextCurrentT0.Size = new System.Drawing.Size(200, 22);
            this.m_TextCurrentT0.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 77);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 17);
            this.label6.TabIndex = 12;
            this.label6.Text = "New";
            // 
            // m_LabelCurrentT0
            // 
            this.m_LabelCurrentT0.AutoEllipsis = true;
            this.m_LabelCurrentT0.Location = new System.Drawing.Point(91, 36);
            this.m_LabelCurrentT0.Name = "m_LabelCurrentT0";
            this.m_LabelCurrentT0.Size = new System.Drawing.Size(133, 23);
            this.m_LabelCurrentT0.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 36);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 17);
            this.label5.TabIndex = 10;
            this.label5.Text = "Current";
            // 
            // m_GroupBoxA
            // 
            this.m_GroupBoxA.Controls.Add(this.m_TextCurrentA);
            this.m_GroupBoxA.Controls.Add(this.label3);
            this.m_GroupBoxA.Controls.Add(this.m_LabelCurrentA);
            this.m_GroupBoxA.Controls.Add(this.label2);
            this.m_GroupBoxA.Location = new System.Drawing.Point(6, 6);
            this.m_GroupBoxA.Name = "m_GroupBoxA";
            this.m_GroupBoxA.Size = new System.Drawing.Size(350, 107);
            this.m_GroupBoxA.TabIndex = 10;
            this.m_GroupBoxA.TabStop = false;
            this.m_GroupBoxA.Text = "A";
            // 
            // m_TextCurrentA
            // 
            this.m_TextCurrentA.Location = new System.Drawing.Point(93, 62);
            this.m_TextCurrentA.Name = "m_TextCurrentA";
            this.m_TextCurrentA.Size = new System.Drawing.Size(200, 22);
            this.m_TextCurrentA.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "New";
            // 
            // m_LabelCurrentA
            // 
            this.m_LabelCurrentA.AutoEllipsis = true;
            this.m_LabelCurrentA.Location = new System.Drawing.Point(91, 25);
            this.m_LabelCurrentA.Name = "m_LabelCurrentA";
            this.m_LabelCurrentA.Size = new System.Drawing.Size(133, 21);
            this.m_LabelCurrentA.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 17);
            this.label2.TabIndex = 5;
            this.label2.Text = "Current";
            // 
            // RecalibrationUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_TabControl);
            this.Name = "RecalibrationUI";
            this.Size = new System.Drawing.Size(473, 445);
            this.m_TabControl.ResumeLayout(false);
            this.m_TabMassPage.ResumeLayout(false);
            this.m_TabMassPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TableMasses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_DataSource)).EndInit();
            this.m_TabCoeffPage.ResumeLayout(false);
            this.m_GroupBoxT0.ResumeLayout(false);
            this.m_GroupBoxT0.PerformLayout();
            this.m_GroupBoxA.ResumeLayout(false);
            this.m_GroupBoxA.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

    }
}
