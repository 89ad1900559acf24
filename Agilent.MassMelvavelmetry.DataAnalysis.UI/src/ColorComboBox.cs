/*
 * A drop-down-only, owner-drawn combo box that lists, by name, every property of
 * System.Drawing.Color whose type is Color, found by reflection. Each entry is drawn as a small
 * swatch beside its name. The Color property converts between the chosen text and a Color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	internal class ColorComboBox : ComboBox
	{
		public Color Color
		{
			get 
			{
				// Empty text, as right after construction, reads as black.
				if(this.Text.Length > 0)
					return Color.FromName(Text);
				else
					return Color.Black;
			}

			set 
			{
				Text = value.Name;
			}
		}

		public ColorComboBox() : base()
		{
			int i;
			Type      myType;
			PropertyInfo[]  myPropInfo;

			Text = "";
			SelectedIndex = -1;

			DropDownStyle = ComboBoxStyle.DropDownList;
			DrawMode = DrawMode.OwnerDrawFixed;
			Width = 120;

			// Get the Type and PropertyInfo.
			Color aColor = new Color();
			myType = aColor.GetType();  
			myPropInfo = myType.GetProperties();  

			// Only Color-typed properties are kept, which drops members such as R, G, B and Name.
			for(i=0; i < myPropInfo.Length; i++)
			{
				if(myPropInfo[i].PropertyType == typeof(System.Drawing.Color))
				{
					Items.Add(myPropInfo[i].Name);
				}
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			string colorName;
			SolidBrush brush;
			Brush fgBrush;

			if(e.Index == -1)
				return;

			e.DrawBackground();

			colorName = (string)Items[e.Index];
			brush = new SolidBrush(Color.FromName(colorName));
			// The outline is 20 by 11 at x 5, the fill sits one pixel inside it, and the name
			// starts at x 26.
			e.Graphics.DrawRectangle(Pens.Black, 5, e.Bounds.Top+1, 20, 11);		
			e.Graphics.FillRectangle(brush, 6, e.Bounds.Top+2, 19, 10);
		
			if((e.State & DrawItemState.Selected) == DrawItemState.Selected)
				fgBrush = Brushes.White;
			else
				fgBrush = Brushes.Black;


			e.Graphics.DrawString(colorName, Font, fgBrush, 26, e.Bounds.Top);
			brush.Dispose();

			base.OnDrawItem (e);
		}
	}
}
