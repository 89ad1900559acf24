/*
 * A Windows Forms panel that edits a peak filter through data binding. Every radio button, check
 * box and text box binds to a property exposed through m_bindingSource, whose data source is
 * m_peakFilter. That object's BoundObject wrapper holds the IPSetPeakFilter that is being edited.
 * Binding writes happen on each property change, and each result is reported through the error
 * provider. Swapping the filter through PeakFilter makes the bindings re-read their values, and
 * Reset uses that same path to put back a clone of OriginalPeakFilter.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IntegDialog
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;    
    using Agilent.MassMelvavelmetry.DataAnalysis;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;



    #region Public classes
    /// <summary>
    /// Panel for the peak filter settings: edits go through the data bindings to the filter in
    /// PeakFilter, and Reset restores OriginalPeakFilter.
    /// </summary>
    public class PeakFilterControl : UserControl
#endregion
    {
        #region Private fields
        const string CatBase = "PeakFilterControl";
        /// <summary>
        /// Verbose trace category used by the binding diagnostics in
        /// OnBindingSourceBindingComplete.
        /// </summary>
        const string CatVerbose = "[VERBOSE] " + CatBase;

        /// <summary>
        /// Reset copies this filter back. The caller sets it; this control only reads it.
        /// </summary>
        IPSetPeakFilter m_originalPeakFilter;
        ErrorProvider m_errorProvider;        

        private IContainer components;
        private RadioButton m_radioButtonAreaPercent;
        private RadioButton m_radioButtonAreaAbsolute;
        private RadioButton m_radioButtonHeightPercent;
        private RadioButton m_radioButtonHeightAbsolute;
        private TextBox m_textBoxAreaPercent;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox m_textBoxAreaAbsolute;
        private TextBox m_textBoxHeightPercent;
        private TextBox m_textBoxHeightAbsolute;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private CheckBox m_checkBoxMaxNumPeaks;
        private TextBox m_textBoxMaxNumPeaks;
        private GroupBox m_groupBoxThreshold;
        private TableLayoutPanel m_tableLayoutPanelThreshold;
        private GroupBox m_groupBoxMaxNumPeaks;
        private TableLayoutPanel m_tableLayoutPanelMaxNumPeaks;
        private Label label9;
        /// <summary>
        /// Every control binding goes through this source, whose DataSource is m_peakFilter.
        /// </summary>
        private BindingSource m_bindingSource;
        /// <summary>
        /// Binding object whose BoundObject wrapper holds the edited filter. PeakFilter reads and
        /// writes through it, so BoundObject must be set before that property is used.
        /// </summary>
        private BindingPeakFilter m_peakFilter;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor 
        /// </summary>
        public PeakFilterControl()
        {
            // Must run first, because it creates components and m_peakFilter, which the next lines
            // use.
            InitializeComponent();

            // The provider joins components, so Dispose releases it along with the bindings.
            m_errorProvider = new ErrorProvider(this.components);

            // Gives the bindings a default filter to show until a caller sets PeakFilter, because
            // InitializeComponent leaves BoundObject null.
            PeakFilterWrap wrap = new PeakFilterWrap(this.components);
            wrap.PeakFilter = new PSetChromPeakFilter();
            m_peakFilter.BoundObject = wrap;
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Hidden from the property grid and from designer serialization, because the value exists
        /// only at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public IPSetPeakFilter OriginalPeakFilter
        {
            get { return m_originalPeakFilter; }
            set { m_originalPeakFilter = value; }
        }

        /// <summary>
        /// PeakFilter
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPSetPeakFilter PeakFilter
        {
            get { return m_peakFilter.BoundObject.PeakFilter; }
            set
            {
                // The previous reference is kept so the check below can tell whether a different
                // instance arrived.
                IPSetPeakFilter current = this.PeakFilter;

                m_peakFilter.BoundObject.PeakFilter = value;

                // Only a new instance refreshes the controls; assigning the same one again does
                // not redraw them.
                if (!Object.ReferenceEquals(current, value))
                {
                    // Index 0 is the item the bindings show. Resetting it makes every bound
                    // control re-read its property from the new filter.
                    m_peakFilter.ResetItem(0);
                }
            }
        }
        #endregion

        #region Public methods
        public void Reset()
        {
            // With no original set, Reset leaves the current filter unchanged.
            if (m_originalPeakFilter != null)
            {                
                // The clone is assigned through PeakFilter rather than to the wrapper directly, so
                // ResetItem runs whenever the clone is a different instance and the controls show
                // the restored values.
                this.PeakFilter = m_originalPeakFilter.Clone();
            }
        }
        #endregion

        #region Private event handlers

        /// <summary>
        /// OnBindingSourceBindingComplete
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void OnBindingSourceBindingComplete(object sender, BindingCompleteEventArgs e)
        {
            if (ts.TraceVerbose)
            {
                Trace.WriteLine(String.Format("CompleteContext: {0}, CompleteState: {1}", e.BindingCompleteContext, e.BindingCompleteState), CatVerbose);
            }

            switch (e.BindingCompleteState)
            {
                // A conversion failure and an exception while applying a value are handled the
                // same way.
                case BindingCompleteState.DataError:
                case BindingCompleteState.Exception:
                    // The error icon appears next to the control whose value failed to convert or
                    // apply.
                    m_errorProvider.SetError(e.Binding.Control, e.ErrorText);
                    break;
                case BindingCompleteState.Success:
                    // A null message clears the icon once the value is accepted.
                    m_errorProvider.SetError(e.Binding.Control, null);
                    break;
            }            

            // The binding is not cancelled, even after an error; the error icon reports the
            // problem instead.
            e.Cancel = false;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// OnThresholdRadioButtonClick
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void OnThresholdRadioButtonClick(object sender, EventArgs e)
        {
            // AutoCheck is off on all four threshold buttons, so a button is checked only here.
            // Clicking one that is already checked keeps it checked.
            RadioButton button = sender as RadioButton;
            if (button != null)
            {
                // Because each button binds with OnPropertyChanged, setting Checked writes true
                // straight away to the matching threshold property of the filter.
                button.Checked = true;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {             
            // Disposing components also disposes the error provider, the wrapper and the binding
            // objects created in them.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base control is disposed after this control's own components.
            base.Dispose(disposing);            
        }

        /// <summary>
        /// Builds the layout and the bindings. Text, size and position come from the resource file
        /// through ApplyResources. Each binding enables formatting and uses OnPropertyChanged, so
        /// each keystroke in a text box is pushed to the filter and produces a BindingComplete
        /// result. BeginInit and EndInit bracket the binding source setup so its data source and
        /// event are in place before it is used.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PeakFilterControl));
            this.m_radioButtonAreaPercent = new RadioButton();
            this.m_bindingSource = new BindingSource(this.components);
            this.m_peakFilter = new BindingPeakFilter(this.components);
            this.m_radioButtonAreaAbsolute = new RadioButton();
            this.m_radioButtonHeightPercent = new RadioButton();
            this.m_radioButtonHeightAbsolute = new RadioButton();
            this.m_textBoxAreaPercent = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.m_textBoxAreaAbsolute = new TextBox();
            this.m_textBoxHeightPercent = new TextBox();
            this.m_textBoxHeightAbsolute = new TextBox();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.m_checkBoxMaxNumPeaks = new CheckBox();
            this.m_textBoxMaxNumPeaks = new TextBox();
            this.m_groupBoxThreshold = new GroupBox();
            this.m_tableLayoutPanelThreshold = new TableLayoutPanel();
            this.m_groupBoxMaxNumPeaks = new GroupBox();
            this.m_tableLayoutPanelMaxNumPeaks = new TableLayoutPanel();
            this.label9 = new Label();
            ((ISupportInitialize)(this.m_bindingSource)).BeginInit();
            this.m_groupBoxThreshold.SuspendLayout();
            this.m_tableLayoutPanelThreshold.SuspendLayout();
            this.m_groupBoxMaxNumPeaks.SuspendLayout();
            this.m_tableLayoutPanelMaxNumPeaks.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_radioButtonAreaPercent
            // 
            this.m_radioButtonAreaPercent.AutoCheck = false;
            resources.ApplyResources(this.m_radioButtonAreaPercent, "m_radioButtonAreaPercent");
            this.m_radioButtonAreaPercent.DataBindings.Add(new Binding("Checked", this.m_bindingSource, "AreaPercent", true, DataSourceUpdateMode.OnPropertyChanged));
            this.m_radioButtonAreaPercent.Name = "m_radioButtonAreaPercent";
            this.m_radioButtonAreaPercent.Click += new EventHandler(this.OnThresholdRadioButtonClick);
            // 
            // m_bindingSource
            // 
            this.m_bindingSource.DataSource = this.m_peakFilter;
            this.m_bindingSource.BindingComplete += new BindingCompleteEventHandler(this.OnBindingSourceBindingComplete);
            // 
            // m_peakFilter
            // 
            this.m_peakFilter.AllowEdit = true;
            this.m_peakFilter.AllowNew = false;
            this.m_peakFilter.AllowRemove = true;
            this.m_peakFilter.BoundObject = null;
            this.m_peakFilter.RaiseListChangedEvents = true;
            // 
            // m_radioButtonAreaAbsolute
            // 
            this.m_radioButtonAreaAbsolute.AutoCheck = false;
            resources.ApplyResources(this.m_radioButtonAreaAbsolute, "m_radioButtonAreaAbsolute");
            this.m_radioButtonAreaAbsolute.DataBindings.Add(new Binding("Checked", this.m_bindingSource, "AreaAbsolute", true, DataSourceUpdateMode.OnPropertyChanged));
            this.m_radioButtonAreaAbsolute.Name = "m_radioButtonAreaAbsolute";
            this.m_radioButtonAreaAbsolute.Click += new EventHandler(this.OnThresholdRadioButtonClick);
            // 
            // m_radioButtonHeightPercent
            // 
            this.m_radioButtonHeightPercent.AutoCheck = false;
            resources.ApplyResources(this.m_radioButtonHeightPercent, "m_radioButtonHeightPercent");
            this.m_radioButtonHeightPercent.DataBindings.Add(new Binding("Checked", this.m_bindingSource, "HeightPercent", true, DataSourceUpdateMode.OnPropertyChanged));
            this.m_radioButtonHeightPercent.Name = "m_radioButtonHeightPercent";
            this.m_radioButtonHeightPercent.Click += new EventHandler(this.OnThresholdRadioButtonClick);
            // 
            // m_radioButtonHeightAbsolute
            // 
            this.m_radioButtonHeightAbsolute.AutoCheck = false;
            resources.ApplyResources(this.m_radioButtonHeightAbsolute, "m_radioButtonHeightAbsolute");
            this.m_radioButtonHeightAbsolute.DataBindings.Add(new Binding("Checked", this.m_bindingSource, "HeightAbsolute", true, DataSourceUpdateMode.OnPropertyChanged));
            this.m_radioButtonHeightAbsolute.Name = "m_radioButtonHeightAbsolute";
            this.m_radioButtonHeightAbsolute.Click += new EventHandler(this.OnThresholdRadioButtonClick);
            // 
            // m_textBoxAreaPercent
            // 
            this.m_textBoxAreaPercent.DataBindings.Add(new Binding("Text", this.m_bindingSource, "AreaPercentValue", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.m_textBoxAreaPercent, "m_textBoxAreaPercent");
            this.m_textBoxAreaPercent.Name = "m_textBoxAreaPercent";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // m_textBoxAreaAbsolute
            // 
            this.m_textBoxAreaAbsolute.DataBindings.Add(new Binding("Text", this.m_bindingSource, "AreaAbsoluteValue", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.m_textBoxAreaAbsolute, "m_textBoxAreaAbsolute");
            this.m_textBoxAreaAbsolute.Name = "m_textBoxAreaAbsolute";
            // 
            // m_textBoxHeightPercent
            // 
            this.m_textBoxHeightPercent.DataBindings.Add(new Binding("Text", this.m_bindingSource, "HeightPercentValue", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.m_textBoxHeightPercent, "m_textBoxHeightPercent");
            this.m_textBoxHeightPercent.Name = "m_textBoxHeightPercent";
            // 
            // m_textBoxHeightAbsolute
            // 
            this.m_textBoxHeightAbsolute.DataBindings.Add(new Binding("Text", this.m_bindingSource, "HeightAbsoluteValue", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.m_textBoxHeightAbsolute, "m_textBoxHeightAbsolute");
            this.m_textBoxHeightAbsolute.Name = "m_textBoxHeightAbsolute";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // m_checkBoxMaxNumPeaks
            // 
            resources.ApplyResources(this.m_checkBoxMaxNumPeaks, "m_checkBoxMaxNumPeaks");
            this.m_checkBoxMaxNumPeaks.DataBindings.Add(new Binding("Checked", this.m_bindingSource, "MaxNumPeaks", true, DataSourceUpdateMode.OnPropertyChanged));
            this.m_checkBoxMaxNumPeaks.Name = "m_checkBoxMaxNumPeaks";
            // 
            // m_textBoxMaxNumPeaks
            // 
            this.m_textBoxMaxNumPeaks.DataBindings.Add(new Binding("Text", this.m_bindingSource, "MaxNumPeaksValue", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.m_textBoxMaxNumPeaks, "m_textBoxMaxNumPeaks");
            this.m_textBoxMaxNumPeaks.Name = "m_textBoxMaxNumPeaks";
            // 
            // m_groupBoxThreshold
            // 
            this.m_groupBoxThreshold.Controls.Add(this.m_tableLayoutPanelThreshold);
            resources.ApplyResources(this.m_groupBoxThreshold, "m_groupBoxThreshold");
            this.m_groupBoxThreshold.Name = "m_groupBoxThreshold";
            this.m_groupBoxThreshold.TabStop = false;
            // 
            // m_tableLayoutPanelThreshold
            // 
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_radioButtonAreaPercent, 0, 2);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label8, 1, 3);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label7, 1, 2);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label5, 1, 0);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label6, 1, 1);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_radioButtonAreaAbsolute, 0, 0);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_textBoxAreaAbsolute, 2, 0);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_radioButtonHeightAbsolute, 0, 1);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_textBoxHeightAbsolute, 2, 1);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label4, 3, 1);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_radioButtonHeightPercent, 0, 3);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_textBoxHeightPercent, 2, 3);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label3, 3, 3);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label1, 3, 2);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.m_textBoxAreaPercent, 2, 2);
            this.m_tableLayoutPanelThreshold.Controls.Add(this.label2, 3, 0);
            resources.ApplyResources(this.m_tableLayoutPanelThreshold, "m_tableLayoutPanelThreshold");
            this.m_tableLayoutPanelThreshold.Name = "m_tableLayoutPanelThreshold";
            // 
            // m_groupBoxMaxNumPeaks
            // 
            this.m_groupBoxMaxNumPeaks.Controls.Add(this.m_tableLayoutPanelMaxNumPeaks);
            resources.ApplyResources(this.m_groupBoxMaxNumPeaks, "m_groupBoxMaxNumPeaks");
            this.m_groupBoxMaxNumPeaks.Name = "m_groupBoxMaxNumPeaks";
            this.m_groupBoxMaxNumPeaks.TabStop = false;
            // 
            // m_tableLayoutPanelMaxNumPeaks
            // 
            this.m_tableLayoutPanelMaxNumPeaks.Controls.Add(this.m_checkBoxMaxNumPeaks, 0, 0);
            this.m_tableLayoutPanelMaxNumPeaks.Controls.Add(this.label9, 2, 0);
            this.m_tableLayoutPanelMaxNumPeaks.Controls.Add(this.m_textBoxMaxNumPeaks, 1, 0);
            resources.ApplyResources(this.m_tableLayoutPanelMaxNumPeaks, "m_tableLayoutPanelMaxNumPeaks");
            this.m_tableLayoutPanelMaxNumPeaks.Name = "m_tableLayoutPanelMaxNumPeaks";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // PeakFilterControl
            // 
            this.Controls.Add(this.m_groupBoxMaxNumPeaks);
            this.Controls.Add(this.m_groupBoxThreshold);
            this.MinimumSize = new Size(410, 196);
            this.Name = "PeakFilterControl";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)(this.m_bindingSource)).EndInit();
            this.m_groupBoxThreshold.ResumeLayout(false);
            this.m_tableLayoutPanelThreshold.ResumeLayout(false);
            this.m_tableLayoutPanelThreshold.PerformLayout();
            this.m_groupBoxMaxNumPeaks.ResumeLayout(false);
            this.m_tableLayoutPanelMaxNumPeaks.ResumeLayout(false);
            this.m_tableLayoutPanelMaxNumPeaks.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
