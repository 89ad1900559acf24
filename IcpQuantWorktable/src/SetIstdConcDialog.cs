/*
 * Lets the user choose where the batch's ISTD concentrations come from: one calibration level
 * picked in a combo box, or specific values typed into an editable grid. The constructor gathers
 * the ISTD compounds and their calibration level count, builds the controls, then seeds the radio
 * buttons and combo box from the batch's stored ISTD level. A null or positive level means a
 * calibration level; zero or below means specific. Radio and combo events route through
 * SetControls, which keeps combo enablement, grid editability and the grid's level in step.
 * Callers read the outcome through GetISTDConc and GetISTDConcLevel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public partial class SetIstdConcDialog : Form
    {
        private const string CatBase = @"SetIstdConcDialog";
        private const string CatError = @"[Error]SetIstdConcDialog";

        private QuantitationDataSet.BatchRow m_batchRow;
        private PresentationState m_state;
        private List<QuantitationDataSet.TargetCompoundRow> m_istdRows;
        /// <summary>
        /// Keyed by CompoundID; Add throws if two ISTD rows share an ID.
        /// </summary>
        private Dictionary<Int16, QuantitationDataSet.CalibrationRow[]> m_compoundIdCalRowsDictionary;

        /// <summary>
        /// Number of calibration levels, taken from whichever ISTD compound SetDefault visits last;
        /// it bounds the combo box entries.
        /// </summary>
        private int m_levelCount;

        //indicate whether the dialog has been opened.
        private bool m_isOpenOnce;

        //open control count, if openInfoCount % 2 == 0, the selected controls has been changed.
        private int openInfoCount;

        /// <summary>
        /// SetDefault only reads the batch, so it can run before InitializeComponent, but the
        /// control setup after it needs the controls to exist.
        /// </summary>
        public SetIstdConcDialog(PresentationState state, QuantitationDataSet.BatchRow row)
        {
            m_batchRow = row;
            m_state = state;
            SetDefault(row);

            InitializeComponent();
            SetGridState();

            // m_isOpenOnce stays false while SetControls(true) checks a radio button, so the
            // CheckedChanged events that raises skip the reset prompt.
            openInfoCount = 0;
            m_isOpenOnce = false;

            SetControls(true);
            SetSelectLevelControlState();

            m_isOpenOnce = true;
        }

        /// <summary>
        /// Get the current ISTD concentrations.
        /// </summary>
        /// <returns>current ISTD concentrations</returns>
        public Dictionary<Int16, Object> GetISTDConc()
        {
            // The result lives in the ISTD concentration column's property descriptor, not in the
            // batch row.
            UltraGridBand band = m_grid.DisplayLayout.Bands[SchemaConsts.TargetCompoundTableName];
            UltraGridColumn column = band.Columns[TargetCompound.ISTDConcentration];
            CurrentISTDConcPropertyDescriptor descriptor = column.PropertyDescriptor as CurrentISTDConcPropertyDescriptor;
            return descriptor.GetVirtualConcData();
        }


        /// <summary>
        /// Return the ISTD Concentration level.
        /// </summary>
        /// <returns>if user select Specific, retrun -1; else return m_grid's </returns>
        public int GetISTDConcLevel()
        {
            // -1 marks specific concentrations; otherwise the grid's current level is returned.
            if (m_radioSpecific.Checked)
            {
                return -1;
            }
            else
            {
                return m_grid.CurrentISTDConcLevel;
            }
        }

        #region Set Controls's value

        private void SetGridState()
        {
            m_grid.SetPresentationState(m_state);
            m_grid.SetBatchRow(m_batchRow);
        }

        /// <summary>
        /// Initial Controls.
        /// </summary>
        private void SetControls(bool init)
        {
            if (init)
            {
                // Null counts as calibration-level mode, so a batch with no stored level opens on
                // level 1 via SetLevelComboBox.
                if (m_batchRow.IsISTDConcLevelNull() || m_batchRow.ISTDConcLevel > 0)
                {
                    m_radioCalLevel.Checked = true;
                }
                else
                {
                    m_radioSpecific.Checked = true;
                }

                if (m_batchRow.IsISTDConcLevelNull() || m_batchRow.ISTDConcLevel > 0)
                {
                    SetLevelComboBox();
                }
                else
                {
                    // In specific mode the combo holds one item for the stored level, which shows
                    // the specific caption because its level is not positive.
                    m_comboBoxLevel.Items.Clear();
                    m_comboBoxLevel.Items.Add(new IstdConcComboItem(m_batchRow.ISTDConcLevel));
                    m_comboBoxLevel.SelectedItem = GetCurrentISTDConcLevelComboItem(m_batchRow.ISTDConcLevel);
                }
            }
            else
            { 
                //IsOpenOnce means if the dialog hasn't opened, the following codes won't run.
                //openInfoCount % 2 !=0 means user haven't selected different options.
                if (m_isOpenOnce && m_radioCalLevel.Checked)
                {
                    // Passes through this branch alternate: odd counts show the prompt, and even
                    // counts reset the counter to zero and return without prompting.
                    openInfoCount++;
                    if (openInfoCount % 2 == 0)
                    {
                        openInfoCount = 0;
                        return;
                    }

                    // Declining the prompt puts the selection back on Specific, which re-enters
                    // SetControls through that radio's CheckedChanged event.
                    if (DialogResult.OK != UiUtilities.ShowMessage(this, Resources.Msg_ResetSpecificConc, null, 
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                    {
                        m_radioSpecific.Checked = true;
                        return;
                    }
                }
            }

            // Returns early in specific mode while the counter is odd, leaving the combo
            // enablement to SetSelectLevelControlState in the Specific handler.
            if (m_radioSpecific.Checked && openInfoCount%2!=0)
            {
                return;
            }

            //default level
            m_labelComboBoxLevel.Enabled = m_radioCalLevel.Checked;
            m_comboBoxLevel.Enabled = m_radioCalLevel.Checked;
            // A negative-level item left over from specific mode is replaced by the real level
            // list, whose new selection reaches the grid through SelectedIndexChanged.
            if(m_radioCalLevel.Checked)
            {
                IstdConcComboItem comboItem = m_comboBoxLevel.SelectedItem as IstdConcComboItem;
                if (comboItem!=null && comboItem.Level<0)
                {
                    SetLevelComboBox();
                    return;
                }
            }
            
            // During initialization the grid gets its level from the combo's SelectedIndexChanged
            // event instead.
            if(!init)
            {
                IstdConcComboItem item = m_comboBoxLevel.SelectedItem as IstdConcComboItem;
                if (item != null)
                {
                    m_grid.SetIstdConc(item.Level);
                }
            }
        }

        /// <summary>
        /// Collects the compounds flagged both as used and as ISTD, with their ISTD calibration
        /// rows.
        /// </summary>
        private void SetDefault(QuantitationDataSet.BatchRow row)
        {
            m_istdRows=new List<QuantitationDataSet.TargetCompoundRow>();
            m_compoundIdCalRowsDictionary=new Dictionary<Int16, QuantitationDataSet.CalibrationRow[]>();
            QuantitationDataSet.TargetCompoundRow[] rows = row.GetTargetCompoundRows();
            foreach (QuantitationDataSet.TargetCompoundRow tarRow in rows)
            {
                // A null flag counts as not set.
                if (!tarRow.IsFQUsedFlagNull() && tarRow.FQUsedFlag && !tarRow.IsISTDFlagNull() && tarRow.ISTDFlag)
                {
                    if(!m_istdRows.Contains(tarRow))
                    {
                        m_istdRows.Add(tarRow);
                    }

                    QuantitationDataSet.CalibrationRow[] calRows = IstdConcGridControl.GetISTDCalibrationRows(m_state,tarRow);
                    m_compoundIdCalRowsDictionary.Add(tarRow.CompoundID,calRows);
                    // Each matching compound overwrites this, so the count comes from the last
                    // one.
                    m_levelCount = calRows.Length;
                }
            }
        }

        /// <summary>
        /// Fills levels 1 to m_levelCount; with 3 levels the items are 1, 2 and 3.
        /// </summary>
        private void SetLevelComboBox()
        {
            m_comboBoxLevel.Items.Clear();
            for (int level=1;level<m_levelCount+1;level++)
            {
                m_comboBoxLevel.Items.Add(new IstdConcComboItem(level));
            }

            // A stored level that is absent from the list, for example 5 with 3 levels, falls back
            // to level 1 in GetCurrentISTDConcLevelComboItem.
            if (m_batchRow.IsISTDConcLevelNull() || m_batchRow.ISTDConcLevel < 0)
            {
                m_comboBoxLevel.SelectedItem = GetCurrentISTDConcLevelComboItem(1);
            }
            else
            {
                m_comboBoxLevel.SelectedItem = GetCurrentISTDConcLevelComboItem(m_batchRow.ISTDConcLevel);
            }
        }

        /// <summary>
        /// Because IstdConcComboItem equality compares only Level, a new instance still selects the
        /// equal item in the list.
        /// </summary>
        private IstdConcComboItem GetCurrentISTDConcLevelComboItem(int level)
        {
            if (level < 0)
            {
                return new IstdConcComboItem(level);
            }
            else
            {
                foreach(Object obj in m_comboBoxLevel.Items)
                {
                    IstdConcComboItem comboItem=obj as IstdConcComboItem;
                    if(comboItem!=null)
                    {
                        if(comboItem.Level==level)
                        {
                            return comboItem;
                        }
                    }
                }

                // No matching item, so level 1 is used as the fallback.
                return new IstdConcComboItem(1);
            }
        }

        #endregion

        #region EventHandlers

        private void OnButtonOkClick(object sender, EventArgs e)
        {
            // Cancel needs no result here because the designer gives that button
            // DialogResult.Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        private void OnCalLevelRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            SetControls(false);
            // The grid accepts edits only in specific mode.
            m_grid.SetEditable(m_radioSpecific.Checked);
        }

        private void OnSpecificRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            SetControls(false);
            m_grid.SetEditable(m_radioSpecific.Checked);
            // Needed because SetControls can return before updating the combo and label
            // enablement.
            SetSelectLevelControlState();
        }

        /// <summary>
        /// A null selection, such as while the item list is being cleared, is ignored.
        /// </summary>
        private void OnComboBoxLevelSelectedIndexChanged(object sender, EventArgs e)
        {
            IstdConcComboItem item = m_comboBoxLevel.SelectedItem as IstdConcComboItem;
            if (item == null)
            {
                return;
            }

            m_grid.SetIstdConc(item.Level);
        }

        #endregion

        #region Helper methods

        private void SetSelectLevelControlState()
        {
            m_labelComboBoxLevel.Enabled = !m_radioSpecific.Checked;
            m_comboBoxLevel.Enabled = !m_radioSpecific.Checked;
        }

        #endregion

        #region IstdConcComboItem class

        /// <summary>
        /// A combo box entry wrapping one ISTD level; positive levels show the level caption and
        /// number, other levels show the specific caption.
        /// </summary>
        internal class IstdConcComboItem
        {
            #region Variables

            /// <summary>
            /// Captions are read from resources once, when the type is first used.
            /// </summary>
            private static string LevelCaption = Resources.IstdConcLevelCaption;
            private static string SpecificCaption = Resources.IstdConcSpecificCaption;

            private int m_level;

            #endregion

            #region Construction

            internal IstdConcComboItem(int level)
            {
                m_level = level;
            }

            #endregion

            #region Properties

            public int Level
            {
                get
                {
                    return m_level;
                }
            }

            #endregion

            #region Override methods

            public override string ToString()
            {
                if (m_level > 0)
                {
                    StringBuilder builder = new StringBuilder(LevelCaption);
                    // Level 2 gives the level caption followed by " 2".
                    builder.AppendFormat(" " + m_level);
                    return builder.ToString();
                }
                else
                {
                    return SpecificCaption;
                }
            }

            /// <summary>
            /// Equality and hash code both depend only on Level, so separately created items for
            /// the same level match in the combo box.
            /// </summary>
            public override bool Equals(object obj)
            {
                return (obj is IstdConcComboItem) && ((IstdConcComboItem)obj).Level == m_level;
            }

            public override int GetHashCode()
            {
                return m_level.GetHashCode();
            }

            #endregion
        }

        #endregion
    }
}
