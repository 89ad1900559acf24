using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The layout of the spectrum display panel: precision, pane counts, peak labels, plot lines
    /// and the selected-ion symbols, one group each. The handlers are attached by
    /// AssignEventHandlers.
    /// </summary>
    public partial class SpecDisplayControl
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox2 = new GroupBox();
            this.m_LabelPrec = new Label();
            this.m_UpDownPrecValue = new NumericUpDown();
            this.label5 = new Label();
            this.m_UpDownPrecMassValue = new NumericUpDown();
            this.groupBox3 = new GroupBox();
            this.M_LabelPanes = new Label();
            this.m_LabelPreview = new Label();
            this.m_UpDownPanesPreview = new NumericUpDown();
            this.m_LabelResults = new Label();
            this.m_UpDownPanesResults = new NumericUpDown();
            this.groupBox4 = new GroupBox();
            this.m_LabelPkLbl = new Label();
            this.label6 = new Label();
            this.m_ComboPriPeakLbl = new ComboBox();
            this.m_ComboSecPeakLbl = new ComboBox();
            this.m_ChkBoxLblTopPlot = new CheckBox();
            this.m_ChkBoxAllowOvrlpwthOthLbl = new CheckBox();
            this.m_ChkBoxVerticalLbls = new CheckBox();
            this.m_LabelPlotLines = new Label();
            this.m_ComboPlotLines = new ComboBox();
            this.groupBox5 = new GroupBox();
            this.m_chkBoxMSSelectedIon = new CheckBox();
            this.label1 = new Label();
            this.m_ColorCmbMSSelectedIon = new ColorComboBox();
            this.label2 = new Label();
            this.groupBox6 = new GroupBox();
            this.m_chkBoxMSMSPrecursorIon = new CheckBox();
            this.label3 = new Label();
            this.m_ColorCmbMSMSPrecursorIon = new ColorComboBox();
            this.label4 = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPrecValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPrecMassValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPanesPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPanesResults)).BeginInit();
            this.SuspendLayout();
            //
            // groupBox2: precision
            //
            this.groupBox2.Text = "Precision";
            this.groupBox2.Location = new Point(3, 3);
            this.groupBox2.Size = new Size(380, 75);
            this.m_LabelPrec.Text = "Abundance decimal places:";
            this.m_LabelPrec.Location = new Point(10, 22);
            this.m_LabelPrec.Size = new Size(200, 20);
            this.m_UpDownPrecValue.Location = new Point(220, 20);
            this.m_UpDownPrecValue.Size = new Size(60, 20);
            this.label5.Text = "m/z decimal places:";
            this.label5.Location = new Point(10, 48);
            this.label5.Size = new Size(200, 20);
            this.m_UpDownPrecMassValue.Location = new Point(220, 46);
            this.m_UpDownPrecMassValue.Size = new Size(60, 20);
            this.groupBox2.Controls.AddRange(new Control[] { this.m_LabelPrec, this.m_UpDownPrecValue, this.label5, this.m_UpDownPrecMassValue });
            //
            // groupBox3: number of panes
            //
            this.groupBox3.Text = "Panes";
            this.groupBox3.Location = new Point(3, 84);
            this.groupBox3.Size = new Size(380, 75);
            this.M_LabelPanes.Text = "Maximum number of panes";
            this.M_LabelPanes.Location = new Point(10, 18);
            this.M_LabelPanes.Size = new Size(200, 16);
            this.m_LabelPreview.Text = "Preview:";
            this.m_LabelPreview.Location = new Point(10, 42);
            this.m_LabelPreview.Size = new Size(60, 20);
            this.m_UpDownPanesPreview.Location = new Point(75, 40);
            this.m_UpDownPanesPreview.Size = new Size(60, 20);
            this.m_LabelResults.Text = "Results:";
            this.m_LabelResults.Location = new Point(160, 42);
            this.m_LabelResults.Size = new Size(60, 20);
            this.m_UpDownPanesResults.Location = new Point(225, 40);
            this.m_UpDownPanesResults.Size = new Size(60, 20);
            this.groupBox3.Controls.AddRange(new Control[] { this.M_LabelPanes, this.m_LabelPreview, this.m_UpDownPanesPreview, this.m_LabelResults, this.m_UpDownPanesResults });
            //
            // groupBox4: peak labels and plot lines
            //
            this.groupBox4.Text = "Peak labels";
            this.groupBox4.Location = new Point(3, 165);
            this.groupBox4.Size = new Size(380, 180);
            this.m_LabelPkLbl.Text = "Primary label:";
            this.m_LabelPkLbl.Location = new Point(10, 22);
            this.m_LabelPkLbl.Size = new Size(110, 20);
            this.m_ComboPriPeakLbl.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_ComboPriPeakLbl.Location = new Point(125, 19);
            this.m_ComboPriPeakLbl.Size = new Size(240, 21);
            this.label6.Text = "Secondary label:";
            this.label6.Location = new Point(10, 49);
            this.label6.Size = new Size(110, 20);
            this.m_ComboSecPeakLbl.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_ComboSecPeakLbl.Location = new Point(125, 46);
            this.m_ComboSecPeakLbl.Size = new Size(240, 21);
            this.m_ChkBoxLblTopPlot.Text = "Label top plot only";
            this.m_ChkBoxLblTopPlot.Location = new Point(10, 74);
            this.m_ChkBoxLblTopPlot.Size = new Size(250, 20);
            this.m_ChkBoxAllowOvrlpwthOthLbl.Text = "Allow labels to overlap other labels";
            this.m_ChkBoxAllowOvrlpwthOthLbl.Location = new Point(10, 96);
            this.m_ChkBoxAllowOvrlpwthOthLbl.Size = new Size(300, 20);
            this.m_ChkBoxVerticalLbls.Text = "Vertical labels";
            this.m_ChkBoxVerticalLbls.Location = new Point(10, 118);
            this.m_ChkBoxVerticalLbls.Size = new Size(250, 20);
            this.m_LabelPlotLines.Text = "Plot lines:";
            this.m_LabelPlotLines.Location = new Point(10, 150);
            this.m_LabelPlotLines.Size = new Size(110, 18);
            this.m_ComboPlotLines.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_ComboPlotLines.Location = new Point(125, 147);
            this.m_ComboPlotLines.Size = new Size(240, 21);
            this.groupBox4.Controls.AddRange(new Control[] { this.m_LabelPkLbl, this.m_ComboPriPeakLbl, this.label6, this.m_ComboSecPeakLbl,
                this.m_ChkBoxLblTopPlot, this.m_ChkBoxAllowOvrlpwthOthLbl, this.m_ChkBoxVerticalLbls, this.m_LabelPlotLines, this.m_ComboPlotLines });
            //
            // groupBox5: MS selected ion symbol
            //
            this.groupBox5.Text = "MS selected ion";
            this.groupBox5.Location = new Point(3, 351);
            this.groupBox5.Size = new Size(380, 50);
            this.m_chkBoxMSSelectedIon.Text = "Fill symbol";
            this.m_chkBoxMSSelectedIon.Location = new Point(10, 20);
            this.m_chkBoxMSSelectedIon.Size = new Size(110, 20);
            this.label1.Text = "Color:";
            this.label1.Location = new Point(130, 22);
            this.label1.Size = new Size(45, 18);
            this.m_ColorCmbMSSelectedIon.Location = new Point(180, 19);
            this.m_ColorCmbMSSelectedIon.Size = new Size(150, 21);
            this.label2.Location = new Point(335, 22);
            this.label2.Size = new Size(35, 18);
            this.groupBox5.Controls.AddRange(new Control[] { this.m_chkBoxMSSelectedIon, this.label1, this.m_ColorCmbMSSelectedIon, this.label2 });
            //
            // groupBox6: MS/MS precursor ion symbol
            //
            this.groupBox6.Text = "MS/MS precursor ion";
            this.groupBox6.Location = new Point(3, 407);
            this.groupBox6.Size = new Size(380, 50);
            this.m_chkBoxMSMSPrecursorIon.Text = "Fill symbol";
            this.m_chkBoxMSMSPrecursorIon.Location = new Point(10, 20);
            this.m_chkBoxMSMSPrecursorIon.Size = new Size(110, 20);
            this.label3.Text = "Color:";
            this.label3.Location = new Point(130, 22);
            this.label3.Size = new Size(45, 18);
            this.m_ColorCmbMSMSPrecursorIon.Location = new Point(180, 19);
            this.m_ColorCmbMSMSPrecursorIon.Size = new Size(150, 21);
            this.label4.Location = new Point(335, 22);
            this.label4.Size = new Size(35, 18);
            this.groupBox6.Controls.AddRange(new Control[] { this.m_chkBoxMSMSPrecursorIon, this.label3, this.m_ColorCmbMSMSPrecursorIon, this.label4 });
            //
            // SpecDisplayControl
            //
            this.Controls.AddRange(new Control[] { this.groupBox2, this.groupBox3, this.groupBox4, this.groupBox5, this.groupBox6 });
            this.Name = "SpecDisplayControl";
            this.Size = new Size(390, 465);
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPrecValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPrecMassValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPanesPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_UpDownPanesResults)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
