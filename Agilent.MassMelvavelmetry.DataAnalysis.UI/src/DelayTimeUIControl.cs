/*
 * Edits a device-delay parameter set as a WinForms control. It keeps an original and a current
 * PSetDeviceDelayInfo and builds one DelayTimeInfoControl row in panel1 for each parameter of the
 * current set. Assigning the sets, applying defaults, resetting, deleting a row or pressing
 * Calculate all rebuild every row, then ask the rows to mark changes and validate. Row edits are
 * passed on as this control's PartialDataChangeEvent. Callers must supply the sets through
 * ParameterSets, because the single-set interface properties throw.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry;
using Infragistics.Win.UltraWinGrid;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class DelayTimeUIControl : BaseUIParamControl, IParamControl
    {
        #region Variables

        /// <summary>
        /// Gates the Tm.Start and Tm.Finish trace lines written on entry to and exit from most
        /// methods; they are written only when the switch is at Info level or above.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("DelayTimeUIControl", "DelayTimeUIControl");

        /// <summary>
        /// Baseline set; each row receives this set's parameter with the same UsageKey as the first
        /// element of its pair, to compare against.
        /// </summary>
        PSetDeviceDelayInfo m_OriginalDeviceDelayInfoPSet;
        /// <summary>
        /// Set under edit; rows are built from it, and delete and calculate change it directly.
        /// </summary>
        PSetDeviceDelayInfo m_CurrentDeviceDelayInfoPSet;

        /// <summary>
        /// Copied into each row only when rows are built, and gates CheckForChangesAndSetIcon, so
        /// changing it affects existing rows only after the next rebuild.
        /// </summary>
        bool m_ShowErrorProviderIcons = true;

        #endregion //Variables

        #region Constructor

        public DelayTimeUIControl()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                InitializeComponent();
                m_CalculateButton.Click += new EventHandler(m_CalculateButton_Click);

                // One slot, filled by the ParameterSets setter with the matching original and
                // current pair.
                m_PSets = new PSetReferences[1];

                //connect the mouse events
                groupBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseDownOnGroupBox);
                groupBox2.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseDownOnGroupBox);
                panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseDownOnGroupBox);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        #endregion //Constructor

        #region IParamControl

        void IParamControl.ForceValidation()
        {
            DoForcedValidation();
        }

        bool IParamControl.AreParameterSetsEqual()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                return AreAllParameterSetsEqual();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        void IParamControl.Default()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Rows are rebuilt only when the base reports that defaults were applied. Error
                // state is cleared before validation so that errors left from the old rows do not
                // survive and validation sets fresh ones.
                if (SetParameterSetsToDefault())
                {
                    PopulateUIControl(m_CurrentDeviceDelayInfoPSet);
                    CheckForChangesAndSetIcon();
                    ResetErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        string IParamControl.ErrorMessage
        {
            get { return m_ErrorInfo; }
        }

        bool IParamControl.IsCurrentSetValid()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                return AreCurrentSetsValid();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        void IParamControl.Reset()
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Same rebuild sequence as Default, run only when ResetUIControl returns true.
                if (ResetUIControl())
                {
                    PopulateUIControl(m_CurrentDeviceDelayInfoPSet);
                    CheckForChangesAndSetIcon();
                    ResetErrorState();
                    ValidateCurrentParameterSet();
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Both accessors throw NotSupportedException; this control works only with the pair held
        /// in ParameterSets.
        /// </summary>
        IParameterSet IParamControl.CurrentParameterSet
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        IParameterSet IParamControl.OriginalParameterSet
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        PSetReferences[] IParamControl.ParameterSets
        {
            get
            {
                return m_PSets;
            }

            set
            {
                // A null array is ignored. Each entry whose original and current sets are both
                // PSetDeviceDelayInfo replaces the stored pair and triggers a full rebuild, so
                // when several entries match, the last one wins. Entries of other types are
                // skipped, and if none match, the previous pair and rows stay.
                if (value != null)
                {
                    PSetDeviceDelayInfo originalPSet = null;
                    PSetDeviceDelayInfo currentPSet = null;

                    foreach (PSetReferences pset in value)
                    {
                        originalPSet = pset.OriginalPSet as PSetDeviceDelayInfo;
                        if (originalPSet != null)
                        {
                            currentPSet = pset.CurrentPSet as PSetDeviceDelayInfo;
                            if (currentPSet != null)
                            {
                                m_OriginalDeviceDelayInfoPSet = originalPSet;
                                m_CurrentDeviceDelayInfoPSet = currentPSet;

                                m_PSets[0].OriginalPSet = m_OriginalDeviceDelayInfoPSet;
                                m_PSets[0].CurrentPSet = m_CurrentDeviceDelayInfoPSet;

                                PopulateUIControl(m_CurrentDeviceDelayInfoPSet);
                                CheckForChangesAndSetIcon();
                                ValidateCurrentParameterSet();
                            }
                        }
                    }
                }
            }
        }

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


        public event ParamControlPartialDataEventHandler PartialDataChangeEvent;

        #endregion //IParamControl

        #region Private Helpers
        /// <summary>
        /// Clears the panel and the registered child controls, then stacks one row per non-null
        /// parameter, each row's Top set to the previous row's Bottom. For example, rows 30 pixels
        /// high get Tops 0, 30 and 60. Any exception ends the loop; it is caught and only a trace
        /// line is written, so the rows built up to that point stay.
        /// </summary>
        private void PopulateUIControl(PSetDeviceDelayInfo delaytimePSet)
        {
            try
            {
                this.panel1.Controls.Clear();
                RemoveAllChildUIParamControl();

                int bottom = 0;

                DelayTimeInfoControl ctrl;
                DeviceDelayInfoParameter[] delay;

                foreach (DeviceDelayInfoParameter delayParam in delaytimePSet)
                {
                    if (delayParam != null)
                    {
                        ctrl = new DelayTimeInfoControl();
                        ctrl.Top = bottom;
                        ctrl.ShowErrorProviderIcons = m_ShowErrorProviderIcons;
                        this.panel1.Controls.Add(ctrl);
                        ctrl.DeleteEvent += new DelayTimeInfoControl.DeleteEventDeletegate(ctrl_DeleteEvent);
                        ctrl.PartialDataChangeEvent += new ParamControlPartialDataEventHandler(ctrl_PartialDataChangeEvent);
                        ctrl.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseDownOnGroupBox);

                        // Pair passed to the row: the original parameter, or null when the lookup
                        // in the original set throws, and then the current parameter with the same
                        // key.
                        delay = new DeviceDelayInfoParameter[2];
                        try
                        {
                            delay[0] = m_OriginalDeviceDelayInfoPSet.GetParameter(delayParam.UsageKey) as DeviceDelayInfoParameter;
                        }
                        catch
                        {
                            delay[0] = null;
                        }
                        delay[1] = m_CurrentDeviceDelayInfoPSet.GetParameter(delayParam.UsageKey) as DeviceDelayInfoParameter;
                        ctrl.DeviceDelayInfo = delay;

                        bottom = ctrl.Bottom;

                        AddChildUIParamControl(ctrl);
                    }
                }
            }
            catch
            {
                 Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }


        /// <summary>
        /// Raised by a row; the parameter is found in the current set by usage key, then removed by
        /// its device type and ordinal number, and all rows are rebuilt from the reduced set.
        /// </summary>
        void ctrl_DeleteEvent(string usageKey)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                DeviceDelayInfoParameter parameter = m_CurrentDeviceDelayInfoPSet.GetParameter(usageKey) as DeviceDelayInfoParameter;

                ((IPSetDeviceDelayInfo)m_CurrentDeviceDelayInfoPSet).Remove(parameter.Value.DeviceType, parameter.Value.OrdinalNumber);

                PopulateUIControl(m_CurrentDeviceDelayInfoPSet);
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Lets the current set compute its device delays itself, then rebuilds the rows so that
        /// they show the computed values.
        /// </summary>
        void m_CalculateButton_Click(object sender, EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                ((IPSetDeviceDelayInfo)m_CurrentDeviceDelayInfoPSet).CalculateDeviceDelay();

                PopulateUIControl(m_CurrentDeviceDelayInfoPSet);
                CheckForChangesAndSetIcon();
                ValidateCurrentParameterSet();
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Casts each panel child to a row. This relies on the panel holding only rows, which
        /// PopulateUIControl ensures by clearing it before it adds them.
        /// </summary>
        private void CheckForChangesAndSetIcon()
        {
            if (m_ShowErrorProviderIcons)
            {
               foreach (System.Windows.Forms.Control uiControl in this.panel1.Controls)
               {
                  DelayTimeInfoControl delayControl = uiControl as DelayTimeInfoControl;
                  delayControl.CheckForChangesAndSetIcon();
               }
            }
        }

        /// <summary>
        /// Runs after each rebuild, so error marks always match the newly built rows.
        /// </summary>
        private void ValidateCurrentParameterSet()
        {
           foreach (System.Windows.Forms.Control uiControl in this.panel1.Controls)
           {
              DelayTimeInfoControl delayControl = uiControl as DelayTimeInfoControl;
              delayControl.ValidateParameter();
           }
        }

        private void ResetErrorState()
        {
           foreach (System.Windows.Forms.Control uiControl in this.panel1.Controls)
           {
              DelayTimeInfoControl delayControl = uiControl as DelayTimeInfoControl;
              delayControl.ResetErrorState();
           }
        }

        /// <summary>
        /// Re-raises any row edit with this control as the sender and empty arguments, through
        /// EventHelper's asynchronous firing.
        /// </summary>
        void ctrl_PartialDataChangeEvent(object sender, EventArgs e)
        {
            EventHelper.FireEventAsynchronously(PartialDataChangeEvent, new object[] { this, EventArgs.Empty });
        }

        private void OnMouseDownOnGroupBox(object sender, System.Windows.Forms.MouseEventArgs e)
        {
           this.OnMouseDown(e);
        }
        #endregion //Private Helpers

        #region Dispose

        /// <summary>
        /// Disposes the designer component container when disposing, then lets the base finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion //Dispose

        #region Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button m_CalculateButton;
        private System.Windows.Forms.Label m_UseDelayLabel;
        private System.Windows.Forms.Label m_DetectorLabel;
        private System.Windows.Forms.Label m_RTLabel;
        private System.Windows.Forms.Label m_TimeDelayLabel;
        private System.Windows.Forms.Label m_DeleteLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        #endregion Designer generated code


        /// <summary>
        /// Lays out a header of column labels, a scrolling panel for the rows (AutoScroll, so rows
        /// taller than 198 pixels in total can be scrolled), two 10-pixel group boxes that frame
        /// the panel as separators, and the Calculate button, all placed in one outer group box.
        /// </summary>
        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_CalculateButton = new System.Windows.Forms.Button();
            this.m_UseDelayLabel = new System.Windows.Forms.Label();
            this.m_DetectorLabel = new System.Windows.Forms.Label();
            this.m_RTLabel = new System.Windows.Forms.Label();
            this.m_TimeDelayLabel = new System.Windows.Forms.Label();
            this.m_DeleteLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Location = new System.Drawing.Point(10, 68);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(373, 198);
            this.panel1.TabIndex = 0;
            // 
            // m_CalculateButton
            // 
            this.m_CalculateButton.Location = new System.Drawing.Point(98, 282);
            this.m_CalculateButton.Margin = new System.Windows.Forms.Padding(4);
            this.m_CalculateButton.Name = "m_CalculateButton";
            this.m_CalculateButton.Size = new System.Drawing.Size(204, 28);
            this.m_CalculateButton.TabIndex = 1;
            this.m_CalculateButton.Text = "Calculate delay from RT";
            this.m_CalculateButton.UseVisualStyleBackColor = true;
            // 
            // m_UseDelayLabel
            // 
            this.m_UseDelayLabel.Location = new System.Drawing.Point(7, 9);
            this.m_UseDelayLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_UseDelayLabel.Name = "m_UseDelayLabel";
            this.m_UseDelayLabel.Size = new System.Drawing.Size(51, 38);
            this.m_UseDelayLabel.TabIndex = 2;
            this.m_UseDelayLabel.Text = "Use Delay";
            // 
            // m_DetectorLabel
            // 
            this.m_DetectorLabel.Location = new System.Drawing.Point(55, 14);
            this.m_DetectorLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_DetectorLabel.Name = "m_DetectorLabel";
            this.m_DetectorLabel.Size = new System.Drawing.Size(64, 28);
            this.m_DetectorLabel.TabIndex = 3;
            this.m_DetectorLabel.Text = "Detector";
            this.m_DetectorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_RTLabel
            // 
            this.m_RTLabel.Location = new System.Drawing.Point(117, 9);
            this.m_RTLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_RTLabel.Name = "m_RTLabel";
            this.m_RTLabel.Size = new System.Drawing.Size(96, 38);
            this.m_RTLabel.TabIndex = 4;
            this.m_RTLabel.Text = "Retention Time (min)";
            this.m_RTLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_TimeDelayLabel
            // 
            this.m_TimeDelayLabel.Location = new System.Drawing.Point(221, 9);
            this.m_TimeDelayLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_TimeDelayLabel.Name = "m_TimeDelayLabel";
            this.m_TimeDelayLabel.Size = new System.Drawing.Size(81, 38);
            this.m_TimeDelayLabel.TabIndex = 5;
            this.m_TimeDelayLabel.Text = "Time Delay (min)";
            this.m_TimeDelayLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_DeleteLabel
            // 
            this.m_DeleteLabel.Location = new System.Drawing.Point(318, 14);
            this.m_DeleteLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.m_DeleteLabel.Name = "m_DeleteLabel";
            this.m_DeleteLabel.Size = new System.Drawing.Size(55, 28);
            this.m_DeleteLabel.TabIndex = 6;
            this.m_DeleteLabel.Text = "Delete";
            this.m_DeleteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(10, 56);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox1.Size = new System.Drawing.Size(373, 10);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(10, 266);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4);
            this.groupBox2.Size = new System.Drawing.Size(373, 10);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Controls.Add(this.groupBox1);
            this.groupBox3.Controls.Add(this.m_DeleteLabel);
            this.groupBox3.Controls.Add(this.m_TimeDelayLabel);
            this.groupBox3.Controls.Add(this.m_RTLabel);
            this.groupBox3.Controls.Add(this.m_DetectorLabel);
            this.groupBox3.Controls.Add(this.m_UseDelayLabel);
            this.groupBox3.Controls.Add(this.m_CalculateButton);
            this.groupBox3.Controls.Add(this.panel1);
            this.groupBox3.Location = new System.Drawing.Point(5, -1);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(392, 319);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            // 
            // DelayTimeUIControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.groupBox3);
            this.Location = new System.Drawing.Point(4, 4);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DelayTimeUIControl";
            this.Size = new System.Drawing.Size(404, 325);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
