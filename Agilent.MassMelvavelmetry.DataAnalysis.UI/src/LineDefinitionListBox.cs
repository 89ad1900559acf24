using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// This class is a list box of ILineDefinition objects.  The objects are displayed in the list box
	/// using a color swatch and a representative line.
	/// </summary>
	public class LineDefinitionListBox : ListBox
	{
		#region Properties

		/// <summary>
		/// The current ILineDefinition selected in the list.
		/// </summary>
		public ILineDefinition LineDefinition
		{
			// Returns null when nothing is selected or the item is not an ILineDefinition.
			get
			{
				return SelectedItem as ILineDefinition;
			}
			set
			{
				SelectedItem = value;
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Construct a LineDefinitionListBox.
		/// </summary>
		public LineDefinitionListBox()
			: base()
		{
			this.DrawMode = DrawMode.OwnerDrawFixed;
			this.SelectionMode = SelectionMode.One;
		}

		#endregion

		#region private methods

		private DashStyle GetDashStyleFromPattern(LinePattern pattern)
		{
			switch (pattern)
			{
				case LinePattern.Dash:
					{
						return DashStyle.Dash;
					}
				case LinePattern.DashDot:
					{
						return DashStyle.DashDot;
					}
				case LinePattern.DashDotDot:
					{
						return DashStyle.DashDotDot;
					}
				case LinePattern.Dot:
					{
						return DashStyle.Dot;
					}
				default:
					{
						return DashStyle.Solid;
					}
			}
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Override from base class.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if (e.Index == -1)
			{
				return;
			}

			e.DrawBackground();
			Color colorToUse;
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				colorToUse = Color.White;
			}
			else
			{
				colorToUse = Color.Black;
			}
			// Assumes every item is an ILineDefinition; any other item makes lineDef null and the
			// next line throws.
			ILineDefinition lineDef = Items[e.Index] as ILineDefinition;
			SolidBrush colorBrush = new SolidBrush(lineDef.Color);
			// Outline colour follows the selection state, while the line's own colour is shown
			// only in the swatch.
			Pen colorDrawPen = new Pen(colorToUse, Convert.ToSingle(lineDef.Weight));
			colorDrawPen.DashStyle = GetDashStyleFromPattern(lineDef.Pattern);

			// The swatch sits at a fixed 3 px from the left, and its 12 px height (Top + 1 to Top
			// + 12) fits only if the item height is at least 13 px.
			e.Graphics.DrawRectangle(Pens.Black, 3, e.Bounds.Top + 1, 20, 11);
			// The fill starts 1 px inside the outline on each side so the black border stays
			// visible.
			e.Graphics.FillRectangle(colorBrush, 4, e.Bounds.Top + 2, 19, 10);

			Point b, c;
			// The line starts 28 px right, just after the swatch at 3 to 23 px plus a gap; the end
			// point runs past the item's right edge and is clipped there.
			b = new Point(e.Bounds.X + 28, e.Bounds.Y + (e.Bounds.Height / 2));
			c = new Point(e.Bounds.X + 28 + e.Bounds.Width, e.Bounds.Y + (e.Bounds.Height / 2));
			e.Graphics.DrawLine(colorDrawPen, b, c);
			colorBrush.Dispose();
			colorDrawPen.Dispose();
			base.OnDrawItem(e);
		}

		#endregion Overrides
	}
}
