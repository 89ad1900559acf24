/*
 * Reuses the inherited formula-limits editor but moves its inherited text boxes, labels and group
 * boxes, relabels the MS mass error check box, and shrinks the control to 353 by 215 pixels.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis {
    /// <summary>
    /// Formula Calculator method editing control.
    /// </summary>
    public class FormulaCalculatorLimitsControl : FormulaGeneratorLimitsControl {
    #region INITIALIZATION
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FormulaCalculatorLimitsControl() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // Runs whether or not there is a components container, so that the inherited controls
            // and providers are still disposed.
            base.Dispose(disposing);
        }
        /// <summary>
        /// Layout is suspended and the providers are put in BeginInit before any moves, then
        /// resumed afterwards, so the inherited layout is recalculated once with the new positions.
        /// </summary>
        private void InitializeComponent() {
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_WarningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_txtMaxHits
            // 
            this.m_txtMaxHits.Location = new System.Drawing.Point(178, 96);
            // 
            // m_txtMinDBE
            // 
            this.m_txtMinDBE.Location = new System.Drawing.Point(178, 70);
            // 
            // m_txtMaxMSMass
            // 
            this.m_txtMaxMSMass.Location = new System.Drawing.Point(178, 44);
            // 
            // m_txtMinScore
            // 
            this.m_txtMinScore.Location = new System.Drawing.Point(178, 18);
            // 
            // m_chkMaxMSMass
            // 
            this.m_chkMaxMSMass.Size = new System.Drawing.Size(143, 17);
            this.m_chkMaxMSMass.Text = "Maximum MS mass error:";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(241, 72);
            // 
            // m_txtMaxDBE
            // 
            this.m_txtMaxDBE.Location = new System.Drawing.Point(262, 69);
            // 
            // m_ComboMzErrUnits
            // 
            this.m_ComboMzErrUnits.Location = new System.Drawing.Point(262, 43);
            // 
            // m_txtMSMSMassPpm
            // 
            this.m_txtMSMSMassPpm.Location = new System.Drawing.Point(219, 106);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 109);
            // 
            // m_txtMSMSMassMDa
            // 
            this.m_txtMSMSMassMDa.Location = new System.Drawing.Point(93, 106);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(158, 109);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(195, 109);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(288, 109);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(2, -1);
            this.groupBox1.Size = new System.Drawing.Size(345, 130);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(3, 135);
            this.groupBox2.Size = new System.Drawing.Size(345, 74);
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(1, 343);
            // 
            // FormulaCalculatorLimitsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Name = "FormulaCalculatorLimitsControl";
            this.Size = new System.Drawing.Size(353, 215);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_WarningProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
#endregion
}
