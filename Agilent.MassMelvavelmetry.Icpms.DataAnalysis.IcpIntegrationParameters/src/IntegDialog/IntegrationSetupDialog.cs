// The integration setup dialog of the method editor: the integrator parameters and the peak filter
// of a compound, edited in the two controls of this folder, with OK, Apply to All, Reset and
// Cancel. A subclass writes the edited sets to its compounds in Apply and ApplyToAll.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IntegDialog
{
    public class IntegrationSetupDialog : Form
    {
        private RteIntegratorParametersControl m_integratorControl;
        private PeakFilterControl m_peakFilterControl;
        private FlowLayoutPanel m_buttonPanel;
        private Button m_buttonOK;
        private Button m_buttonApplyToAll;
        private Button m_buttonReset;
        private Button m_buttonCancel;

        public IntegrationSetupDialog()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            m_integratorControl = new RteIntegratorParametersControl();
            m_peakFilterControl = new PeakFilterControl();
            m_buttonPanel = new FlowLayoutPanel();
            m_buttonOK = new Button();
            m_buttonApplyToAll = new Button();
            m_buttonReset = new Button();
            m_buttonCancel = new Button();
            SuspendLayout();

            m_integratorControl.Dock = DockStyle.Top;
            m_peakFilterControl.Dock = DockStyle.Top;

            m_buttonOK.Text = "OK";
            m_buttonOK.Click += new EventHandler(OnOK);
            m_buttonApplyToAll.Text = "Apply to All";
            m_buttonApplyToAll.AutoSize = true;
            m_buttonApplyToAll.Click += new EventHandler(OnApplyToAll);
            m_buttonReset.Text = "Reset";
            m_buttonReset.Click += new EventHandler(OnReset);
            m_buttonCancel.Text = "Cancel";
            m_buttonCancel.DialogResult = DialogResult.Cancel;

            m_buttonPanel.FlowDirection = FlowDirection.LeftToRight;
            m_buttonPanel.Dock = DockStyle.Bottom;
            m_buttonPanel.Height = 36;
            m_buttonPanel.Controls.AddRange(new Control[] { m_buttonOK, m_buttonApplyToAll, m_buttonReset, m_buttonCancel });

            Controls.Add(m_peakFilterControl);
            Controls.Add(m_integratorControl);
            Controls.Add(m_buttonPanel);
            AcceptButton = m_buttonOK;
            CancelButton = m_buttonCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Integration Setup";
            ClientSize = new Size(620, m_integratorControl.Height + m_peakFilterControl.Height + m_buttonPanel.Height + 8);
            ResumeLayout(false);
        }

        public IPSetRTEIntegrator OriginalRTEIntegrator
        {
            get { return m_integratorControl.OriginalParameters; }
            set { m_integratorControl.OriginalParameters = value; }
        }

        public IPSetRTEIntegrator RTEIntegrator
        {
            get { return m_integratorControl.Parameters; }
            set { m_integratorControl.Parameters = value; }
        }

        public IPSetPeakFilter OriginalPeakFilter
        {
            get { return m_peakFilterControl.OriginalPeakFilter; }
            set { m_peakFilterControl.OriginalPeakFilter = value; }
        }

        public IPSetPeakFilter PeakFilter
        {
            get { return m_peakFilterControl.PeakFilter; }
            set { m_peakFilterControl.PeakFilter = value; }
        }

        /// <summary>Writes the edited sets to the dialog's compound; false keeps the dialog open.</summary>
        protected virtual bool Apply()
        {
            return true;
        }

        /// <summary>Writes the edited sets to every compound the subclass covers.</summary>
        protected virtual void ApplyToAll()
        {
        }

        /// <summary>
        /// The compound attributes the edited sets stand for: the integrator, its parameters as XML,
        /// the peak filter types, the one threshold value (the first of area absolute, area percent,
        /// height absolute, height percent that is set) and the maximum peak count.
        /// </summary>
        protected NameValue[] GetAppliedAttributes()
        {
            List<NameValue> attributes = new List<NameValue>();
            attributes.Add(new NameValue(TargetCompound.Integrator, IntegratorType.General.ToString()));

            StringBuilder builder = new StringBuilder();
            using (StringWriter stringWriter = new StringWriter(builder))
            {
                using (XmlTextWriter writer = new XmlTextWriter(stringWriter))
                {
                    RTEIntegrator.WriteXml(writer);
                }
            }
            attributes.Add(new NameValue(TargetCompound.IntegrationParameters, builder.ToString()));

            IPSetPeakFilter filter = PeakFilter;
            PeakFilterType type = filter.PeakFilter;
            attributes.Add(new NameValue(TargetCompound.PeakFilterThreshold, type.ToString()));

            double thresholdValue = 0;
            if (PeakFilterType.PeakAreaAbsThreshold == (type & PeakFilterType.PeakAreaAbsThreshold))
                thresholdValue = filter.PeakAreaAbsThreshold;
            else if (PeakFilterType.PeakAreaPctThreshold == (type & PeakFilterType.PeakAreaPctThreshold))
                thresholdValue = filter.PeakAreaPctThreshold;
            else if (PeakFilterType.PeakHeightAbsThreshold == (type & PeakFilterType.PeakHeightAbsThreshold))
                thresholdValue = filter.PeakHeightAbsThreshold;
            else if (PeakFilterType.PeakHeightPctThreshold == (type & PeakFilterType.PeakHeightPctThreshold))
                thresholdValue = filter.PeakHeightPctThreshold;
            attributes.Add(new NameValue(TargetCompound.PeakFilterThresholdValue, thresholdValue));
            attributes.Add(new NameValue(TargetCompound.ThresholdNumberOfPeaks, (int)filter.MaximumPeakCount));

            return attributes.ToArray();
        }

        private void OnOK(object sender, EventArgs e)
        {
            if (Apply())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void OnApplyToAll(object sender, EventArgs e)
        {
            ApplyToAll();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnReset(object sender, EventArgs e)
        {
            m_integratorControl.Reset();
            m_peakFilterControl.Reset();
        }
    }
}
