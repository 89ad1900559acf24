/*
 * Recolors worktable grid cells and draws an outlier image in outlier summary cells.
 * GetPhasesToFilter asks for the back-color, image and after-focus phases, and only for elements
 * inside a grid cell, unless the base filter already chose phases. DrawElement calls the base
 * filter and then _DrawElement, which logs and swallows any exception. For each cell, a
 * flag/filter match (or a QC match when QC checking is on) sets the colors and stops there.
 * Otherwise, active sample, active compound or duplicated-value colors apply, the ISTD m/z and
 * dilution columns get extra foreground colors, and a focus border is drawn on the active selected
 * cell.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Shared;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FlagAndFilter;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	#region class WorktableGridDrawFilter

	internal class WorktableGridDrawFilter : GridControlDrawFilterBase
	{
		#region Fields
		/// <summary>
		/// Grid being drawn; it supplies the data navigator, the flag/filter and QC managers, the
		/// outlier bitmap and the dilution editability check.
		/// </summary>
		private WorktableGridControl m_grid;

		// Background/Foreground color of "duplicated" compound
		static Color duplicatedCompoundBackColor = Color.Pink;
		static Color duplicatedCompoundForeColor = Color.Black;
		static Color duplicatedCompoundHighlightBackColor = Color.Red;
		static Color duplicatedCompoundHighlightForeColor = Color.White;

		// Background/Foreground color of cells in active sample row
		static Color activeSampleBackColor = GridConfiguration.ActiveCellBackColor;
		static Color activeSampleForeColor = GridConfiguration.ActiveCellForeColor;
		static Color activeSampleHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
		static Color activeSampleHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;

		// Background/Foreground color of cells in active compound column
		static Color activeCompoundBackColor = GridConfiguration.ActiveCellBackColor;
		static Color activeCompoundForeColor = GridConfiguration.ActiveCellForeColor;
		static Color activeCompoundHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor;
		static Color activeCompoundHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor;

		// Background/Foreground color of cells in active sample/compound cells
		static Color activeSampleCompoundBackColor = GridConfiguration.ActiveCellBackColor2;
		static Color activeSampleCompoundForeColor = GridConfiguration.ActiveCellForeColor2;
		static Color activeSampleCompoundHighlightBackColor = GridConfiguration.ActiveCellHighlightBackColor2;
		static Color activeSampleCompoundHighlightForeColor = GridConfiguration.ActiveCellHighlightForeColor2;

		// Foreground color of ISTD name in ISTD column when it's applied to calibration sample
		static Color s_appliedCalColor = UIConfiguration.AppliedCalForeColor;

		// Foreground color of ISTD name in ISTD column when it's applied to sample
		static Color s_appliedSmplColor = UIConfiguration.AppliedSmplForeColor;
		// grayed out color when dilution factor is zero or null
		static Color grayedOutStringColor = GridConfiguration.GrayedOutStringColor;
		// grayed out highlight color when dilution factor is zero or null
		static Color grayedOutStringHiglightColor = GridConfiguration.GrayedOutStringHighLightColor;

		/// <summary>
		/// Border style for the active selected cell, resolved once in the constructor.
		/// </summary>
		private UIElementBorderStyle m_cellFocusedBorderStyle;
		#endregion


		#region Methods
		/// <summary>
		/// Enum.Parse throws on a null, empty or unrecognized name in
		/// GridConfiguration.CellFocusedBorder, and any such failure falls back to Dotted4 so
		/// construction never fails on configuration.
		/// </summary>
		internal WorktableGridDrawFilter(WorktableGridControl grid)
		{
			m_grid = grid;

			try
			{
				this.m_cellFocusedBorderStyle = (UIElementBorderStyle)
					Enum.Parse(typeof(UIElementBorderStyle), GridConfiguration.CellFocusedBorder);
			}
			catch (Exception)
			{
				this.m_cellFocusedBorderStyle = UIElementBorderStyle.Dotted4;
			}
		}

		/// <summary>
		/// Returns true only after drawing the configured outlier bitmap, which tells the grid the
		/// image is already drawn. That happens only when the column uses
		/// OutlierSummaryPropertyDescriptor and the cell holds a string. Any other element is left
		/// to default drawing.
		/// </summary>
		private bool OnBeforeDrawImage(UIElementDrawParams drawParams)
		{
			UIElement element = drawParams.Element;

			CellUIElement cellElement = element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
			if (cellElement == null)
			{
				return false;
			}

			UltraGridCell cell = cellElement.Cell;

			PropertyDescriptor prop = cell.Column.PropertyDescriptor;

			Image img = null;
			if (prop is OutlierSummaryPropertyDescriptor)
			{
				object val = cell.Value;
				if (val is string)
				{
					img = m_grid.Config.OutliersBitmap;
				}
			}

			if (img != null)
			{
				// Adjust the position of default checkbox
				Rectangle checkboxRect = new Rectangle(0, 0, img.Width, img.Height);

				Rectangle rect = element.RectInsideBorders;
				// Centers the image in the element: with an element 40 wide and a 16-wide image, X
				// moves right by 20 - 8 = 12.
				rect.X += (rect.Width / 2) - (checkboxRect.Width / 2);
				rect.Y += (rect.Height / 2) - (checkboxRect.Height / 2);
				rect.Width = checkboxRect.Width;
				rect.Height = checkboxRect.Height;
				// Shrinks the target by one pixel on each side, so a 16x16 image is drawn into
				// 14x14 at offset +1.
				rect.Inflate(-1, -1);

				drawParams.DrawImage(img, rect, true, null);
				return true;
			}

			return false;
		}

		/// <summary>
		/// The base filter always runs first. If _DrawElement throws, the error is traced when
		/// ts.TraceError is true, and false is returned so the element still draws normally.
		/// </summary>
		override public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			base.DrawElement(drawPhase, ref drawParams);

			try
			{
				return _DrawElement(drawPhase, ref drawParams);
			}
			catch (Exception e)
			{
				if (ts.TraceError)
				{
					Trace.WriteLine(e, "[ERROR] WorktableGridDrawFilter - DrawElement");
				}
			}

			return false;
		}

		/// <summary>
		/// Runs in a fixed order: the image phase, then flag/filter or QC colors (a match returns
		/// early), then active or duplicated highlighting, then the focus border in finally, then
		/// ISTD and dilution foreground colors. Every path except the image branch returns false,
		/// so the grid keeps drawing with the adjusted appearance.
		/// </summary>
		private bool _DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			if (DrawPhase.BeforeDrawImage == drawPhase)
			{
				return OnBeforeDrawImage(drawParams);
			}

			DataNavigator navigator = m_grid.DataNavigator;
			// Without a navigator there is no current batch, sample or compound to compare
			// against, so default drawing is used.
			if (navigator == null)
			{
				return false;
			}

			CellUIElement cellElement = drawParams.Element.GetAncestor(typeof(CellUIElement)) as CellUIElement;
			if (cellElement == null)
			{
				return false;
			}
			
			UltraGridCell cell = cellElement.Cell;
			if (cell == null || cell.Row == null)
			{
				return false;
			}

			// Only rows bound through a DataRowView are colored; any other list object keeps the
			// default appearance.
			DataRowView drv = cell.Row.ListObject as DataRowView;
			if (drv == null)
			{
				return false;
			}

		   	// A selected cell or a selected row picks the highlight variant of each color pair.
		   	bool activated = cell.Selected || cell.Row.Selected;

			// Color.Empty means no rule chose a color; the check after the branches relies on
			// this.
			Color backColor = Color.Empty;
			Color foreColor = Color.Empty;

			try
			{
				// A FlatTablePropertyDescriptor marks a column whose values come from a related
				// table through desc.GetRow. Other columns belong to the band's own DataRow.
				FlatTablePropertyDescriptor desc = cell.Column.PropertyDescriptor as FlatTablePropertyDescriptor;

				if (desc != null)
				{
					// QC mode and flag/filter mode exclude each other: when QCCheckOn is true,
					// only the QC manager decides match colors.
					if (!navigator.PresentationState.QCCheckOn)
					{
						FlagFilterManager ffm = m_grid.FlagFilterManager;

						if (ffm.Flag || ffm.Filter)
						{
							// Flag/Filter
							// Relation from Compound table doesn't have an object mapped
							// Needs to use fk_batch_target_compound other than fk_targetcompound_istdcompounded
							// as relationship name for the searching
							string relation = desc.BandName;
							if (relation == SchemaConsts.RelationTargetCompoundISTDCompoundID)
							{
								relation = SchemaConsts.RelationFkBatchTargetCompound;
							}

							// A match overrides all highlighting and skips the ISTD and dilution
							// coloring below, because it returns early; the finally block still
							// draws the focus border.
							if (ffm.FlagMatch(relation, desc.ColumnName, desc.GetRow(drv), ref backColor, ref foreColor, null))
							{
								drawParams.AppearanceData.BackColor = backColor;
								drawParams.AppearanceData.ForeColor = foreColor;
								return false;
							}
						}
					}
					else
					{
						QCMessageManager qcmm = m_grid.QCMessageManager;
						if (qcmm.QCMatch(desc.ColumnName, desc.GetRow(drv), ref backColor, ref foreColor, null))
						{
							drawParams.AppearanceData.BackColor = backColor;
							drawParams.AppearanceData.ForeColor = foreColor;
							return false;
						}
					}

					// activeSample holds only for a BatchRow whose batch and sample IDs equal the
					// navigator's current ones.
					QuantitationDataSet.BatchRow dataRow = (drv != null) ? drv.Row as QuantitationDataSet.BatchRow : null;
					bool activeSample = (dataRow != null) && (navigator.BatchId == dataRow.BatchID) && (navigator.SampleId == dataRow.SampleID);

					// Compound-related columns use the second palette in the active sample's row
					// and the compound palette in other rows.
					if (desc.IsCompoundRelated(navigator.CompoundKey))
					{
						if (activeSample)
						{
							backColor = activated ? activeSampleCompoundHighlightBackColor : activeSampleCompoundBackColor;
							foreColor = activated ? activeSampleCompoundHighlightForeColor : activeSampleCompoundForeColor;
						}
						else
						{
							// Active Compound
							backColor = activated ? activeCompoundHighlightBackColor : activeCompoundBackColor;
							foreColor = activated ? activeCompoundHighlightForeColor : activeCompoundForeColor;
						}
					}
					else if (activeSample)
					{
						// Active Sample
						backColor = activated ? activeSampleHighlightBackColor : activeSampleBackColor;
						foreColor = activated ? activeSampleHighlightForeColor : activeSampleForeColor;
					}
					else
					{
						// The duplicated-value colors apply only to cells that are neither in the
						// active compound column nor in the active sample row.
						object val = cell.Value;

						// This is the main cell for nonactive compound and duplicated
						if (val is DuplicatedValue)
						{
							backColor = activated ? duplicatedCompoundHighlightBackColor : duplicatedCompoundBackColor;
							foreColor = activated ? duplicatedCompoundHighlightForeColor : duplicatedCompoundForeColor;
						}
					}
				}
				else
				{
					// Cells from hierarchical bands use the band key as the relation and the
					// column key as the column name when matching.
					DataRow dataRow = drv.Row;
					if (!navigator.PresentationState.QCCheckOn)
					{
						FlagFilterManager ffm = m_grid.FlagFilterManager;

						if ((ffm.Flag || ffm.Filter) &&
							ffm.FlagMatch(
								cell.Band.Key,
								cell.Column.Key,
								dataRow,
								ref backColor,
								ref foreColor,
								null))
						{
							drawParams.AppearanceData.BackColor = backColor;
							drawParams.AppearanceData.ForeColor = foreColor;
							return false;
						}
					}
					else
					{
						QCMessageManager qcmm = m_grid.QCMessageManager;
						if (qcmm.QCMatch(
								cell.Column.Key,
								dataRow,
								ref backColor,
								ref foreColor,
								null))
						{
							drawParams.AppearanceData.BackColor = backColor;
							drawParams.AppearanceData.ForeColor = foreColor;
							return false;
						}
					}
			
					// Target compound and peak rows count as active only when batch, sample and
					// compound IDs all match the navigator. Other bands compare only the batch and
					// sample columns, which are unboxed as short.
					if (SchemaConsts.RelationFkBatchTargetCompound == cell.Row.Band.Key)
					{
						QuantitationDataSet.TargetCompoundRow tcRow = dataRow as QuantitationDataSet.TargetCompoundRow;
						if (navigator.BatchId == tcRow.BatchID && 
							navigator.SampleId == tcRow.SampleID &&
							navigator.CompoundId == tcRow.CompoundID)
						{
							// Active Sample/Compound
							backColor = activated ? activeSampleCompoundHighlightBackColor : activeSampleCompoundBackColor;
							foreColor = activated ? activeSampleCompoundHighlightForeColor : activeSampleCompoundForeColor;
						}
					}
					else if (SchemaConsts.RelationFkTargetCompoundPeak == cell.Row.Band.Key)
					{
						QuantitationDataSet.PeakRow pkRow = dataRow as QuantitationDataSet.PeakRow;
						if (navigator.BatchId == pkRow.BatchID && 
							navigator.SampleId == pkRow.SampleID &&
							navigator.CompoundId == pkRow.CompoundID)
						{
							// Active Sample/Compound
							backColor = activated ? activeSampleCompoundHighlightBackColor : activeSampleCompoundBackColor;
							foreColor = activated ? activeSampleCompoundHighlightForeColor : activeSampleCompoundForeColor;
						}

					}
					else if ((navigator.BatchId == (short)dataRow[SchemaConsts.BatchBatchID]) &&
						(navigator.SampleId == (short)dataRow[SchemaConsts.BatchSampleID]))
					{
						// Active Sample
						backColor = activated ? activeSampleHighlightBackColor : activeSampleBackColor;
						foreColor = activated ? activeSampleHighlightForeColor : activeSampleForeColor;
					}
				}
				
				// Back and fore colors are applied together, and only when some branch chose a
				// back color.
				if (backColor != Color.Empty)
				{
					drawParams.AppearanceData.BackColor = backColor;
					drawParams.AppearanceData.ForeColor = foreColor;
				}
			}
			finally
			{
				// The border is drawn in finally, so it appears even when a flag or QC match
				// returned early.
				if (cell.Activated && cell.Selected)
				{
					drawParams.DrawBorders(
						m_cellFocusedBorderStyle,
						Border3DSide.All,
						Color.Black, Color.Black, Color.Black,
						cellElement.Rect,
						cellElement.Rect);
				}
			}

			// This point is reached only when no flag or QC match returned earlier.
			string columnName = WorktableGridControl.GetColumnName(cell.Column);
			if (columnName == Schema.TargetCompound.ISTDMZ)
			{
				string addr;
				// Colors the ISTD m/z text by the scope string reported for this batch, sample and
				// compound. It is compared with the names of ISTDScope.Calibration and
				// ISTDScope.Sample. Any other value leaves the foreground unchanged.
				if (m_grid.DataNavigator.GetMasterIstdDirty(
					(short)drv.Row[Schema.TargetCompound.BatchID],
					(short)drv.Row[Schema.TargetCompound.SampleID],
					(short)drv.Row[Schema.TargetCompound.CompoundID], out addr))
				{
					bool applied = false;
					if (addr == ISTDScope.Calibration.ToString())
					{
						foreColor = s_appliedCalColor;
						applied = true;
					}
					else if (addr == ISTDScope.Sample.ToString())
					{
						foreColor = s_appliedSmplColor;
						applied = true;
					}

					if (applied)
					{
						drawParams.AppearanceData.ForeColor = foreColor;
					}
				}
			}
			else if (columnName == ISTDConcentrationPropertyDescriptor.ColName || columnName == DilutionPropertyDescriptor.ColName)
			{
				// The editability test is delegated to the grid; the highlight variant is used
				// when the cell or row is selected.
				if (!m_grid.IsDilutionEditable(cell))
				{
					// Gray out the cell text
					drawParams.AppearanceData.ForeColor = (activated ? grayedOutStringHiglightColor : grayedOutStringColor);
				}
			}


			return false;
		}

		/// <summary>
		/// Phases chosen by the base filter take priority. Only when the base asks for none do cell
		/// elements get BeforeDrawBackColor and AfterDrawFocus, with BeforeDrawImage added for
		/// image elements. Elements outside a cell get no phases.
		/// </summary>
		override public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			DrawPhase phases = base.GetPhasesToFilter(ref drawParams);

			if (phases == 0)
			{
				UIElement element = drawParams.Element;

				if (element.GetContext(typeof(UltraGridCell)) != null)
				{
					// Only process flag & filter drawing for cell element
					if (element is ImageUIElement)
					{
						phases = DrawPhase.BeforeDrawBackColor | DrawPhase.BeforeDrawImage | DrawPhase.AfterDrawFocus;
					}
					else
					{
						phases = DrawPhase.BeforeDrawBackColor | DrawPhase.AfterDrawFocus;
					}
				}
				else
				{
					phases = 0;
				}
			}

			return phases;
		}
		#endregion
	}
		#endregion
}
