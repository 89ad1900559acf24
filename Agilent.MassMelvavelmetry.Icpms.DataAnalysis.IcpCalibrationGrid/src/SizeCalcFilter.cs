/*
 * Infragistics creation filter that measures grid content. After the child elements of a
 * row/column region intersection are created, it stores the lowest bottom edge and the largest
 * width among them in Height and Width. It leaves element creation unchanged, and with no children
 * both become 0.
 */
using Infragistics.Win;
using Drawing = System.Drawing;
using Win = System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	public class SizeCalcFilter : IUIElementCreationFilter
	{
		private int m_height;
		private int m_width;
		public int Height 
		{
			get { return m_height; }
			set { m_height = value; }
		}
		public int Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		#region IUIElementCreationFilter implementation
		public void AfterCreateChildElements(Infragistics.Win.UIElement parent)
		{
			if (parent is RowColRegionIntersectionUIElement)
			{
				int maxHeight = 0; 
				int maxWidth = 0;
				int newHeight;
				foreach (UIElement childElement in parent.ChildElements)
				{
					// The bottom edge is Y plus Height. Children at Y 0 with height 20 and at Y 20
					// with height 18 give 38. Width records the widest child, not the rightmost
					// edge.
					newHeight = childElement.Rect.Y + childElement.Rect.Height;
					maxHeight = newHeight > maxHeight ? newHeight : maxHeight;
					maxWidth = childElement.Rect.Width > maxWidth ? childElement.Rect.Width : maxWidth;
				}

				Height = maxHeight;
				Width = maxWidth;
			}
		}

		public bool BeforeCreateChildElements(UIElement parent)
		{
			// Returning false lets the grid create the child elements itself.
			return false;
		}
		#endregion IUIElementCreationFilter implementation
	}
}
