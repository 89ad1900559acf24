/*
 * Shows a selectable list of the current sample's target compounds that still have enabled
 * calibration levels, and disables every enabled level of the chosen compounds. The constructor
 * builds a DataView filter from the batch data set. OnLoad preselects the navigator's current
 * compound. OnOk turns the selection into a queue of calibration level keys and starts the first
 * command. AsyncCallback then ends each command and starts the next one, so the levels are
 * disabled strictly one after another. The dialog gets an OK result only after the queue is empty,
 * and any failure stops the chain.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    internal class DisableCalibrationPointsDialog : SelectDataRowsDialog
    {
        private const string CatBase = "DisableCalibrationPointsDialog";
        private const string CatEnter = "[ENTER] DisableCalibrationPointsDialog";
        private const string CatFinish = "[FINISH] DisableCalibrationPointsDialog";

        private DataNavigator m_navigator;
        private short m_sampleId;
        /// <summary>
        /// Data file name of this sample, taken in InitializeTable and reused by OnOk so both
        /// filters match the same standard path; it stays null if the batch row or its file name is
        /// missing.
        /// </summary>
        private string m_dataFile;
        private ControlHelpMap m_help;
        /// <summary>
        /// Queue of calibration levels still to disable, filled by OnOk and consumed front first by
        /// AsyncCallback, one command at a time.
        /// </summary>
        private List<CalibrationRowId> m_calibrationRowIds;

        internal DisableCalibrationPointsDialog(DataNavigator navigator, short sampleId)
        {
            InitializeComponent();
            m_navigator = navigator;
            m_sampleId = sampleId;
            // Runs after the fields are assigned because it reads m_navigator and m_sampleId.
            InitializeTable();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (m_help != null))
            {
                m_help.Dispose();
                m_help = null;
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisableCalibrationPointsDialog));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            // 
            // m_labelPrompt
            // 
            this.LabelText = "Select Compound(s):";

            // 
            // DisableCalibrationPointsDialog
            // 
            this.Name = CatBase;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted DataTable filter literal,
        /// e.g. Std'1 becomes Std''1 and is written as 'Std''1'.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }

        private void InitializeTable()
        {
            QuantitationDataSet dataSet = m_navigator.PresentationState.Context.BatchDataSet;

            QuantitationDataSet.BatchRow batch = dataSet.Batch.FindByBatchIDSampleID(m_navigator.BatchId, m_sampleId);
            // Leaving here leaves DataView unassigned and m_dataFile null.
            if (batch == null)
            {
                return;
            }

            if (batch.IsDataFileNameNull())
            {
                return;
            }
            m_dataFile = batch.DataFileName;

            // Selects calibration levels of this batch and sample that are of Substance type, take
            // their standard from this sample's data file, and are still enabled.
            StringBuilder editor = new StringBuilder();
            editor.AppendFormat("{0}={1}", SchemaConsts.CalibrationBatchID, m_navigator.BatchId);
            editor.AppendFormat(" AND {0}={1}", SchemaConsts.CalibrationSampleID, m_sampleId);
            editor.AppendFormat(" AND {0}='{1}'", Calibration.CalibrationType, CalibrationType.Substance.ToString());

            editor.AppendFormat(" AND {0}='{1}'", Calibration.CalibrationSTDPathName, EscapeFilterValue(batch.DataFileName));
            editor.AppendFormat(" AND {0}=true", Calibration.LevelEnable);

            QuantitationDataSet.CalibrationRow[] allCalibPt = (QuantitationDataSet.CalibrationRow[])dataSet.Calibration.Select(editor.ToString());

            // Used only as a set, so each compound ID goes into the OR list once.
            System.Collections.Generic.Dictionary<short, short> usedIds = new Dictionary<short, short>();
            foreach (QuantitationDataSet.CalibrationRow allCalibRow in allCalibPt)
            {
                usedIds[allCalibRow.CompoundID] = allCalibRow.CompoundID;
            }

            DataView view = new DataView(dataSet.TargetCompound);

            editor = new StringBuilder();
            editor.AppendFormat("{0}={1}", SchemaConsts.TargetCompoundBatchID, m_navigator.BatchId);
            editor.AppendFormat(" AND {0}={1}", SchemaConsts.TargetCompoundSampleID, m_sampleId);

            // Internal standard compounds are never offered.
            editor.AppendFormat(" AND {0}<>true", TargetCompound.ISTDFlag);

            // For enabled levels of compounds 3, 3 and 5 this builds "ID=3 OR ID=5", using the
            // compound ID column name. The parentheses keep the OR from binding across the earlier
            // AND terms.
            StringBuilder useEditor = new StringBuilder();
            foreach (short id in usedIds.Keys)
            {
                if (0 < useEditor.Length)
                {
                    useEditor.Append(" OR ");
                }

                useEditor.AppendFormat("{0}={1}", SchemaConsts.TargetCompoundCompoundID, id);
            }

            if (0 < useEditor.Length)
            {
                editor.AppendFormat(" AND ({0})", useEditor.ToString());
            }
            else
            {
                // With no enabled level, "AND ()" would be invalid filter syntax, so the filter
                // matches on ID -1 instead.
                editor.AppendFormat(" AND {0}=-1", SchemaConsts.TargetCompoundCompoundID);
            }

            view.RowFilter = editor.ToString();
            this.DataView = view;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Preselects the row of the compound the navigator currently shows.
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}={1}", SchemaConsts.TargetCompoundCompoundID, m_navigator.CompoundId);
            SelectRows(sb.ToString(), true);
        }

        protected override void InitColumns()
        {
            // Captions come from the worktable configuration of the target compound table.
            ClearColumns();
            
            AddColumn(SchemaConsts.TargetCompoundCompoundName);
            AddColumn(TargetCompound.TimeSegment);
            AddColumn(TargetCompound.RetentionTime);
            AddColumn(SchemaConsts.TargetCompoundTransition);
        }

        private void AddColumn(string property)
        {
            base.AddColumn(property, WorktableConfiguration.GetColumnCaption(SchemaConsts.TargetCompoundTableName, property));
        }

        private void AddNumberColumn(string property)
        {
            base.AddColumn(property, WorktableConfiguration.GetColumnCaption(SchemaConsts.TargetCompoundTableName, property),
                NumberFormats.GetColumnNumberFormat(property));
        }


        protected override bool OnOk()
        {
            short batchId = m_navigator.BatchId;
            QuantitationDataSet dataSet = m_navigator.PresentationState.Context.BatchDataSet;

            // Rebuilt on every OK, so a retry after a failure starts again from the current
            // selection.
            m_calibrationRowIds = new List<CalibrationRowId>();
            DataRow[] rows = SelectedRows;
            if (rows != null)
            {
                foreach (DataRow row in rows)
                {
                    QuantitationDataSet.TargetCompoundRow t = (QuantitationDataSet.TargetCompoundRow)row;
                    short compoundId = t.CompoundID;

                    // Same filter as in InitializeTable, narrowed to one compound and using the
                    // stored m_dataFile. Each enabled level becomes one CalibrationRowId.
                    StringBuilder editor = new StringBuilder();
                    editor.AppendFormat("{0}={1}", SchemaConsts.CalibrationBatchID, batchId);
                    editor.AppendFormat(" AND {0}={1}", SchemaConsts.CalibrationSampleID, m_sampleId);
                    editor.AppendFormat(" AND {0}={1}", SchemaConsts.CalibrationCompoundID, compoundId);
                    editor.AppendFormat(" AND {0}='{1}'", Calibration.CalibrationType, CalibrationType.Substance.ToString());
                    editor.AppendFormat(" AND {0}='{1}'", Calibration.CalibrationSTDPathName, EscapeFilterValue(m_dataFile));
                    editor.AppendFormat(" AND {0}=true", Calibration.LevelEnable);

                    QuantitationDataSet.CalibrationRow[] allCalibPt = (QuantitationDataSet.CalibrationRow[])dataSet.Calibration.Select(editor.ToString());
                    foreach (QuantitationDataSet.CalibrationRow c in allCalibPt)
                    {
                        m_calibrationRowIds.Add(new CalibrationRowId(c.BatchID, c.SampleID, c.CompoundID, c.LevelID));
                    }
                }
            }

            // Only the first command starts here, and AsyncCallback starts each later one after
            // the previous ends. The wait cursor and disabled OK button block a second press
            // meanwhile. The method returns false once a command is running, and true when no
            // selected compound had an enabled level.
            if (0 < m_calibrationRowIds.Count)
            {
                this.UseWaitCursor = true;
                m_buttonOk.Enabled = false;

                CalibrationRowId crId = m_calibrationRowIds[0];
                m_calibrationRowIds.RemoveAt(0);

                m_navigator.PresentationState.BeginExecuteCommand(new CmdSetCalibrationAttribute(m_navigator.PresentationState.Context, 
                    crId.BatchId, crId.SampleId, crId.CompoundId, crId.LevelId, Calibration.LevelEnable, false, true), AsyncCallback, null);

                return false;
            }
            else
            {
                return true;
            }
        }

        
        /// <summary>
        /// Ends the command just run, then either starts the next queued level or, once the queue
        /// is empty, sets DialogResult to OK.
        /// </summary>
        private void AsyncCallback(IAsyncResult result)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - AsyncCallback", CatEnter);
            try
            {
                // Any failure, including from EndExecuteCommand, stops the chain; the error is shown
                // and the dialog stays open with OK enabled again so the selection can be retried.
                try
                {
                    m_navigator.PresentationState.EndExecuteCommand(result);

                    if (0 < m_calibrationRowIds.Count)
                    {
                        CalibrationRowId crId = m_calibrationRowIds[0];
                        m_calibrationRowIds.RemoveAt(0);
                        m_navigator.PresentationState.BeginExecuteCommand(new CmdSetCalibrationAttribute(m_navigator.PresentationState.Context,
                            crId.BatchId, crId.SampleId, crId.CompoundId, crId.LevelId, Calibration.LevelEnable, false, true), AsyncCallback, null);
                    }
                    else
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
                catch (Exception ex)
                {
                    // Emptying the queue ensures no further command is started.
                    m_calibrationRowIds.Clear();
                    // The callback runs on a worker thread; the dialog is changed on its own.
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        this.UseWaitCursor = false;
                        m_buttonOk.Enabled = true;
                        MessageBox.Show(this, ex.Message, this.Text);
                    });
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - AsyncCallback", CatFinish);
            }
        }

    }
}
