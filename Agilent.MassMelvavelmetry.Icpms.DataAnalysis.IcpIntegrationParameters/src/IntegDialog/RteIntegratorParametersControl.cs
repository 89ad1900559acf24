/*
 * A Windows Forms user control that edits one integrator parameter set. A BindingSource reads from
 * a BindingRteIntegratorParameters wrapper, and text boxes, a check box and three combo boxes are
 * bound to properties of the wrapper's bound object; each push to the object goes to an
 * ErrorProvider. Parameters reads and replaces that bound object. OriginalParameters holds a
 * separate set, and Reset clones it back into Parameters.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IntegDialog
{
  /// <summary>
  /// Edits one integrator parameter set through data binding. Every text box and combo box writes
  /// to Parameters on each change, so input errors show beside a field while it is still being
  /// edited.
  /// </summary>
  public class RteIntegratorParametersControl : UserControl
  {
    #region Constants

    /// <summary>
    /// Used as the trace category prefix and also assigned as the control's Name in
    /// InitializeComponent, so changing it renames the control.
    /// </summary>
    private const string CatBase = "RteIntegratorParametersControl";
    /// <summary>
    /// Trace category used only for the verbose binding messages in OnBindingSourceBindingComplete.
    /// </summary>
    private const string CatVerbose = "[VERBOSE] " + CatBase;

    #endregion Constants

    #region Constructors

    /// <summary>
    /// InitializeComponent must run first because it creates components and m_parameters, which the
    /// lines after it use.
    /// </summary>
    public RteIntegratorParametersControl()
    {
      // This call is required by the designer.
      InitializeComponent();

      // Populate default parameters
      m_originalParameters = new PSetRTEIntegrator();
      // The designer leaves BoundObject null. Default sets are assigned here so that the bindings
      // and Reset have a target before either property is assigned.
      m_parameters.BoundObject = new PSetRTEIntegrator();

      // Initialize error provider.
      m_errorProvider = new ErrorProvider(components);
    }

    #endregion Constructors

    #region Properties

    [
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    ]
    public IPSetRTEIntegrator
    OriginalParameters
    {
      // Returns the held reference itself, not a copy.
      get { return (m_originalParameters); }

      set
      {
        // Value must not be null. A null DisplayName is replaced on the caller's object itself.
        if (null == value.DisplayName)
        {
          value.DisplayName = String.Empty;
        }
        m_originalParameters = value;
      }
    }

    [
    Browsable(false),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
    ]
    public IPSetRTEIntegrator
    Parameters
    {
      get { return (m_parameters.BoundObject); }

      set
      {
        // As with OriginalParameters, value must not be null, because DisplayName is read before
        // any assignment.
        if (null == value.DisplayName)
        {
          value.DisplayName = String.Empty;
        }
        // The binding source uses this wrapper as its data source, so the controls edit whatever
        // object is assigned here.
        m_parameters.BoundObject = value;
      }
    }

    #endregion

    #region Methods

    public void
    Reset()
    {
      // Parameters receives a clone rather than the original reference, so the edited object is a
      // different instance from the one Reset reads.
      if (m_originalParameters != null)
      {
        // Assigns through the Parameters setter, so the same DisplayName rule applies to the
        // clone.
        Parameters = m_originalParameters.Clone();
      }
    }

    #region Private Methods
    private void
    OnBindingSourceBindingComplete(object sender, BindingCompleteEventArgs e)
    {
      if (ts.TraceVerbose)
      {
        Trace.WriteLine(
          String.Format(
            CultureInfo.InvariantCulture,
            "CompleteContext: {0}, CompleteState: {1}",
            e.BindingCompleteContext,
            e.BindingCompleteState),
            CatVerbose);
      }

      // DataError and Exception both put ErrorText on the failing control. Success clears that
      // control's error, so each field's icon reflects only its latest push.
      switch (e.BindingCompleteState)
      {
        // Every binding pushes on each property change, so a half-typed text value can show an
        // error icon until the text converts.
        case BindingCompleteState.Exception:
        case BindingCompleteState.DataError:
          {
            // Get details of the error.
            string _errorMessage = e.ErrorText;

            // Bind error icon to control to notify user of problem.
            m_errorProvider.SetError(e.Binding.Control, _errorMessage);
            break;
          }
        case BindingCompleteState.Success:
          {
            // Unbind error icon from control.
            m_errorProvider.SetError(e.Binding.Control, null);
            break;
          }
      }

      // The binding is never cancelled for any state. The error provider is the only feedback.
      e.Cancel = false;
    }
    #endregion Private Methods

    #endregion Methods

    #region IDisposable Members

    protected override void
    Dispose(bool disposing)
    {
      // m_errorProvider, the binding source, the wrapper and the option lists were all created
      // with components as their container, so disposing it also disposes them.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion IDisposable Members

    #region Private data

    #region Private Methods
    #region Designer generated code

    /// <summary>Required method for Designer support. Do not modify
    ///   the contents of this method with the code editor.</summary>
    private void
    InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RteIntegratorParametersControl));
      this.m_parameters = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IntegDialog.BindingRteIntegratorParameters(this.components);
      this.m_peakLocationTypes = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IntegDialog.PeakLocationTypeOptions(this.components);
      this.m_detectionFilteringTypes = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IntegDialog.DetectionFilteringTypeOptions(this.components);
      this.m_baselinePreferenceTypes = new Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IntegDialog.BaselinePreferenceTypeOptions(this.components);
      this.m_groupBoxDetector = new System.Windows.Forms.GroupBox();
      this.m_tableLayoutPanelDetector = new System.Windows.Forms.TableLayoutPanel();
      this.m_comboBoxPeakLocation = new System.Windows.Forms.ComboBox();
      this.m_bindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.m_labelDataPointSampling = new System.Windows.Forms.Label();
      this.m_labelDetectionFiltering = new System.Windows.Forms.Label();
      this.m_labelPeakLocation = new System.Windows.Forms.Label();
      this.m_labelStartThreshold = new System.Windows.Forms.Label();
      this.m_labelStopThreshold = new System.Windows.Forms.Label();
      this.m_comboBoxDetectionFiltering = new System.Windows.Forms.ComboBox();
      this.m_textBoxDataPointSampling = new System.Windows.Forms.TextBox();
      this.m_textBoxStartThreshold = new System.Windows.Forms.TextBox();
      this.m_textBoxStopThreshold = new System.Windows.Forms.TextBox();
      this.m_checkBoxSmoothing = new System.Windows.Forms.CheckBox();
      this.m_groupBoxBaselineAllocation = new System.Windows.Forms.GroupBox();
      this.m_tableLayoutPanelBaselineAllocation = new System.Windows.Forms.TableLayoutPanel();
      this.m_labelPercent = new System.Windows.Forms.Label();
      this.m_textBoxBaselineReset = new System.Windows.Forms.TextBox();
      this.m_textBoxBaselineValley = new System.Windows.Forms.TextBox();
      this.m_comboBoxBaselinePreference = new System.Windows.Forms.ComboBox();
      this.m_labelBaselineReset = new System.Windows.Forms.Label();
      this.m_label1 = new System.Windows.Forms.Label();
      this.m_label2 = new System.Windows.Forms.Label();
      this.m_labelBaselinePreference = new System.Windows.Forms.Label();
      this.m_labelBaselineValley = new System.Windows.Forms.Label();
      this.m_groupBoxDetector.SuspendLayout();
      this.m_tableLayoutPanelDetector.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).BeginInit();
      this.m_groupBoxBaselineAllocation.SuspendLayout();
      this.m_tableLayoutPanelBaselineAllocation.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_parameters
      // 
      this.m_parameters.AllowEdit = true;
      this.m_parameters.AllowNew = false;
      this.m_parameters.AllowRemove = true;
      this.m_parameters.BoundObject = null;
      this.m_parameters.RaiseListChangedEvents = true;
      // 
      // m_peakLocationTypes
      // 
      this.m_peakLocationTypes.Capacity = 4;
      // 
      // m_detectionFilteringTypes
      // 
      this.m_detectionFilteringTypes.Capacity = 4;
      // 
      // m_baselinePreferenceTypes
      // 
      this.m_baselinePreferenceTypes.Capacity = 4;
      // 
      // m_groupBoxDetector
      // 
      this.m_groupBoxDetector.Controls.Add(this.m_tableLayoutPanelDetector);
      resources.ApplyResources(this.m_groupBoxDetector, "m_groupBoxDetector");
      this.m_groupBoxDetector.Name = "m_groupBoxDetector";
      this.m_groupBoxDetector.TabStop = false;
      // 
      // m_tableLayoutPanelDetector
      // 
      this.m_tableLayoutPanelDetector.Controls.Add(this.m_comboBoxPeakLocation, 3, 2);
      this.m_tableLayoutPanelDetector.Controls.Add(this.m_labelDataPointSampling, 0, 0);
      this.m_tableLayoutPanelDetector.Controls.Add(this.m_labelDetectionFiltering, 0, 2);
      this.m_tableLayoutPanelDetector.Controls.Add(this.m_labelPeakLocation, 2, 2);
      this.m_tableLayoutPanelDetector.Controls.Add(this.m_labelStartThreshold, 2, 0);
      this.m_tableLayoutPanelDetector.Controls.Add(this.m_labelStopThreshold, 2, 1);
      this.m_tableLayoutPanelDetector.Controls.Add(this.m_comboBoxDetectionFiltering, 1, 2);
      this.m_tableLayoutPanelDetector.Controls.Add(this.m_textBoxDataPointSampling, 1, 0);
      this.m_tableLayoutPanelDetector.Controls.Add(this.m_textBoxStartThreshold, 3, 0);
      this.m_tableLayoutPanelDetector.Controls.Add(this.m_textBoxStopThreshold, 3, 1);
      this.m_tableLayoutPanelDetector.Controls.Add(this.m_checkBoxSmoothing, 0, 1);
      resources.ApplyResources(this.m_tableLayoutPanelDetector, "m_tableLayoutPanelDetector");
      this.m_tableLayoutPanelDetector.Name = "m_tableLayoutPanelDetector";
      // 
      // m_comboBoxPeakLocation
      // 
      this.m_comboBoxPeakLocation.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.m_bindingSource, "PeakLocation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.m_comboBoxPeakLocation.DataSource = this.m_peakLocationTypes;
      this.m_comboBoxPeakLocation.DisplayMember = "DisplayText";
      this.m_comboBoxPeakLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_comboBoxPeakLocation.FormattingEnabled = true;
      resources.ApplyResources(this.m_comboBoxPeakLocation, "m_comboBoxPeakLocation");
      this.m_comboBoxPeakLocation.Name = "m_comboBoxPeakLocation";
      this.m_comboBoxPeakLocation.ValueMember = "Value";
      // 
      // m_bindingSource
      // 
      this.m_bindingSource.DataSource = this.m_parameters;
      this.m_bindingSource.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(this.OnBindingSourceBindingComplete);
      // 
      // m_labelDataPointSampling
      // 
      resources.ApplyResources(this.m_labelDataPointSampling, "m_labelDataPointSampling");
      this.m_labelDataPointSampling.Name = "m_labelDataPointSampling";
      // 
      // m_labelDetectionFiltering
      // 
      resources.ApplyResources(this.m_labelDetectionFiltering, "m_labelDetectionFiltering");
      this.m_labelDetectionFiltering.Name = "m_labelDetectionFiltering";
      // 
      // m_labelPeakLocation
      // 
      resources.ApplyResources(this.m_labelPeakLocation, "m_labelPeakLocation");
      this.m_labelPeakLocation.Name = "m_labelPeakLocation";
      // 
      // m_labelStartThreshold
      // 
      resources.ApplyResources(this.m_labelStartThreshold, "m_labelStartThreshold");
      this.m_labelStartThreshold.Name = "m_labelStartThreshold";
      // 
      // m_labelStopThreshold
      // 
      resources.ApplyResources(this.m_labelStopThreshold, "m_labelStopThreshold");
      this.m_labelStopThreshold.Name = "m_labelStopThreshold";
      // 
      // m_comboBoxDetectionFiltering
      // 
      this.m_comboBoxDetectionFiltering.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.m_bindingSource, "DetectionFiltering", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.m_comboBoxDetectionFiltering.DataSource = this.m_detectionFilteringTypes;
      this.m_comboBoxDetectionFiltering.DisplayMember = "DisplayText";
      this.m_comboBoxDetectionFiltering.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_comboBoxDetectionFiltering.FormattingEnabled = true;
      resources.ApplyResources(this.m_comboBoxDetectionFiltering, "m_comboBoxDetectionFiltering");
      this.m_comboBoxDetectionFiltering.Name = "m_comboBoxDetectionFiltering";
      this.m_comboBoxDetectionFiltering.ValueMember = "Value";
      // 
      // m_textBoxDataPointSampling
      // 
      this.m_textBoxDataPointSampling.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "DataPointSampling", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.m_textBoxDataPointSampling, "m_textBoxDataPointSampling");
      this.m_textBoxDataPointSampling.Name = "m_textBoxDataPointSampling";
      // 
      // m_textBoxStartThreshold
      // 
      this.m_textBoxStartThreshold.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "StartThreshold", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.m_textBoxStartThreshold, "m_textBoxStartThreshold");
      this.m_textBoxStartThreshold.Name = "m_textBoxStartThreshold";
      // 
      // m_textBoxStopThreshold
      // 
      this.m_textBoxStopThreshold.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "StopThreshold", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.m_textBoxStopThreshold, "m_textBoxStopThreshold");
      this.m_textBoxStopThreshold.Name = "m_textBoxStopThreshold";
      // 
      // m_checkBoxSmoothing
      // 
      resources.ApplyResources(this.m_checkBoxSmoothing, "m_checkBoxSmoothing");
      this.m_tableLayoutPanelDetector.SetColumnSpan(this.m_checkBoxSmoothing, 2);
      this.m_checkBoxSmoothing.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.m_bindingSource, "Smoothing", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.m_checkBoxSmoothing.Name = "m_checkBoxSmoothing";
      // 
      // m_groupBoxBaselineAllocation
      // 
      this.m_groupBoxBaselineAllocation.Controls.Add(this.m_tableLayoutPanelBaselineAllocation);
      resources.ApplyResources(this.m_groupBoxBaselineAllocation, "m_groupBoxBaselineAllocation");
      this.m_groupBoxBaselineAllocation.MinimumSize = new System.Drawing.Size(430, 103);
      this.m_groupBoxBaselineAllocation.Name = "m_groupBoxBaselineAllocation";
      this.m_groupBoxBaselineAllocation.TabStop = false;
      // 
      // m_tableLayoutPanelBaselineAllocation
      // 
      resources.ApplyResources(this.m_tableLayoutPanelBaselineAllocation, "m_tableLayoutPanelBaselineAllocation");
      this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_labelPercent, 3, 1);
      this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_textBoxBaselineReset, 2, 0);
      this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_textBoxBaselineValley, 2, 1);
      this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_comboBoxBaselinePreference, 2, 2);
      this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_labelBaselineReset, 0, 0);
      this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_label1, 1, 0);
      this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_label2, 1, 1);
      this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_labelBaselinePreference, 0, 2);
      this.m_tableLayoutPanelBaselineAllocation.Controls.Add(this.m_labelBaselineValley, 0, 1);
      this.m_tableLayoutPanelBaselineAllocation.Name = "m_tableLayoutPanelBaselineAllocation";
      // 
      // m_labelPercent
      // 
      resources.ApplyResources(this.m_labelPercent, "m_labelPercent");
      this.m_labelPercent.Name = "m_labelPercent";
      // 
      // m_textBoxBaselineReset
      // 
      this.m_textBoxBaselineReset.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "BaselineReset", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.m_textBoxBaselineReset, "m_textBoxBaselineReset");
      this.m_textBoxBaselineReset.Name = "m_textBoxBaselineReset";
      // 
      // m_textBoxBaselineValley
      // 
      this.m_textBoxBaselineValley.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.m_bindingSource, "BaselineValley", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.m_textBoxBaselineValley, "m_textBoxBaselineValley");
      this.m_textBoxBaselineValley.Name = "m_textBoxBaselineValley";
      // 
      // m_comboBoxBaselinePreference
      // 
      this.m_tableLayoutPanelBaselineAllocation.SetColumnSpan(this.m_comboBoxBaselinePreference, 2);
      this.m_comboBoxBaselinePreference.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.m_bindingSource, "BaselinePreference", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.m_comboBoxBaselinePreference.DataSource = this.m_baselinePreferenceTypes;
      this.m_comboBoxBaselinePreference.DisplayMember = "DisplayText";
      this.m_comboBoxBaselinePreference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_comboBoxBaselinePreference.FormattingEnabled = true;
      resources.ApplyResources(this.m_comboBoxBaselinePreference, "m_comboBoxBaselinePreference");
      this.m_comboBoxBaselinePreference.Name = "m_comboBoxBaselinePreference";
      this.m_comboBoxBaselinePreference.ValueMember = "Value";
      // 
      // m_labelBaselineReset
      // 
      resources.ApplyResources(this.m_labelBaselineReset, "m_labelBaselineReset");
      this.m_labelBaselineReset.Name = "m_labelBaselineReset";
      // 
      // m_label1
      // 
      resources.ApplyResources(this.m_label1, "m_label1");
      this.m_label1.Name = "m_label1";
      // 
      // m_label2
      // 
      resources.ApplyResources(this.m_label2, "m_label2");
      this.m_label2.Name = "m_label2";
      // 
      // m_labelBaselinePreference
      // 
      resources.ApplyResources(this.m_labelBaselinePreference, "m_labelBaselinePreference");
      this.m_labelBaselinePreference.Name = "m_labelBaselinePreference";
      // 
      // m_labelBaselineValley
      // 
      resources.ApplyResources(this.m_labelBaselineValley, "m_labelBaselineValley");
      this.m_labelBaselineValley.Name = "m_labelBaselineValley";
      // 
      // RteIntegratorParametersControl
      // 
      this.Controls.Add(this.m_groupBoxBaselineAllocation);
      this.Controls.Add(this.m_groupBoxDetector);
      this.MinimumSize = new System.Drawing.Size(454, 214);
      this.Name = RteIntegratorParametersControl.CatBase;
      resources.ApplyResources(this, "$this");
      this.m_groupBoxDetector.ResumeLayout(false);
      this.m_tableLayoutPanelDetector.ResumeLayout(false);
      this.m_tableLayoutPanelDetector.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_bindingSource)).EndInit();
      this.m_groupBoxBaselineAllocation.ResumeLayout(false);
      this.m_tableLayoutPanelBaselineAllocation.ResumeLayout(false);
      this.m_tableLayoutPanelBaselineAllocation.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion Designer generated code

    #endregion Private Methods

    /// <summary>
    /// Created in the constructor with the components container, so Dispose releases it.
    /// </summary>
    private ErrorProvider m_errorProvider = null;
    /// <summary>
    /// Kept apart from the bound object. In this class only Reset reads it, and it is used as the
    /// source of a fresh Parameters clone.
    /// </summary>
    private IPSetRTEIntegrator m_originalParameters = null;
    /// <summary>Required designer variable.</summary>
    private System.ComponentModel.IContainer components = null;
    private GroupBox m_groupBoxDetector;
    private Label m_labelDataPointSampling;
    /// <summary>
    /// Supplies the peak-location items. The combo shows each item's DisplayText and writes its
    /// Value to PeakLocation through SelectedValue.
    /// </summary>
    private PeakLocationTypeOptions m_peakLocationTypes = null;
    #endregion Private data
    private Label m_labelPeakLocation;
    private Label m_labelStartThreshold;
    private Label m_labelDetectionFiltering;
    private ComboBox m_comboBoxDetectionFiltering;
    private DetectionFilteringTypeOptions m_detectionFilteringTypes = null;
    private CheckBox m_checkBoxSmoothing;
    private GroupBox m_groupBoxBaselineAllocation;
    private ComboBox m_comboBoxBaselinePreference;
    private BaselinePreferenceTypeOptions m_baselinePreferenceTypes = null;
    private Label m_labelBaselinePreference;
    private Label m_labelBaselineValley;
    private Label m_labelBaselineReset;
    private Label m_labelPercent;
    private TableLayoutPanel m_tableLayoutPanelDetector;
    private Label m_labelStopThreshold;
    private TextBox m_textBoxDataPointSampling;
    private TableLayoutPanel m_tableLayoutPanelBaselineAllocation;
    private TextBox m_textBoxBaselineReset;
    private TextBox m_textBoxStartThreshold;
    private TextBox m_textBoxStopThreshold;
    private TextBox m_textBoxBaselineValley;
    private ComboBox m_comboBoxPeakLocation;
    private Label m_label1;
    private Label m_label2;
    /// <summary>
    /// Every bound control goes through this source. Its BindingComplete event drives the error
    /// icons.
    /// </summary>
    private BindingSource m_bindingSource;
    /// <summary>
    /// Wrapper that the binding source reads. Its BoundObject is the parameter set under edit and
    /// is what the Parameters property exposes.
    /// </summary>
    private BindingRteIntegratorParameters m_parameters;
  }
}
