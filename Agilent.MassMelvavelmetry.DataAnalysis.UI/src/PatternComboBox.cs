/*
 * A drop-down list of LinePattern values, where each entry is drawn as a 2-wide horizontal line in
 * the dash style mapped from its pattern. The constructor loads five patterns, and Add and Remove
 * change that list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	class PatternComboBox :
		System.Windows.Forms.ComboBox
	{
		public LinePattern LinePattern
		{
			get
			{
				return (LinePattern)SelectedItem;
			}
			set
			{
				SelectedItem = value;
			}
		}

		/// <summary>
		/// Maps each pattern to the dash style of the same name. Any other value, including Solid,
		/// falls back to a solid line.
		/// </summary>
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

		public void Add(LinePattern linePatttern)
		{
			this.Items.Add(linePatttern);
		}

		public void Remove(LinePattern linePattern)
		{
			this.Items.Remove(linePattern);
		}

		public PatternComboBox()
		{
			this.Text = "";
			this.SelectedIndex = -1;
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.Width = 120;
			// Entries are boxed LinePattern values, which the LinePattern getter and OnDrawItem
			// unbox directly.
			this.Items.Add(LinePattern.Solid);
			this.Items.Add(LinePattern.Dash);
			this.Items.Add(LinePattern.Dot);
			this.Items.Add(LinePattern.DashDot);
			this.Items.Add(LinePattern.DashDotDot);
		}

		protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
		{
			if (e.Index == -1)
			{
				return;
			}
			e.DrawBackground();
			Color colorToUse;
			// Selected entries draw in white and the others in black, against the background that
			// DrawBackground has just filled for that state.
			if ((e.State & System.Windows.Forms.DrawItemState.Selected) == System.Windows.Forms.DrawItemState.Selected)
			{
				colorToUse = Color.White;
			}
			else
			{
				colorToUse = Color.Black;
			}
			Pen drawPen = new Pen(colorToUse, 2.0F);
			drawPen.DashStyle = GetDashStyleFromPattern((LinePattern)this.Items[e.Index]);
			Point a, b;
			// Both end points sit at the item's vertical middle, so the line spans the whole item
			// width.
			a = new Point(e.Bounds.X, e.Bounds.Y + (e.Bounds.Height / 2));
			b = new Point(e.Bounds.X + e.Bounds.Width, e.Bounds.Y + (e.Bounds.Height / 2));
			e.Graphics.DrawLine(drawPen, a, b);
			drawPen.Dispose();
			base.OnDrawItem(e);

		}

	}
}
