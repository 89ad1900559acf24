/*
 * A dialog edits the integration settings of one target compound in the method data set and writes
 * them back through commands. The constructor keeps the presentation state and only the compound
 * ID, then Initialize loads the peak filter and RTE integrator parameters from the compound row
 * into original and editable copies. Apply looks the row up again, keeps only the attributes that
 * pass its change test, and if any remain it sets them and then re-integrates that one compound.
 * ApplyToAll sends every applied attribute to each compound whose FQUsedFlag is true and then
 * integrates them all. Both paths do nothing unless the state is set and a method is being edited.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IntegDialog;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class MethodDataIntegrationDialog : IntegrationSetupDialog
    {
        #region Constructor / destructor

        public MethodDataIntegrationDialog(PresentationState state, QuantitationDataSet.TargetCompoundRow row, AnalyteListTableGridControl grid)
        {
            InitializeComponent();

            m_state = state;
            // Only the ID is kept. Apply fetches the row again by this ID, so it compares against
            // the row's values at the time of applying.
            m_compoundId = row.CompoundID;

            Initialize(row);

            m_grid = grid;
        }
                     
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodDataIntegrationDialog));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Name = CatBase;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;

        #region Methods

        public void Initialize(QuantitationDataSet.TargetCompoundRow row)
        {
            IIntegrator integrator = IntegratorFactory.GetIntegrator(IntegratorType.MethodFast);
            OriginalPeakFilter = integrator.PeakFilters.Clone();
            // PeakFilter starts as a clone of the MethodFast defaults and is replaced just below
            // by the compound's own parameters. OriginalPeakFilter keeps the defaults.
            PeakFilter = integrator.PeakFilters.Clone();

            // Apply the compounds peak filter parameters
            PeakFilter = (IPSetPeakFilter)(Integrator.GetPeakFilterParameters(row));

            GeneralIntegrator integrationSetup = new GeneralIntegrator();
            // attempt to load the new XML style integration parameters.
            IPSetRTEIntegrator integParams = null;
            // A row with stored IntegrationParameters has them parsed. If the column is null, the
            // defaults of a new GeneralIntegrator are used instead.
            if (!row.IsIntegrationParametersNull())
                integParams = integrationSetup.ParseIntegratorParameters(row.IntegrationParameters);
            else
                integParams = integrationSetup.Parameters as IPSetRTEIntegrator;

            OriginalRTEIntegrator = (IPSetRTEIntegrator)(integParams.Clone());
            RTEIntegrator = (IPSetRTEIntegrator)(integParams.Clone());               


        }

        /// <summary>
        /// Returns false when the state is missing, no method is being edited, the compound row is
        /// gone, or a command reports failure. Otherwise it returns true, including when there is
        /// nothing to change.
        /// </summary>
        protected override bool Apply()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - Apply", CatEnter);
            try
            {
                #region Parameter validation

                if (null == m_state)
                {
                    Trace.WriteLineIf(ts.TraceError, "PresentationState field is not initialized.", CatError);
                    return false;
                }
                // Check for editing method state
                if (!m_state.EditingMethod)
                {
                    Trace.WriteLineIf(ts.TraceError, "Not in editing method state", CatError);
                    return false;
                }

                #endregion

                // Get the TargetCompoundRow for the compound
                QuantitationDataSet qds = m_state.Context.MethodDataSet;
                // The compound is found by its stored ID with -1 as both the batch and sample
                // keys. If no row matches, Apply stops before any command runs.
                QuantitationDataSet.TargetCompoundRow row = qds.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, m_compoundId);
                if (null == row)
                {
                    Trace.WriteLineIf(ts.TraceError, "Compound row not found.", CatError);
                    return false;
                }
                
                // Determine which attributes have changed
                System.Collections.Generic.List<NameValue> attributes = new System.Collections.Generic.List<NameValue>();
                // Only attributes that pass this test are sent. If none pass, no command runs and
                // Apply still returns true.
                foreach (NameValue nv in GetAppliedAttributes())
                {
                    // if changed or newly applied..
                    if (((nv.Value != null) && row.IsNull(nv.Name)) || (nv.Value != row[nv.Name]))
                        attributes.Add(nv);
                }
                
                // if we have any values to set
                if (0 < attributes.Count)
                {
                    Trace.WriteLineIf(ts.TraceVerbose, string.Format("Applying {0} attributes", attributes.Count), CatVerbose);
                    // Set the attributes by executing the command
                    CmdSetMethodTargetCompoundAttributes setitgcmd = new CmdSetMethodTargetCompoundAttributes(m_state.Context, new short[] { m_compoundId }, attributes.ToArray());
                    // The attributes must be set before integration. If setting them fails,
                    // integration is skipped.
                    if (!ExecuteCommand(setitgcmd))
                        return false;

                    // integrate the values
                    CmdIntegrateIntegStandardDataForMethodDataSet cmd = new CmdIntegrateIntegStandardDataForMethodDataSet(m_state.Context, m_compoundId);
                    // Integration covers only this compound. If it fails, Apply returns false, but
                    // the attributes already set by the previous command stay set.
                    if (!ExecuteCommand(cmd))
                        return false;
                }
                else
                {
                    if (ts.TraceVerbose) Trace.WriteLine("No change to dataset...", CatVerbose);
                }
                return true;
            } 
            catch (Exception ex)
            {
                // The exception is logged and then rethrown, so the caller still sees it. The
                // finally block logs the finish on every path, early returns included.
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - Apply", CatFinish);
            }
        }
        
        /// <summary>
        /// Unlike Apply, this sends every applied attribute without a change test and ignores both
        /// command results.
        /// </summary>
        protected override void ApplyToAll()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - ApplyToAll", CatEnter);
            try
            {
                #region Parameter validation

                if (null == m_state)
                {
                    Trace.WriteLineIf(ts.TraceError, "PresentationState field is not initialized.", CatError);
                    return ;
                }
                // Check for editing method state
                if (!m_state.EditingMethod)
                {
                    Trace.WriteLineIf(ts.TraceError, "Not in editing method state", CatError);
                    return ;
                }

                #endregion

                // Create the compound id list
                System.Collections.Generic.List<short> compoundIdList = new System.Collections.Generic.List<short>();
                foreach (QuantitationDataSet.TargetCompoundRow row in m_state.Context.MethodDataSet.TargetCompound.Rows)
                {
                    // Rows whose FQUsedFlag is null or false are skipped. If none qualify, both
                    // commands receive an empty ID array.
                    if (!row.IsFQUsedFlagNull() && row.FQUsedFlag)
                        compoundIdList.Add(row.CompoundID);
                }

                // Set the attributes by executing the command
                CmdSetMethodTargetCompoundAttributes setitgcmd = new CmdSetMethodTargetCompoundAttributes(m_state.Context, compoundIdList.ToArray(), GetAppliedAttributes());
                ExecuteCommand(setitgcmd);

                // integrate the values
                CmdIntegrateIntegStandardDataForMethodDataSet cmd = new CmdIntegrateIntegStandardDataForMethodDataSet(m_state.Context, compoundIdList.ToArray());
                // This runs even when the attribute command above returned false, because its
                // result is not checked.
                ExecuteCommand(cmd);
            }

            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - ApplyToAll", CatFinish);
            }
        }

        /// <summary>
        /// The using block removes the wait cursor whether the command returns or throws. The out
        /// result is discarded, and only the success flag is returned.
        /// </summary>
        private bool ExecuteCommand(AppCommandBase cmd) /* throw DataException */
        {
            using (new ShowWaitCursor(this))
            {
                object result;
                return m_state.ExecuteCommand(this, cmd, out result);
            }
        }
        #endregion

        #region Fields
        
        const string CatBase = "MethodDataIntegrationDialog";
        /// <summary>
        /// Each prefix tags the trace category. For example, CatError becomes "[ERROR]
        /// MethodDataIntegrationDialog".
        /// </summary>
        const string CatError = "[ERROR] " + CatBase;
        const string CatEnter = "[ENTER] " + CatBase;
        const string CatFinish = "[FINISH] " + CatBase;
        const string CatVerbose = "[VERBOSE] " + CatBase;
        
        private PresentationState m_state;
        /// <summary>
        /// A short, so it can go straight into the short[] ID arrays that the commands take.
        /// </summary>
        private short m_compoundId;
        private AnalyteListTableGridControl m_grid;
        #endregion
    }
}
