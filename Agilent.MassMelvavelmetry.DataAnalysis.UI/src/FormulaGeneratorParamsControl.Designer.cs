using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    partial class FormulaGeneratorParamsControl
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_ComboNitrogenRule = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_ComboNegChargeCarrier = new System.Windows.Forms.ComboBox();
            this.m_ComboPosChargeCarrier = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.m_TextElement = new System.Windows.Forms.TextBox();
            this.m_BtnDelete = new System.Windows.Forms.Button();
            this.m_BtnAdd = new System.Windows.Forms.Button();
            this.m_TableElementLimits = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TableElementLimits)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.m_ComboNitrogenRule);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.m_ComboNegChargeCarrier);
            this.groupBox1.Controls.Add(this.m_ComboPosChargeCarrier);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(372, 77);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Charge carrier to be assumed if not known";
            // 
            // m_ComboNitrogenRule
            // 
            this.m_ComboNitrogenRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ComboNitrogenRule.FormattingEnabled = true;
            this.m_ComboNitrogenRule.Location = new System.Drawing.Point(168, 45);
            this.m_ComboNitrogenRule.Name = "m_ComboNitrogenRule";
            this.m_ComboNitrogenRule.Size = new System.Drawing.Size(185, 21);
            this.m_ComboNitrogenRule.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(114, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Allowed electron state:";
            // 
            // m_ComboNegChargeCarrier
            // 
            this.m_ComboNegChargeCarrier.FormattingEnabled = true;
            this.m_ComboNegChargeCarrier.Location = new System.Drawing.Point(273, 18);
            this.m_ComboNegChargeCarrier.Name = "m_ComboNegChargeCarrier";
            this.m_ComboNegChargeCarrier.Size = new System.Drawing.Size(80, 21);
            this.m_ComboNegChargeCarrier.TabIndex = 2;
            // 
            // m_ComboPosChargeCarrier
            // 
            this.m_ComboPosChargeCarrier.FormattingEnabled = true;
            this.m_ComboPosChargeCarrier.Location = new System.Drawing.Point(88, 18);
            this.m_ComboPosChargeCarrier.Name = "m_ComboPosChargeCarrier";
            this.m_ComboPosChargeCarrier.Size = new System.Drawing.Size(80, 21);
            this.m_ComboPosChargeCarrier.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(183, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Negative ions:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Positive ions:";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(3, 386);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(332, 56);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Nitrogen Rule";
            this.groupBox2.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.m_TextElement);
            this.groupBox3.Controls.Add(this.m_BtnDelete);
            this.groupBox3.Controls.Add(this.m_BtnAdd);
            this.groupBox3.Controls.Add(this.m_TableElementLimits);
            this.groupBox3.Location = new System.Drawing.Point(3, 83);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(372, 220);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Elements and limits";
            // 
            // m_TextElement
            // 
            this.m_TextElement.Location = new System.Drawing.Point(7, 190);
            this.m_TextElement.Name = "m_TextElement";
            this.m_TextElement.Size = new System.Drawing.Size(103, 20);
            this.m_TextElement.TabIndex = 4;
            // 
            // m_BtnDelete
            // 
            this.m_BtnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnDelete.Location = new System.Drawing.Point(174, 190);
            this.m_BtnDelete.Name = "m_BtnDelete";
            this.m_BtnDelete.Size = new System.Drawing.Size(28, 23);
            this.m_BtnDelete.TabIndex = 6;
            this.m_BtnDelete.UseVisualStyleBackColor = true;
            this.m_BtnDelete.Click += new System.EventHandler(this.m_BtnDelete_Click);
            // 
            // m_BtnAdd
            // 
            this.m_BtnAdd.Font = new System.Drawing.Font("Impact", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_BtnAdd.Location = new System.Drawing.Point(128, 190);
            this.m_BtnAdd.Name = "m_BtnAdd";
            this.m_BtnAdd.Size = new System.Drawing.Size(28, 23);
            this.m_BtnAdd.TabIndex = 5;
            this.m_BtnAdd.Text = "+";
            this.m_BtnAdd.UseVisualStyleBackColor = true;
            this.m_BtnAdd.Click += new System.EventHandler(this.m_BtnAdd_Click);
            // 
            // m_TableElementLimits
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.m_TableElementLimits.DisplayLayout.Appearance = appearance1;
            this.m_TableElementLimits.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.m_TableElementLimits.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.m_TableElementLimits.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            this.m_TableElementLimits.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
            this.m_TableElementLimits.DisplayLayout.EmptyRowSettings.Style = Infragistics.Win.UltraWinGrid.EmptyRowStyle.AutoFill;
            appearance2.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Window;
            this.m_TableElementLimits.DisplayLayout.GroupByBox.Appearance = appearance2;
            appearance3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.m_TableElementLimits.DisplayLayout.GroupByBox.BandLabelAppearance = appearance3;
            this.m_TableElementLimits.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.m_TableElementLimits.DisplayLayout.GroupByBox.Hidden = true;
            appearance4.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.m_TableElementLimits.DisplayLayout.GroupByBox.PromptAppearance = appearance4;
            this.m_TableElementLimits.DisplayLayout.MaxColScrollRegions = 1;
            this.m_TableElementLimits.DisplayLayout.MaxRowScrollRegions = 1;
            this.m_TableElementLimits.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.m_TableElementLimits.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Free;
            this.m_TableElementLimits.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            this.m_TableElementLimits.DisplayLayout.Override.CardAreaAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.Color.Silver;
            appearance6.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.m_TableElementLimits.DisplayLayout.Override.CellAppearance = appearance6;
            this.m_TableElementLimits.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.m_TableElementLimits.DisplayLayout.Override.CellPadding = 0;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance7.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance7.BorderColor = System.Drawing.SystemColors.Window;
            this.m_TableElementLimits.DisplayLayout.Override.GroupByRowAppearance = appearance7;
            appearance8.TextHAlignAsString = "Left";
            this.m_TableElementLimits.DisplayLayout.Override.HeaderAppearance = appearance8;
            this.m_TableElementLimits.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
            appearance9.BackColor = System.Drawing.SystemColors.Window;
            appearance9.BorderColor = System.Drawing.Color.Silver;
            this.m_TableElementLimits.DisplayLayout.Override.RowAppearance = appearance9;
            this.m_TableElementLimits.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
            this.m_TableElementLimits.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.m_TableElementLimits.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Free;
            appearance10.BackColor = System.Drawing.SystemColors.ControlLight;
            this.m_TableElementLimits.DisplayLayout.Override.TemplateAddRowAppearance = appearance10;
            this.m_TableElementLimits.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.m_TableElementLimits.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.m_TableElementLimits.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.m_TableElementLimits.Location = new System.Drawing.Point(7, 21);
            this.m_TableElementLimits.Name = "m_TableElementLimits";
            this.m_TableElementLimits.Size = new System.Drawing.Size(326, 160);
            this.m_TableElementLimits.TabIndex = 3;
            this.m_TableElementLimits.Text = "ultraGrid1";
            // 
            // FormulaGeneratorParamsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "FormulaGeneratorParamsControl";
            this.Size = new System.Drawing.Size(382, 308);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_TableElementLimits)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.GroupBox groupBox1;
        protected internal System.Windows.Forms.Label label1;
        protected internal System.Windows.Forms.Label label2;
        protected internal System.Windows.Forms.ComboBox m_ComboNegChargeCarrier;
        protected internal System.Windows.Forms.ComboBox m_ComboPosChargeCarrier;
        protected internal System.Windows.Forms.GroupBox groupBox2;
        protected internal System.Windows.Forms.ComboBox m_ComboNitrogenRule;
        protected internal System.Windows.Forms.GroupBox groupBox3;
        protected internal Infragistics.Win.UltraWinGrid.UltraGrid m_TableElementLimits;
        protected internal System.Windows.Forms.Button m_BtnAdd;
        protected internal System.Windows.Forms.Button m_BtnDelete;
        protected internal TextBox m_TextElement;
        protected internal Label label3;
    }
}
