/*
 * A drop-down list of line weights, where each item is drawn as a horizontal line whose pen width
 * equals that item's value. It starts with weights 1 to 5, and callers can add or remove others.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	class LineWeightComboBox :
		System.Windows.Forms.ComboBox
	{
		public double LineWeight
		{
			get
			{
				return (double)SelectedItem;
			}
			set
			{
				SelectedItem = value;
			}
		}

		public LineWeightComboBox()
		{
			this.Text = "";
			this.SelectedIndex = -1;
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.Width = 120;
			// The bound i < 6 yields the items 1.0 through 5.0, stored as boxed doubles so that
			// the LineWeight getter can unbox them.
			for (double i = 1; i < 6; i++)
			{
				this.Items.Add(i);
			}
		}

		public void Add(double weight)
		{
			this.Items.Add(weight);
		}

		public void Remove(double weight)
		{
			this.Items.Remove(weight);
		}

		protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
		{
			if (e.Index == -1)
			{
				return;
			}
			e.DrawBackground();
			Color colorToUse;
			if ((e.State & System.Windows.Forms.DrawItemState.Selected) == System.Windows.Forms.DrawItemState.Selected)
			{
				colorToUse = Color.White;
			}
			else
			{
				colorToUse = Color.Black;
			}
			Pen drawPen = new Pen(colorToUse);
			// The item's value becomes the pen width, so the item 3.0 draws a line three units
			// thick.
			drawPen.Width = Convert.ToSingle(Items[e.Index]);
			Point a, b;
			a = new Point(e.Bounds.X, e.Bounds.Y + (e.Bounds.Height / 2));
			b = new Point(e.Bounds.X + e.Bounds.Width, e.Bounds.Y + (e.Bounds.Height / 2));
			e.Graphics.DrawLine(drawPen, a, b);
			drawPen.Dispose();
			base.OnDrawItem(e);

		}
	}
}
