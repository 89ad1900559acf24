/*
 * A Windows Forms control that pairs parameter-entry controls with a results table for a
 * calculator tool. It keeps two parallel stacks of parameter sets. The current stack holds the
 * working entries, and its last index is the top, the entry last calculated or selected. The
 * cloned stack holds each entry's original values at the same index, so every add or move is
 * applied to both stacks. ParameterSets must supply the stacks before Calculate, Refresh, Count or
 * GetPsetFromStack are used. Derived classes fill m_CalcParamControl and override Calculate to
 * produce results, and every table-display call is forwarded to the embedded calculator table.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class CalculatorUIControl : System.Windows.Forms.UserControl, IUITableDisplay, IUIToolDisplay
    {
        /// <summary>
        /// The original stack taken from ParameterSets; the getter hands it back unchanged.
        /// </summary>
        private IPsetStackAndResults m_OriginalStackPset;
        /// <summary>
        /// Working stack of parameter sets, indexed 0 (bottom) to Count - 1 (top); results are
        /// stored on it after each calculation.
        /// </summary>
        private IPsetStackAndResults m_CurrentStackPset;
        /// <summary>
        /// Clone of the current stack made when ParameterSets is set; the entry at each index is
        /// given to the controls as OriginalPSet for the current entry at the same index.
        /// </summary>
        private IPsetStackAndResults m_ClonedCurrentStackPset;
        /// <summary>
        /// Filled by derived classes; element 0 is the control GetPsetsFromInnerControl reads from.
        /// </summary>
        protected IParamControl[] m_CalcParamControl;
        private ICalculatorTable m_CalcResultsTable;
        private ICalculatorResults m_CalculatorResults;
        /// <summary>
        /// Pending pair created when a pset not on the stack is bound to the controls; cleared once
        /// it is pushed by Calculate or the controls fall back to the stack top.
        /// </summary>
        private IParameterSet m_CurrentNewEntryPset;
        private IParameterSet m_OriginalNewEntryPset;
        /// <summary>
        /// Backing field for the interface event, raised when the results table asks for a context
        /// menu.
        /// </summary>
        private event UIUpdateContextMenuEventHandler m_ShowContextMenuEvent;


        #region Initialization
        public CalculatorUIControl()
        {
            InitializeComponent();
            m_CalcResultsTable = calculatorTable1;
            // Context-menu requests from the table are re-raised from this control, so listeners
            // see it as the sender.
            m_CalcResultsTable.ShowContextMenuEvent += new UIUpdateContextMenuEventHandler(CalcResultsTable_ShowContextMenuEvent);
        }
        #endregion
 
       
        #region IUITableDisplay
        /// <summary>
        /// Each IUITableDisplay member below only delegates to calculatorTable1 through
        /// GetTableDisplay.
        /// </summary>
        IPSetLineDefinitions IUITableDisplay.TableTextDefinitions
        {
            get { return GetTableDisplay.TableTextDefinitions; }
            set { GetTableDisplay.TableTextDefinitions = value; }
        }
        bool IUITableDisplay.AutoFitHeaders
        {
            get { return GetTableDisplay.AutoFitHeaders; }
            set { GetTableDisplay.AutoFitHeaders = value; }
        }
        bool IUITableDisplay.ShowHiddenItems
        {
            get { return GetTableDisplay.ShowHiddenItems; }
            set { GetTableDisplay.ShowHiddenItems = value; }
        }
        [Browsable(false)]
        MemoryStream IUITableDisplay.TableLayout
        {
            get { return GetTableDisplay.TableLayout; }
            set { GetTableDisplay.TableLayout = value; }
        }
        void IUITableDisplay.ColumnSortAscending(int level, string column)
        {
            GetTableDisplay.ColumnSortAscending(level, column);
        }
        void IUITableDisplay.ColumnSortDescending(int level, string columns)
        {
            GetTableDisplay.ColumnSortDescending(level, columns);
        }
        void IUITableDisplay.CopyColumnsToClipboard(int level, string[] columns, bool useNewlineSeparator)
        {
            GetTableDisplay.CopyColumnsToClipboard(level, columns, useNewlineSeparator);
        }
        void IUITableDisplay.CopySelectedToClipboard()
        {
            GetTableDisplay.CopySelectedToClipboard();
        }
        void IUITableDisplay.Export(IPSetReportCommand psetReportCommand)
        {
            GetTableDisplay.Export(psetReportCommand);
        }
        bool IUITableDisplay.HasEverHadData()
        {
            return GetTableDisplay.HasEverHadData();
        }
        void IUITableDisplay.HideColumns(int level, string[] columns)
        {
            GetTableDisplay.HideColumns(level, columns);
        }
        void IUITableDisplay.Print(IPSetWindowReportOptions psetReportOptions, IPSetReportCommand psetReportCommand)
        {
            GetTableDisplay.Print(psetReportOptions, psetReportCommand);
        }
        void IUITableDisplay.ShowAllColumns(int level)
        {
            GetTableDisplay.ShowAllColumns(level);
        }
        void IUITableDisplay.ShowColumns(int level, string[] columns)
        {
            GetTableDisplay.ShowColumns(level, columns);
        }
        SortedTableColumns[] IUITableDisplay.SortedColumns()
        {
            return GetTableDisplay.SortedColumns();
        }
        void IUITableDisplay.UnsortAllColumns(int level)
        {
            GetTableDisplay.UnsortAllColumns(level);
        }
        string[] IUITableDisplay.VisibleColumns()
        {
            return GetTableDisplay.VisibleColumns();
        }
        #endregion


        #region IUIToolDisplay
        bool  IUIToolDisplay.CalcAllowed
        {
            get
            {
                bool calcAllowed = false;
                if (m_CurrentStackPset != null)
                {
                    // True only when a current stack exists and holds at least one pset; false
                    // before ParameterSets has been set.
                    calcAllowed = Convert.ToBoolean(m_CurrentStackPset.Count > 0);
                }
                return calcAllowed;	
            }
        }
 
        /// <summary>
        /// Returns a single pair of the original stack and the current stack, not the cloned one.
        /// </summary>
        PSetReferences[] IUIToolDisplay.ParameterSets
        {
            get
            {
                PSetReferences psetref;
                psetref.OriginalPSet = m_OriginalStackPset;
                psetref.CurrentPSet = m_CurrentStackPset;

                PSetReferences[] psetrefsArray;
                psetrefsArray = new PSetReferences[]{psetref};

                return psetrefsArray;
            }
            set
            {
                IPsetStackAndResults tempOriginalStackPset = null;
                // Only pairs whose OriginalPSet is an IPsetStackAndResults are used; if several
                // qualify, each rebinds the controls in turn and the last one wins.
                foreach (PSetReferences psetref in value)
                {
                    tempOriginalStackPset = psetref.OriginalPSet as IPsetStackAndResults;
                    if (tempOriginalStackPset != null)
                    {
                        m_OriginalStackPset = psetref.OriginalPSet as IPsetStackAndResults;
                        m_CurrentStackPset = psetref.CurrentPSet as IPsetStackAndResults;
                        if (m_CurrentStackPset != null)
                        {

                            // The clone gives every current entry its own original copy, which
                            // UpdateUIControl later passes to the controls as OriginalPSet.
                            m_ClonedCurrentStackPset = m_CurrentStackPset.Clone();
                        }
                        else
                        {
                            m_ClonedCurrentStackPset = null;
                        }
                        // Passing nulls binds the controls to the stack top, or to null psets when
                        // the stack is empty.
                        UpdateUIControl(null, null);
                    }
                }

                // Set the Enabled property to True. (It had been disabled prior to analysis.)
                this.Enabled = true;
            }		
        }
 
        /// <summary>
        /// Validates pending input, finds or pushes the controls' pset so that it is the stack top,
        /// calculates that top, then syncs the cloned stack, rebinds the controls and shows and
        /// stores the results.
        /// </summary>
        void IUIToolDisplay.Calculate()
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            try
            {
                // Force validation of any input field the user might still have the cursor in.
                foreach (IParamControl param in m_CalcParamControl)
                {
                    // Commits any text still being edited so the psets read next carry the latest
                    // values.
                    param.ForceValidation();
                }

                IParameterSet currentNewEntryPset = null;
                IParameterSet originalNewEntryPset = null;
                GetPsetsFromInnerControl(out currentNewEntryPset, out originalNewEntryPset);

                // check to see if any of the psets match with on the stack
                    
                // if set found move it to the top of the stack and recalculate
                // otherwise put it on the stack and then recalculate

                IParameterSet tmpPset = GetMatchingPsetFromStack(currentNewEntryPset);

                // Matching is by IParameter.Equals in the base class; derived classes may match on
                // other criteria.
                if(tmpPset != null)
                { 
                    // We found a match on the current stack
                    // if there is anything new in the original pset, it's corresponding
                    // value also needs to be updated in the original existing pset.
                    // This way next time the user chooses to edit that pset, it will
                    // edit it based on the original NOT the modified copy!
                    if (originalNewEntryPset != null)
                    {
                        // The stack entry equal to the original pset is overwritten with the
                        // current values, so the entry on the stack keeps the user's edits.
                        UpdateMatchingPSetOnStack(originalNewEntryPset, currentNewEntryPset);
                    }

                    // Moves the matched entry to the top of both stacks, where the calculation
                    // below reads it.
                    MovePsetOnTop(tmpPset.UsageKey);
                }
                else
                {
                    // It wasn't found, so we need to put a copy of the current and
                    // another of the original onto the two stacks with no further
                    // regard to the original (created this way
                    // so that the original can be modified no matter what)
                    tmpPset = currentNewEntryPset.Clone() as IParameterSet;

                    // The stacked current is a clone of the controls' pset and the stacked
                    // original is a clone of that clone, so later edits in the controls change
                    // neither stack entry.
                    AddPsetInStack(tmpPset, tmpPset.Clone()as IParameterSet); 
					// The pending entry is now on the stack, so it is no longer tracked
					// separately.
					m_CurrentNewEntryPset = null;
					m_OriginalNewEntryPset = null;
				}

                // The last index is treated as the top of the stack.
                IParameterSet currentInnerControlPset = m_CurrentStackPset[m_CurrentStackPset.Count - 1];

                // The base implementation returns null; derived classes supply the real results.
                m_CalculatorResults = Calculate(currentInnerControlPset);

                // copy the current pset to the cloned stack
                ((IParameter)m_ClonedCurrentStackPset[m_ClonedCurrentStackPset.Count - 1]).CopyFrom(currentInnerControlPset);

                // The cloned top now holds the values just calculated, so rebinding gives the
                // controls a fresh clone of the top plus this updated original.
                UpdateUIControl(null, null);

                m_CalcResultsTable.Display(m_CalculatorResults);
                // Results are kept both here and on the current stack.
                m_CurrentStackPset.Result = m_CalculatorResults;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Explicit accessors map the interface event onto the private field.
        /// </summary>
        event UIUpdateContextMenuEventHandler IUIToolDisplay.ShowContextMenuEvent
        {
            add { m_ShowContextMenuEvent += value; }
            remove { m_ShowContextMenuEvent -= value; }
        }

        private void CalcResultsTable_ShowContextMenuEvent(object sender, UIDisplayContextMenuEventArgs e)
        {
            OnShowContextMenuEvent(e);
        }

        protected void OnShowContextMenuEvent(UIDisplayContextMenuEventArgs e)
        {
            // Sender is this control and the table's event arguments are passed through unchanged.
            EventHelper.FireEventSynchronously(m_ShowContextMenuEvent, new Object[] {this, e});
        }

        bool IUIToolDisplay.HasData()
        {
            bool stackWithData = false;
            // True only with non-null results whose first table has at least one row and a
            // non-empty current stack.
            if ((m_CalculatorResults != null) && (m_CurrentStackPset != null) && m_CalculatorResults.DataSet.Tables[0].Rows.Count > 0 && m_CurrentStackPset.Count > 0)
            {
                stackWithData = true;
            }
            return stackWithData;
        }
        /// <summary>
        /// Reapplies precision to every pset (both stacks, the controls' pair and the pending
        /// pair), then rebinds the controls; both stacks must already be set.
        /// </summary>
        void IUIToolDisplay.Refresh()
        {
            if( m_CalcResultsTable != null )
                m_CalcResultsTable.Display(m_CalculatorResults);

            // update all psets on the stack
            for (int index = 0; index < m_CurrentStackPset.Count; index++)
            {
                // Entries that are not IConvertibleValueContainer are skipped by
                // UpdatePsetPrecision.
                UpdatePsetPrecision(m_CurrentStackPset[index] as IConvertibleValueContainer);    
            }
            for(int index = 0; index < m_ClonedCurrentStackPset.Count; index++)
            {
                UpdatePsetPrecision(m_ClonedCurrentStackPset[index] as IConvertibleValueContainer);    
            }

            // update current inner control
            IParameterSet currentPset = null;
            IParameterSet clonePset = null;
            GetPsetsFromInnerControl(out currentPset, out clonePset);
            UpdatePsetPrecision(currentPset as IConvertibleValueContainer);    
            UpdatePsetPrecision(clonePset as IConvertibleValueContainer);    


            // A pending entry is the pset pair the controls hold, so the rebind below keeps it.
            UpdatePsetPrecision(m_CurrentNewEntryPset as IConvertibleValueContainer);    
            UpdatePsetPrecision(m_OriginalNewEntryPset as IConvertibleValueContainer); 
            // The controls are rebound to the psets they hold, so an entry that is not yet
            // calculated stays; with none bound they are bound to the stack top.
            UpdateUIControl(currentPset, clonePset);
        }

        /// <summary>
        /// Clears only the displayed results; the stacks are kept, and the control stays disabled
        /// until ParameterSets is set again.
        /// </summary>
        void IUIToolDisplay.Reset()
        {
            if( m_CalcResultsTable != null )
            {
                m_CalculatorResults = null;
                m_CalcResultsTable.Display(m_CalculatorResults);
            }
            this.Enabled = false;
        }

        #endregion IUIToolDisplay
 
        #region Public
        /// <summary>
        /// Index 0 is the bottom and Count - 1 is the top; an out-of-range index returns null
        /// instead of throwing.
        /// </summary>
        public IParameterSet GetPsetFromStack(int orderIndex)
        {
            IParameterSet pset = null;
            if (orderIndex >= 0 &&
                orderIndex < m_CurrentStackPset.Count)
            {
                pset = m_CurrentStackPset[orderIndex];
            }
            return pset;
        }
        public int Count
        {
            get
            {
                // Requires the current stack to have been set through ParameterSets.
                return m_CurrentStackPset.Count;
            }
        }
        #endregion Public

        #region Virtual
        /// <summary>
        /// Default returns null, which leaves HasData false.
        /// </summary>
        protected virtual ICalculatorResults Calculate(IParameterSet parameters)
        {
            return null;
        }
        protected virtual void AssignPsetReference(PSetReferences[] psetref)
        {
            // Every parameter control receives the same reference array.
            foreach (IParamControl paramControl in m_CalcParamControl)
            {
                paramControl.ParameterSets = psetref;
            }
        }
        /// <summary>
        /// Scans from the bottom, so the lowest equal entry is returned; null if none is equal.
        /// </summary>
        protected virtual IParameterSet GetMatchingPsetFromStack(IParameterSet matchedToPset)
        {
            IParameterSet matchedpset = null;
            for (int index = 0; index < m_CurrentStackPset.Count; index++)
            {
                if (((IParameter)m_CurrentStackPset[index]).Equals(matchedToPset))
                {
                    matchedpset = m_CurrentStackPset[index];
                    break;
                }
            }
            return matchedpset;
        }
        protected virtual void UpdateMatchingPSetOnStack(IParameterSet matchedToPset, IParameterSet updateWithPset)
        {
            // Only the first entry equal to matchedToPset is overwritten.
            for (int index = 0; index < m_CurrentStackPset.Count; index++)
            {
                if (((IParameter)m_CurrentStackPset[index]).Equals(matchedToPset))
                {
                    ((IParameter)m_CurrentStackPset[index]).CopyFrom(updateWithPset);
                    break;
                }
            }
        }
        protected virtual void GetPsetsFromInnerControl(out IParameterSet current, out IParameterSet original)
        {
            current = null;
            original = null;

            // Only the first parameter control and its first reference pair are consulted; both
            // outputs stay null if it holds no pairs.
            PSetReferences[] psetrefs = m_CalcParamControl[0].ParameterSets;
            if (psetrefs.Length > 0)
            {
                current = psetrefs[0].CurrentPSet;
                original = psetrefs[0].OriginalPSet;
            }
        }
        #endregion Virtual

        #region Implementation methods
        /// <summary>
        /// If the pset equals a stack entry, that entry moves to the top and the controls are bound
        /// to the top; otherwise two clones become the pending entry and are bound. A null pset
        /// also binds the top.
        /// </summary>
        protected void UpdateUIControlWithPset(IParameterSet newInnerControlPset)
        {
            IParameterSet currentNewEntryPset = null;
            IParameterSet originalNewEntryPset = null;

            if (newInnerControlPset != null)
            {
                bool found = false;
                for (int index = 0; index < m_CurrentStackPset.Count; index++)
                {
                    if (((IParameter)m_CurrentStackPset[index]).Equals(newInnerControlPset))
                    {
                        // The locals stay null after a match, so UpdateUIControl falls back to the
                        // stack top, which is now the matched entry.
                        this.MovePsetOnTop(index);
                        found = true;
                        break;
                    }
                }
                if (found == false)
                {
                    m_CurrentNewEntryPset = newInnerControlPset.Clone() as IParameterSet;
                    m_OriginalNewEntryPset = newInnerControlPset.Clone() as IParameterSet;
                    currentNewEntryPset = m_CurrentNewEntryPset;
                    originalNewEntryPset = m_OriginalNewEntryPset;
                }
            }

            UpdateUIControl(currentNewEntryPset, originalNewEntryPset);

        }
        /// <summary>
        /// With both psets null, binds the stack top and clears the pending entry; otherwise binds
        /// the given pair as is.
        /// </summary>
        private void UpdateUIControl(IParameterSet currPset, IParameterSet originalPset)
        {
            Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
            try
            {

                PSetReferences newPsetRef;

                if (currPset == null && originalPset == null)
                {
                    // lastIndex holds the count; for example, a count of 3 makes index 2 the top.
                    int lastIndex = (m_CurrentStackPset != null) ? m_CurrentStackPset.Count : 0;
                    if (lastIndex > 0)
                    {

                        // The current pset is a clone so edits in the controls do not touch the
                        // stack; the original is the cloned stack's own entry.
                        newPsetRef.CurrentPSet = m_CurrentStackPset[lastIndex - 1].Clone() as IParameterSet;
                        newPsetRef.OriginalPSet = m_ClonedCurrentStackPset[lastIndex - 1];
                    }
                    else
                    {
                        Trace.WriteLineIf(ts.TraceInfo, "Empty stack detected");
                        newPsetRef.CurrentPSet = null;
                        newPsetRef.OriginalPSet = null;
                    }

                    // reset
                    m_CurrentNewEntryPset = null;
                    m_OriginalNewEntryPset = null;
                }
                else
                {
                    newPsetRef.CurrentPSet = currPset;
                    newPsetRef.OriginalPSet = originalPset;
                }

                // Virtual, so derived classes can add their own work before the controls are given
                // the pair.
                this.AssignPsetReference(new PSetReferences[] { newPsetRef });
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
 
        private IUITableDisplay GetTableDisplay
        {
            get
            {
                // The designer-created table serves as the IUITableDisplay target for all
                // forwarded calls.
                return this.calculatorTable1;
            }
        }
        private void AddPsetInStack(IParameterSet currpset, IParameterSet originalpset)
        {
            // Both stacks are extended in the same call so their indices stay paired.
            m_CurrentStackPset.AddPset(currpset);
            m_ClonedCurrentStackPset.AddPset(originalpset);
        }
		
        private void MovePsetOnTop(int orderIndex)
        {
   			// The same index is moved on both stacks so current and original entries remain
   			// paired.
   			m_CurrentStackPset.MoveOnTop(orderIndex);
            m_ClonedCurrentStackPset.MoveOnTop(orderIndex);
       }
        private void MovePsetOnTop(string usagekey)
        {
            // Looks up the index by usage key on the current stack; nothing moves if no key
            // matches.
            for (int index = 0; index < m_CurrentStackPset.Count; index++)
            {
                string currentUsageKey = m_CurrentStackPset.GetUsageKeyForOrderIndex(index);
                if (currentUsageKey.Equals(usagekey))
                {
                    this.MovePsetOnTop(index);
                    break;
                }
            }
        }


        private void UpdatePsetPrecision(IConvertibleValueContainer convertValue)
        {
            if (convertValue != null)
            {
                convertValue.UpdatePrecision();
            }
        }
        #endregion Implementation methods

        #region Dispose
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Protected so derived controls can resize the group box, place controls in panelUIControl
        /// and position the table.
        /// </summary>
        protected System.Windows.Forms.GroupBox grpInputParamsAndResults;
        protected CalculatorTable calculatorTable1;
        protected System.Windows.Forms.Panel panelUIControl;

        private void InitializeComponent()
        {
            this.grpInputParamsAndResults = new System.Windows.Forms.GroupBox();
            this.panelUIControl = new System.Windows.Forms.Panel();
            this.calculatorTable1 = new Agilent.MassMelvavelmetry.DataAnalysis.CalculatorTable();
            this.grpInputParamsAndResults.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpInputParamsAndResults
            // 
            this.grpInputParamsAndResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpInputParamsAndResults.Controls.Add(this.panelUIControl);
            this.grpInputParamsAndResults.Controls.Add(this.calculatorTable1);
            this.grpInputParamsAndResults.Location = new System.Drawing.Point(3, 3);
            this.grpInputParamsAndResults.Name = "grpInputParamsAndResults";
            this.grpInputParamsAndResults.Size = new System.Drawing.Size(639, 442);
            this.grpInputParamsAndResults.TabIndex = 1;
            this.grpInputParamsAndResults.TabStop = false;
            // 
            // panelUIControl
            // 
            this.panelUIControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelUIControl.AutoScroll = true;
            this.panelUIControl.Location = new System.Drawing.Point(13, 21);
            this.panelUIControl.Name = "panelUIControl";
            this.panelUIControl.Size = new System.Drawing.Size(293, 407);
            this.panelUIControl.TabIndex = 1;
            // 
            // calculatorTable1
            // 
            this.calculatorTable1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.calculatorTable1.Location = new System.Drawing.Point(317, 21);
            this.calculatorTable1.Name = "calculatorTable1";
            this.calculatorTable1.Size = new System.Drawing.Size(310, 407);
            this.calculatorTable1.TabIndex = 0;
            // 
            // CalculatorUIControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpInputParamsAndResults);
            this.Name = "CalculatorUIControl";
            this.Size = new System.Drawing.Size(646, 449);
            this.grpInputParamsAndResults.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        #region Tracing
        /// <summary>
        /// Gates the Start/Finish trace lines written by Calculate and UpdateUIControl.
        /// </summary>
        static TraceSwitch ts = new TraceSwitch("CalculatorUIControl", "CalculatorUIControl debugging");
        #endregion
    }
}
