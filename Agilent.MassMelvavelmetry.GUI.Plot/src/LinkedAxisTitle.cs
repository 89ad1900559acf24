/*
 * Defines the shared title contract with a default drawing routine, plus the title owned by a
 * LinkedAxis. TitleBase.Draw builds a StringFormat from the abstract properties, clips to clipRect
 * intersected with any existing clip, draws the text and restores the previous clip.
 * LinkedAxisTitle stores visibility and font on the parent collection, so every title of a
 * collection shares them. It keeps colour, text and layout itself, repainting the plot when any of
 * these changes. Its Draw override uses a fixed format and picks the text direction from the axis
 * orientation.
 */
using System.Drawing;

using System.ComponentModel;
using System.Drawing.Text;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
	/// <summary>
	/// ExpandableObjectConverter lets a property grid show the title's members as one nested,
	/// expandable entry.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class TitleBase
	{
		[DefaultValue(true)]
		public abstract bool Visible
		{
			get;
			set;
		}

		[DefaultValue(true)]
		public abstract Font Font
		{
			get;
			set;
		}

		public abstract Color Color
		{
			get;
			set;
		}

		public abstract string Text
		{
			get;
			set;
		}

		[DefaultValue(StringAlignment.Near)]
		public abstract StringAlignment Alignment
		{ 
			get;
			set;
		}

		[DefaultValue(StringAlignment.Center)]
		public abstract StringAlignment LineAlignment
		{
			get;
			set;
		}

		public abstract StringTrimming Trimming
		{
			get; 
			set; 
		}

		public abstract TextOrientation Orientation
		{ 
			get;
			set;
		}

		public abstract Rectangle Bounds
		{
			get;
		}

		/// <summary>
		/// Empty or inverted bounds draw nothing. Bottom-up text goes through
		/// GraphicsHelper.DrawStringBottomUp, top-down text adds DirectionVertical, and any other
		/// orientation draws normally.
		/// </summary>
		internal virtual void Draw(Graphics g, Rectangle bounds, 
			Rectangle clipRect)
		{
			// width or height can be negative
			if (0 >= bounds.Width || 0 >= bounds.Height)
			{
				return;
			}

			using (StringFormat sf = new StringFormat())
			{
				sf.Alignment = Alignment;
				sf.LineAlignment = LineAlignment;
				sf.Trimming = Trimming;

				// NOTE:  the clip flag is omitted to allow the text to appear over the
				// second y axis - this makes it display as it would on screen
				sf.FormatFlags = StringFormatFlags.NoWrap;

				using (Brush brush = new SolidBrush(Color))
				{
					if (TextOrientation.VerticalBottomUp == Orientation)
					{
						// The caller's clip is saved and restored after drawing; the temporary
						// clip is its intersection with clipRect, so text stays within both.
						Region existing = g.Clip;
						using (Region clip = new Region(clipRect))
						{
							if (null != existing)
							{
								clip.Intersect(existing);
							}
							g.Clip = clip;

							GraphicsHelper.DrawStringBottomUp(g, Text, Font, brush,
								bounds, sf);

							g.Clip = existing;
						}
					}
					else
					{
						if (TextOrientation.VerticalTopDown == Orientation)
						{
							sf.FormatFlags |= StringFormatFlags.DirectionVertical;
						}

						Region existing = g.Clip;
						using (Region clip = new Region(clipRect))
						{
							if (null != existing)
							{
								clip.Intersect(existing);
							}
							g.Clip = clip;

							g.DrawString(Text, Font, brush, bounds, sf);

							g.Clip = existing;
						}
					}
				}
			}
		}
	}

	internal class LinkedAxisTitle : TitleBase
	{
		LinkedAxis		m_axis;
		Color			m_color;
		string			m_text;
		TextOrientation	m_orientation;
		StringAlignment m_alignment;
		StringAlignment m_lineAlignment;
		StringTrimming	m_trimming;
		/// <summary>
		/// The last rectangle passed to Draw, recorded even when nothing is drawn.
		/// </summary>
		Rectangle		m_bounds;

		internal LinkedAxisTitle(LinkedAxis axis)
		{
			m_axis = axis;
			m_color = SystemColors.WindowText;
			// LineAlignment starts as Near and Trimming as None, their enum zero values.
			m_alignment = StringAlignment.Far;
		}

		public override bool Visible
		{
			get 
			{ 
				return m_axis.ParentCollection.TitlesVisible;
			}
			set
			{ 
				m_axis.ParentCollection.TitlesVisible = value;
			}
		}

		public override Font Font
		{
			get 
			{ 
				return m_axis.ParentCollection.TitlesFont;
			}
			set
			{ 
				m_axis.ParentCollection.TitlesFont = value;
			}
		}

		public override Color Color
		{
			get 
			{ 
				return m_color;
			}
			set
			{ 
				m_color = value;
				m_axis.Invalidate();
			}
		}

		public override string Text
		{
			get 
			{ 
				return m_text;
			}
			set
			{ 
				m_text = value;
				m_axis.Invalidate();
			}
		}

		public override TextOrientation Orientation
		{
			get 
			{ 
				return m_orientation;
			}
			set
			{ 
				m_orientation = value;
				m_axis.Invalidate();
			}
		}

		public override StringAlignment Alignment
		{
			get 
			{ 
				return m_alignment;
			}
			set
			{ 
				m_alignment = value;
				m_axis.Invalidate();
			}
		}

		public override StringAlignment LineAlignment
		{
			get 
			{ 
				return m_lineAlignment;
			}
			set
			{ 
				m_lineAlignment = value;
				m_axis.Invalidate();
			}
		}

		public override StringTrimming Trimming
		{
			get 
			{ 
				return m_trimming;
			}
			set
			{ 
				m_trimming = value;
				m_axis.Invalidate();
			}
		}

		public override Rectangle Bounds
		{ 
			get 
			{ 
				return m_bounds;
			}
		}

		internal override void Draw(Graphics g, Rectangle rect, 
			Rectangle clipRect)
		{
			m_bounds = rect;

			// A hidden title, or a null or empty text, draws nothing.
			if (!this.Visible
				|| null == m_text 
				|| 0 == m_text.Length)
			{
				return;
			}

			// The format is fixed apart from Alignment: line alignment Near and ellipsis trimming,
			// so the LineAlignment, Trimming and Orientation properties are not read here.
			Brush brush = new SolidBrush(this.Color);

			StringFormat sf = new StringFormat();

			sf.Alignment = m_alignment;
			sf.LineAlignment = StringAlignment.Near;

			// setting both necessary to display properly on Windows 9x platforms
			sf.FormatFlags = StringFormatFlags.NoWrap | 
                StringFormatFlags.NoClip;

			sf.Trimming = StringTrimming.EllipsisCharacter;


			// Horizontal axes draw ordinary text, and vertical axes draw it rotated to read
			// bottom-up.
			if (m_axis.IsHorizontal)
			{
				g.DrawString(m_text, this.Font, brush, rect, sf);
			}
			else
			{
				GraphicsHelper.DrawStringBottomUp(g, m_text, Font, brush,
					rect, sf);
			}

			brush.Dispose();
			sf.Dispose();
		}
	}
}
