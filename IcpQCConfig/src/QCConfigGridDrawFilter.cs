/*
 * Works out the back and fore colours of each QC sample grid cell just before Infragistics paints
 * it, and draws a border around the focused cell. The constructor copies colours from
 * GridConfiguration and QCTableConfiguration into static fields, and reads the focus border style.
 * DrawElement runs for cell elements in the phases that GetPhasesToFilter asks for. It reads the
 * row's QCSampleRow, the grid's SampleNavigator and the grid's editability checks. It applies a
 * chain of colour rules in which later rules overwrite earlier ones. It then returns false, so the
 * default painting still runs with the changed appearance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Adds per-cell colouring on top of whatever GridControlDrawFilterBase draws; it depends on
    /// the owning QCConfigGridControl for navigation, editability and header selection state.
    /// </summary>
    class QCConfigGridDrawFilter : GridControlDrawFilterBase
    {
        QCConfigGridControl m_grid;

        /// <summary>
        /// The colour fields are static but are assigned in every constructor call, so each new
        /// instance overwrites the colours that all instances share.
        /// </summary>
        static Color activeSampleBackColor;
        static Color activeSampleHighlightBackColor;
        static Color activeSampleForeColor;
        static Color activeSampleHighlightForeColor;

        static Color editableBackColor;
        static Color editableHighlightBackColor;
        static Color editableForeColor;
        static Color editableHighlightForeColor;

        static Color nonEditableBackColor;
        static Color nonEditableForeColor;

        static Color istdRowBackColor;
        static Color istdRowForeColor;
        static Color istdRowBackHighlightColor;
        static Color istdRowForeHighlightColor;

        static Color basicSampleTypeRowBackColor;
        static Color basicSampleTypeRowForeColor;
        static Color basicSampleTypeRowBackHighlightColor;
        static Color basicSampleTypeRowForeNonEditableColor;

        /// <summary>
        /// Duplicated-value colours are fixed here and, unlike the others, are not read from
        /// configuration.
        /// </summary>
        static Color duplicatedCompoundBackColor = Color.Pink;
        static Color duplicatedCompoundForeColor = Color.Black;
        static Color duplicatedCompoundHighlightBackColor = Color.Red;
        static Color duplicatedCompoundHighlightForeColor = Color.White;

        UIElementBorderStyle m_cellFocusedBorderStyle;
        internal QCConfigGridDrawFilter(QCConfigGridControl grid)
        {
            // read ICC grid active cell colors from configuration
            activeSampleBackColor = GridConfiguration.ActiveCellBackColor;
            activeSampleHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
            activeSampleForeColor = GridConfiguration.ActiveCellForeColor;
            activeSampleHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;
            // read ICC grid click editable cell colors from configuration
            editableBackColor = GridConfiguration.HeaderClickEditableBackColor;
            editableHighlightBackColor = GridConfiguration.HeaderClickEditableHighlightBackColor;
            editableForeColor = GridConfiguration.HeaderClickEditableForeColor;
            editableHighlightForeColor = GridConfiguration.HeaderClickEditableHighlightForeColor;
            // read ICC color of ISTD row in grid from configuration
            istdRowBackColor = QCTableConfiguration.ISTDRowBackColor;
            istdRowForeColor = QCTableConfiguration.ISTDRowForeColor;
            istdRowBackHighlightColor = QCTableConfiguration.ISTDRowBackHighlightColor;
            istdRowForeHighlightColor = QCTableConfiguration.ISTDRowForeHighlightColor;
            // read ICC color of Basic SampleType row in grid from configuration
            basicSampleTypeRowBackColor = QCTableConfiguration.BasicTypeRowBackColor;
            basicSampleTypeRowForeColor = QCTableConfiguration.BasicTypeRowForeColor;
            basicSampleTypeRowBackHighlightColor = QCTableConfiguration.BasicTypeRowBackHighlightColor;
            basicSampleTypeRowForeNonEditableColor = QCTableConfiguration.BasicTypeRowForeNonEditableColor;
            // grid non editable cell colors
            nonEditableBackColor = Color.DarkGray;
            nonEditableForeColor = Color.Snow;

            m_grid = grid;

            // Enum.Parse throws on a null, empty or unrecognised name, so any bad
            // CellFocusedBorder setting falls back to Rounded4.
            try
            {
                m_cellFocusedBorderStyle = (UIElementBorderStyle)Enum.Parse(typeof(UIElementBorderStyle), GridConfiguration.CellFocusedBorder);
            }
            catch (Exception)
            {
                m_cellFocusedBorderStyle = UIElementBorderStyle.Rounded4;
            }
        }

        public override bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // If the base filter reports that it handled the element, that result is passed on and
            // no QC colouring is applied.
            if (base.DrawElement(drawPhase, ref drawParams))
                return true;

            SampleNavigator sampleNav = m_grid.SampleNavigator;
            // Without a navigator the active sample cannot be found, so the cell keeps its default
            // colours.
            if (sampleNav == null) return false;

            // Handles any element nested inside a cell (text, borders and so on) by walking up to
            // its CellUIElement; non-cell elements are ignored.
            CellUIElement cellElement = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
            if (cellElement == null)
                return false;

            var cell = cellElement.Cell;
            // A cell counts as selected when either it or its whole row is selected, and this
            // picks the highlight variant of each colour pair.
            bool isSelected = cell.Selected || cell.Row.Selected;

            string colKey = cell.Column.Key;

            var rowView = cell.Row.ListObject as System.Data.DataRowView;
            // Rows not bound to a QCSampleRow get null here, so all the row-based rules below are
            // false for them.
            var sampleRow = rowView != null ? rowView.Row as QCConfigDataSet.QCSampleRow : null;
            // ISTD row setting
            bool isISTDRow = sampleRow != null && (sampleRow.IsISTDFlagNull() ? false : sampleRow.ISTDFlag);
            // Basic Sample Type rows
            bool isBasicSampleType = sampleRow != null && IsBasicSample(sampleRow);

            // Color.Empty marks "no rule matched"; only when a rule sets a back colour is the
            // appearance changed.
            Color backColor = Color.Empty;
            Color foreColor = Color.Empty;

            // The active sample row is matched on both GroupID and QCSampleID against the
            // navigator.
            bool bActiveSampleRow = sampleRow != null && sampleNav.GroupID == sampleRow.GroupID && sampleNav.SampleID == sampleRow.QCSampleID;
            if (bActiveSampleRow)
            {
                backColor = isSelected ? activeSampleHighlightBackColor : activeSampleBackColor;
                foreColor = isSelected ? activeSampleHighlightForeColor : activeSampleForeColor;
            }
            else if (cell.Value is DuplicatedValue)
            {
                backColor = isSelected ? duplicatedCompoundHighlightBackColor : duplicatedCompoundBackColor;
                foreColor = isSelected ? duplicatedCompoundHighlightForeColor : duplicatedCompoundForeColor;
            }
            // From here each rule overwrites the previous one, so precedence rises in code order.
            // For example, a selected ISTD row that is also the active sample ends up with
            // istdRowBackHighlightColor, not activeSampleHighlightBackColor.
            if (isISTDRow)
            {
                backColor = isSelected ? istdRowBackHighlightColor : istdRowBackColor;
                foreColor = isSelected ? istdRowForeHighlightColor : istdRowForeColor;
            }

            // Basic sample type rows coloring
            if (isBasicSampleType)
            {
                // The basic-type fore colour ignores selection and depends only on whether the
                // sample type is editable.
                backColor = isSelected ? basicSampleTypeRowBackHighlightColor : basicSampleTypeRowBackColor;
                // for non editable rows different foreground colors is used
                foreColor = CanEditSample(sampleRow) ? basicSampleTypeRowForeColor : basicSampleTypeRowForeNonEditableColor;
            }            

            bool isNonEditable = false;
            // Either editability check failing forces the dark grey and snow colours over every
            // earlier rule, whatever the selection state.
            if (!m_grid.IsEditableIstdRowCell(cell))
            {
                backColor = nonEditableBackColor;
                foreColor = nonEditableForeColor;
                isNonEditable = true;
            }

            if (!m_grid.IsEditableSampleRowCell(cell))
            {
                backColor = nonEditableBackColor;
                foreColor = nonEditableForeColor;
                isNonEditable = true;
            }

            // A cell in the header-selected column gets the editable colours unless an editability
            // check has already marked it non-editable.
            if (! string.IsNullOrEmpty(m_grid.SelectedHeaderColumn))
                if (m_grid.SelectedHeaderColumn == colKey)
                    if (!isNonEditable)
                    {
                        backColor = isSelected ? editableHighlightBackColor : editableBackColor;
                        foreColor = isSelected ? editableHighlightForeColor : editableForeColor;
                    }

            if (backColor != Color.Empty)
            {
                drawParams.AppearanceData.BackColor = backColor;
                drawParams.AppearanceData.ForeColor = foreColor;
            }

            // The focus border is drawn only on a cell that is both active and selected, and it
            // uses the cell's full rectangle.
            if (cell.Activated && cell.Selected)
                drawParams.DrawBorders(m_cellFocusedBorderStyle, Border3DSide.All, Color.Black, Color.Black, Color.Black, cellElement.Rect, cellElement.Rect);
            return false;
        }

        public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            DrawPhase phases = base.GetPhasesToFilter(ref drawParams);
            // Adds BeforeDrawForeground for any element whose context is a grid cell, so
            // DrawElement can set colours before the text is drawn.
            if (null != drawParams.Element.GetContext(typeof(UltraGridCell)))
                phases |= DrawPhase.BeforeDrawForeground;
            return phases;
        }

        /// <summary>
        /// Returns true when ShortName exactly matches the name of any SampleType enum value; the
        /// comparison is case-sensitive.
        /// </summary>
        private bool IsBasicSample(QCConfigDataSet.QCSampleRow sampleRow)
        {
            if (sampleRow.IsShortNameNull())
                return false;
            foreach (var val in Enum.GetValues(typeof(SampleType)))
            {
                if (sampleRow.ShortName == val.ToString())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false for a null ShortName or any of the six listed QC type names; every other
        /// name counts as editable.
        /// </summary>
        private bool CanEditSample(QCConfigDataSet.QCSampleRow sampleRow)
        {
            if (sampleRow.IsShortNameNull())
                return false;
            if (sampleRow.ShortName == SampleType.QCBlank.ToString() ||
                sampleRow.ShortName == SampleType.QCBlankSpike.ToString() ||
                sampleRow.ShortName == SampleType.QCISTD.ToString() ||
                sampleRow.ShortName == SampleType.QCNormalizationStandard.ToString() ||
                sampleRow.ShortName == SampleType.QCStandard.ToString() ||
                sampleRow.ShortName == SampleType.QCUnknown.ToString())
                return false;
            return true;
        }
    }
}
