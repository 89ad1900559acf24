namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	partial class FormulaCalculatorParamsControl
	{
		/// <summary>
		/// IContainer for disposal of components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox m_ComboMass;
		private System.Windows.Forms.ComboBox m_ComboCharge;

		#region Component Designer generated code

		/// <summary>
		/// Initializes the component.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance _TableElement = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _CardArea = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _Cell = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _GroupByRow = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _Header = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _Row = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance _AddRow = new Infragistics.Win.Appearance();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.m_ComboCharge = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.m_ComboMass = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.m_TableElementLimits)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(5, 85);
			this.groupBox1.Size = new System.Drawing.Size(346, 77);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.Text = "Charge carrier";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(170, 21);
			// 
			// m_ComboNegChargeCarrier
			// 
			this.m_ComboNegChargeCarrier.Location = new System.Drawing.Point(247, 18);
			this.m_ComboNegChargeCarrier.TabIndex = 3;
			// 
			// m_ComboPosChargeCarrier
			// 
			this.m_ComboPosChargeCarrier.Location = new System.Drawing.Point(75, 18);
			this.m_ComboPosChargeCarrier.Size = new System.Drawing.Size(79, 21);
			this.m_ComboPosChargeCarrier.TabIndex = 2;
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(37, 482);
			this.groupBox2.Size = new System.Drawing.Size(329, 55);
			this.groupBox2.TabIndex = 2;
			// 
			// m_ComboNitrogenRule
			// 
			this.m_ComboNitrogenRule.Location = new System.Drawing.Point(154, 45);
			this.m_ComboNitrogenRule.Size = new System.Drawing.Size(173, 21);
			this.m_ComboNitrogenRule.TabIndex = 4;
			// 
			// groupBox3
			// 
			this.groupBox3.Location = new System.Drawing.Point(5, 166);
			this.groupBox3.Size = new System.Drawing.Size(346, 219);
			this.groupBox3.TabIndex = 3;
			// 
			// m_TableElementLimits
			// 
			_TableElement.BackColor = System.Drawing.SystemColors.Window;
			_TableElement.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.m_TableElementLimits.DisplayLayout.Appearance = _TableElement;
			this.m_TableElementLimits.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.m_TableElementLimits.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.m_TableElementLimits.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			this.m_TableElementLimits.DisplayLayout.EmptyRowSettings.ShowEmptyRows = true;
			this.m_TableElementLimits.DisplayLayout.EmptyRowSettings.Style = Infragistics.Win.UltraWinGrid.EmptyRowStyle.ExtendFirstCell;
			this.m_TableElementLimits.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.m_TableElementLimits.DisplayLayout.GroupByBox.Hidden = true;
			this.m_TableElementLimits.DisplayLayout.MaxColScrollRegions = 1;
			this.m_TableElementLimits.DisplayLayout.MaxRowScrollRegions = 1;
			this.m_TableElementLimits.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this.m_TableElementLimits.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			this.m_TableElementLimits.DisplayLayout.Override.AllowColSwapping = Infragistics.Win.UltraWinGrid.AllowColSwapping.NotAllowed;
			_CardArea.BackColor = System.Drawing.SystemColors.Window;
			this.m_TableElementLimits.DisplayLayout.Override.CardAreaAppearance = _CardArea;
			_Cell.BorderColor = System.Drawing.Color.Silver;
			_Cell.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.m_TableElementLimits.DisplayLayout.Override.CellAppearance = _Cell;
			this.m_TableElementLimits.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.m_TableElementLimits.DisplayLayout.Override.CellPadding = 0;
			_GroupByRow.BackColor = System.Drawing.SystemColors.Control;
			_GroupByRow.BackColor2 = System.Drawing.SystemColors.ControlDark;
			_GroupByRow.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			_GroupByRow.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			_GroupByRow.BorderColor = System.Drawing.SystemColors.Window;
			this.m_TableElementLimits.DisplayLayout.Override.GroupByRowAppearance = _GroupByRow;
			_Header.TextHAlignAsString = "Left";
			this.m_TableElementLimits.DisplayLayout.Override.HeaderAppearance = _Header;
			this.m_TableElementLimits.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			_Row.BackColor = System.Drawing.SystemColors.Window;
			_Row.BorderColor = System.Drawing.Color.Silver;
			this.m_TableElementLimits.DisplayLayout.Override.RowAppearance = _Row;
			this.m_TableElementLimits.DisplayLayout.Override.RowSelectorHeaderStyle = Infragistics.Win.UltraWinGrid.RowSelectorHeaderStyle.ColumnChooserButton;
			this.m_TableElementLimits.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			this.m_TableElementLimits.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			_AddRow.BackColor = System.Drawing.SystemColors.ControlLight;
			this.m_TableElementLimits.DisplayLayout.Override.TemplateAddRowAppearance = _AddRow;
			this.m_TableElementLimits.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.m_TableElementLimits.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.m_TableElementLimits.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			// 
			// m_ErrorProvider
			// 
			this.m_ErrorProvider.SetIconAlignment(this.m_TableElementLimits, System.Windows.Forms.ErrorIconAlignment.TopRight);
			// 
			// m_ChangeProvider
			// 
			this.m_ChangeProvider.SetIconAlignment(this.m_TableElementLimits, System.Windows.Forms.ErrorIconAlignment.TopRight);
			// 
			// m_WarningProvider
			// 
			this.m_WarningProvider.SetIconAlignment(this.m_TableElementLimits, System.Windows.Forms.ErrorIconAlignment.TopRight);
			this.m_TableElementLimits.Size = new System.Drawing.Size(297, 160);
			this.m_TableElementLimits.TabIndex = 4;
			// 
			// m_BtnAdd
			// 
			this.m_BtnAdd.Location = new System.Drawing.Point(128, 189);
			this.m_BtnAdd.TabIndex = 6;
			// 
			// m_BtnDelete
			// 
			this.m_BtnDelete.Location = new System.Drawing.Point(173, 189);
			this.m_BtnDelete.TabIndex = 7;
			// 
			// m_TextElement
			// 
			this.m_TextElement.Location = new System.Drawing.Point(7, 190);
			this.m_TextElement.TabIndex = 5;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.m_ComboCharge);
			this.groupBox5.Controls.Add(this.label6);
			this.groupBox5.Controls.Add(this.m_ComboMass);
			this.groupBox5.Controls.Add(this.label5);
			this.groupBox5.Location = new System.Drawing.Point(5, 3);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(346, 78);
			this.groupBox5.TabIndex = 0;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Mass and charge";
			// 
			// m_ComboCharge
			// 
			this.m_ComboCharge.FormattingEnabled = true;
			this.m_ComboCharge.Location = new System.Drawing.Point(128, 48);
			this.m_ComboCharge.Name = "m_ComboCharge";
			this.m_ComboCharge.Size = new System.Drawing.Size(100, 21);
			this.m_ComboCharge.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(4, 51);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(44, 13);
			this.label6.TabIndex = 2;
			this.label6.Text = "Charge:";
			// 
			// m_ComboMass
			// 
			this.m_ComboMass.FormattingEnabled = true;
			this.m_ComboMass.Location = new System.Drawing.Point(128, 20);
			this.m_ComboMass.Name = "m_ComboMass";
			this.m_ComboMass.Size = new System.Drawing.Size(100, 21);
			this.m_ComboMass.TabIndex = 0;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(4, 23);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(68, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = "Mass or m/z:";
			// 
			// FormulaCalculatorParamsControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.groupBox5);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "FormulaCalculatorParamsControl";
			this.Size = new System.Drawing.Size(356, 390);
			this.Controls.SetChildIndex(this.groupBox2, 0);
			this.Controls.SetChildIndex(this.groupBox3, 0);
			this.Controls.SetChildIndex(this.groupBox5, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_TableElementLimits)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
