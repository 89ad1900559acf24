/*
 * Adjusts how cells of the QC parameter grid are painted by changing their appearance before the
 * grid draws the background. For each cell, it applies these colors in order, with later steps
 * overwriting earlier ones: non-editable colors for criteria columns that cannot be edited, active
 * colors for cells in the grid's selected list, header-click colors for the column whose header is
 * selected, and active colors for a selected row or cell that is still uncolored. In the QCAnalyte
 * and QCISTD view modes, it also draws a solid border on the active cell and none on the others.
 * Unless the base class has already drawn the element, DrawElement returns false, so the grid
 * still does its default drawing with the modified appearance.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// QCパラメータ用の描画フィルタ
    /// </summary>
    internal class QCParamDrawFilter : Icpms.GridControlDrawFilterBase
    {
        #region Constants...
        /// <summary>Activeセルの背景色</summary>
        private static Color activeCellBackColor;
        /// <summary>Activeセルの文字色</summary>
        private static Color activeCellForeColor;
        /// <summary>Historyヘッダのクリック時の非編集時の背景色</summary>
        private static Color headerClickBackColor;
        /// <summary>Historyヘッダのクリック時の非編集時の文字色</summary>
        private static Color headerClickForeColor;
        /// <summary>Historyヘッダのクリック時の編集時の背景色</summary>
        private static Color headerClickHighlightBackColor;
        /// <summary>Historyヘッダのクリック時の編集時の文字色</summary>
        private static Color headerClickHighlightForeColor;
        /// <summary>Historyヘッダのクリック時の非編集セルの背景色</summary>
        private static Color nonEditableBackColor;
        /// <summary>Historyヘッダのクリック時の非編集セルの文字色</summary>
        private static Color nonEditableForeColor;
        #endregion


        #region Fields...
        /// <summary>描画を行うコントロール</summary>
        private QCParametersTableGridControl m_grid;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal QCParamDrawFilter(QCParametersTableGridControl grid)
        {
            // The color fields are static, so each new filter overwrites the values that every
            // other instance also reads.
            m_grid = grid;

            // 描画に使用する色をキャッシュしておく
            activeCellBackColor = GridConfiguration.ActiveCellBackColor;
            activeCellForeColor = GridConfiguration.ActiveCellForeColor;
            headerClickBackColor = GridConfiguration.HeaderClickEditableBackColor;
            headerClickForeColor = GridConfiguration.HeaderClickEditableForeColor;
            headerClickHighlightBackColor = GridConfiguration.HeaderClickEditableHighlightBackColor;
            headerClickHighlightForeColor = GridConfiguration.HeaderClickEditableHighlightForeColor;
            nonEditableBackColor = GridConfiguration.NonEditableCellBackColor;
            nonEditableForeColor = GridConfiguration.NonEditableCellForeColor;
        }


        #region GridControlDrawFilter メンバ.

        /// <summary>
        /// 描画の時に呼び出される
        /// </summary>
        public override bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            // 基底クラスで描画が済んでいたら終了する
            if (base.DrawElement(drawPhase, ref drawParams))
            {
                // Returning true tells the grid the element is fully drawn, so no coloring happens
                // here.
                return true;
            }

            // セル要素を検索
            CellUIElement cell = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
            // Elements that do not sit inside a cell are left to the default drawing.
            if (cell == null)
            {
                // セル要素ではない場合は描画なし
                return false;
            }

            // Every rule below reads the bound cell, its row, its band and its column key.
            UltraGridCell resultCell = cell.Cell;

            // セルまたは行が選択中か？
            bool isSelected = resultCell.Selected || resultCell.Row.Selected;

            // バンド名
            string bandName = resultCell.Row.Band.Key;

            // 列名
            string columnName = resultCell.Column.Key;

            // 背景色（指定しない場合は透明色を使用する）
            Color color = Color.Empty;
            // Color.Empty means "not chosen yet". The rules below test or overwrite it, and only a
            // non-empty color is written to the appearance.
            Color foreColor = Color.Empty;

            // Action行の許容回数列
            if (resultCell.Column.PropertyDescriptor.Name == QCSchema.Action.NumberAllowed)
            {
                // データ行データを取得
                DataRowView dataRowView = resultCell.Row.ListObject as DataRowView;
                // Rows that are not ActionRow, and Action rows whose Title is null, skip the
                // hiding check.
                QCConfigDataSet.ActionRow actionRow =
                    dataRowView == null ? null : dataRowView.Row as QCConfigDataSet.ActionRow;

                if (actionRow != null && actionRow.IsTitleNull() == false)
                {
                    if (actionRow.Title == QCActionTitle.None.ToString())
                    {
                        // When the Action title equals the name of QCActionTitle.None, the
                        // allowed-count cell is hidden and drawing continues without any color
                        // change. The Hidden flag stays set on the cell after this paint.
                        resultCell.Hidden = true;
                        return false;
                    }
                }
            }


            // クリティカルなフィルタカラムの場合
            if (m_grid.IsFilterCriteriaColumn(columnName)
                && !m_grid.IsFilterCriteriaColumnEditable(resultCell))
            {
                // Filter criteria cells that the grid reports as not editable get the non-editable
                // color pair.
                color = nonEditableBackColor;
                foreColor = nonEditableForeColor;
            }

            // クリティカルなメインカラムの場合
            if (m_grid.IsMainCriteriaColumn(columnName)
                && !m_grid.IsMainCriteriaColumnEditable(resultCell))
            {
                // The main criteria check uses the same colors, so a cell failing either check
                // ends up with the non-editable colors unless a later rule overwrites them.
                color = nonEditableBackColor;
                foreColor = nonEditableForeColor;
            }

            // 選択状態
            if (m_grid.SelectedCells != null && 0 < m_grid.SelectedCells.Count)
            {
                // Membership in the grid's own SelectedCells list overrides the non-editable
                // colors.
                if (m_grid.SelectedCells.Contains(resultCell))
                {
                    color = activeCellBackColor;
                    foreColor = activeCellForeColor;
                }
            }

            // 「選択ヘッダ」の情報（色設定を上書きするので重要）
            if (!string.IsNullOrEmpty(m_grid.SelectedHeaderColumn))
            {
                // ハイライト
                if (m_grid.SelectedHeaderColumn == resultCell.Column.PropertyDescriptor.Name)
                {
                    // The header selection is the last explicit rule, so it wins over both the
                    // selection and the non-editable colors. The active cell of that column gets
                    // the highlight pair, and the other cells get the plain header-click pair.
                    color = resultCell.Activated ? headerClickHighlightBackColor : headerClickBackColor;
                    foreColor = resultCell.Activated ? headerClickHighlightForeColor : headerClickForeColor;
                }
            }

            // 色が未指定で、選択されている場合は選択セルの色にする
            if (color == System.Drawing.Color.Empty && isSelected)
            {
                // Fallback: the cell's or row's own Selected state colors a cell only if no
                // earlier rule did. Example: in a selected row, a non-editable criteria cell keeps
                // the non-editable colors.
                color = activeCellBackColor;
                foreColor = activeCellForeColor;
            }

            if (color != System.Drawing.Color.Empty)
            {
                // 色が指定されている場合は、背景を描画
                drawParams.AppearanceData.BackColor = color;
                // Both colors are written together, so a rule's background always comes with its
                // matching text color.
                drawParams.AppearanceData.ForeColor = foreColor;
            }

            // QCテーブル表示の場合は枠線を描画する
            bool isQCTableView =
                (m_grid.QCTableViewMode == QCTableViewMode.QCAnalyte
                    || m_grid.QCTableViewMode == QCTableViewMode.QCISTD);
            if (isQCTableView)
            {
                // アクティブ
                if (resultCell.Activated)
                {
                    // The active cell gets a solid border on all sides, and every other cell has
                    // its borders switched off.
                    drawParams.DrawBorders(
                        Infragistics.Win.UIElementBorderStyle.Solid, Border3DSide.All);
                }

                // 他
                else
                {
                    drawParams.DrawBorders(
                        Infragistics.Win.UIElementBorderStyle.None, Border3DSide.All);
                }
            }

            // False lets the grid carry on with its normal drawing using the adjusted appearance.
            return false;
        }

        /// <summary>
        /// 優先度を返す
        /// </summary>
        public override DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            // The base class's phases are kept, and BeforeDrawImageBackground is added for any
            // element within a cell, so DrawElement can set the colors before the background is
            // painted.
            DrawPhase phase = base.GetPhasesToFilter(ref drawParams);

            if (drawParams.Element.GetContext(typeof(UltraGridCell)) != null)
            {
                phase |= DrawPhase.BeforeDrawImageBackground;
            }

            return phase;
        }

        #endregion
    }
}
