/*
 * Describes one piece of splash-screen text, with its font, position, alignment, gradient colours
 * and an optional shadow, and draws it onto a Graphics. Each property setter except Name and
 * Collection calls OnChange, which asks the parent of the owning TextCollection to repaint. Draw
 * gets the final string from the virtual FormatText, so subclasses can expand macros before
 * drawing; the base returns the text unchanged. Nothing is drawn when the text is hidden, when the
 * formatted text is null or empty, or when Location leaves no room in the client rectangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	/// this class is an encapsulation of a text to be displayed on a splash screen.
	/// </summary>
	public class SplashScreenTextBase
	{
		private string m_text = "Hello World";
		private string m_name;
		/// <summary>
		/// When this is null, Draw uses the defaultFont passed to it.
		/// </summary>
		private Font m_font;
		/// <summary>
		/// This is the top-left corner of the text box, and the box stretches from here to the
		/// client rectangle's right and bottom edges.
		/// </summary>
		private Point m_location = new Point( 0, 0 );
		private StringAlignment m_alignment;
		private StringAlignment m_lineAlignment;
		private float m_gradientAngle;
		private Color m_color1 = SystemColors.WindowText;
		private Color m_color2 = SystemColors.WindowText;
		private Color m_shadowColor1 = Color.Black;
		private Color m_shadowColor2 = Color.Black;
		/// <summary>
		/// The default of (2,2) means a shadow is drawn unless the offset is set to (0,0).
		/// </summary>
		private Point m_shadowOffset = new Point( 2, 2 );
		private bool m_Hidden;
		private bool m_isAboutBoxCategroy;
		private SplashScreenWindowBase.TextCollection m_collection;

		public SplashScreenTextBase()
		{
		}
		
		public override string ToString()
		{
			return this.m_name;
		}

		public SplashScreenWindowBase.TextCollection Collection
		{
			get { return this.m_collection; }
			set { this.m_collection = value; }
		}

		/// <summary>
		/// Does nothing until Collection is set and that collection has a parent, so changes made
		/// before then trigger no repaint.
		/// </summary>
		private void OnChange()
		{
			if ( null != this.m_collection && null != this.m_collection.Parent )
			{
				this.m_collection.Parent.Invalidate();
			}
		}

		#region Properties --------------------------------
		/// <summary>
		/// Setting Name does not call OnChange, because Draw never reads Name.
		/// </summary>
		[Localizable(true)]
		public string Name
		{
			get { return this.m_name; }
			set { this.m_name = value; }
		}

		[Localizable(true)]
		public string Text
		{
			get { return this.m_text; }
			set
			{
				this.m_text = value; 
				this.OnChange();
			}
		}

		[Localizable(true)]
		public Font Font
		{
			get { return this.m_font; }
			set
			{
				this.m_font = value; 
				this.OnChange();
			}
		}
		
		[Localizable(true)]
		public Point Location
		{
			get { return this.m_location; }
			set
			{
				this.m_location = value;
				this.OnChange();
			}
		}

		[Localizable(true)]
		public StringAlignment Alignment
		{
			get { return this.m_alignment; }
			set
			{
				this.m_alignment = value;
				this.OnChange();
			}
		}

		[Localizable(true)]
		public StringAlignment LineAlignment
		{
			get { return this.m_lineAlignment; }
			set
			{
				this.m_lineAlignment = value;
				this.OnChange();
			}
		}

		[Localizable(true)]
		public float GradientAngle
		{
			get { return this.m_gradientAngle; }
			set
			{
				this.m_gradientAngle = value;
				this.OnChange();
			}
		}

		[Localizable(true)]
		public Color GradientColor1
		{
			get { return this.m_color1; }
			set 
			{ 
				this.m_color1 = value;
				this.OnChange();
			}
		}

		[Localizable(true)]
		public Color GradientColor2
		{
			get { return this.m_color2; }
			set 
			{ 
				this.m_color2 = value;
				this.OnChange();
			}
		}

		[Localizable(true)]
		public Color ShadowGradientColor1
		{
			get { return this.m_shadowColor1; }
			set 
			{ 
				this.m_shadowColor1 = value;
				this.OnChange();
			}
		}

		[Localizable(true)]
		public Color ShadowGradientColor2
		{
			get { return this.m_shadowColor2; }
			set 
			{ 
				this.m_shadowColor2 = value;
				this.OnChange();
			}
		}

		[Localizable(true)]
		public Point ShadowOffset
		{
			get { return this.m_shadowOffset; }
			set 
			{ 
				this.m_shadowOffset = value;
				this.OnChange();
			}
		}

		[Localizable(true)]
		public bool Hidden
		{
			get { return this.m_Hidden; }
			set 
			{
				this.m_Hidden = value; 
				this.OnChange();
			}
		}

		[Localizable(true)]
		public bool IsAboutBoxCategory
		{
			get { return this.m_isAboutBoxCategroy; }
			set 
			{ 
				this.m_isAboutBoxCategroy = value;
				this.OnChange();
			}
		}
		#endregion
		/// <summary>
		/// need to be overridden in inherited class to translate macros.
		/// </summary>
		/// <param name="text"></param>
		/// <returns>the text that could be drawn</returns>
		protected virtual string FormatText( Assembly assembly, string text )
		{
			// The base class draws the text as it is; subclasses may translate macros.
			return text;
		}

		// drawing method ---------------------------------------------------
		public void Draw( Graphics graphics, Rectangle clientRectangle, Font defaultFont, Assembly assembly )
		{
			if ( m_Hidden ) return;
			// The result of FormatText, not m_text, is what gets measured and drawn.
			string fText = this.FormatText( assembly, this.m_text );
			if ( null == fText || 0 == fText.Length ) return;
			
			Font f = ( null == this.m_font ) ? defaultFont : this.m_font;
			// Example: a client rectangle of 400x300 at the origin with Location (50,20) gives a
			// box 350 wide and 280 high.
			Rectangle r = new Rectangle( this.m_location.X, this.m_location.Y, clientRectangle.Right - this.m_location.X, clientRectangle.Bottom - this.m_location.Y );

			// A Location at or past the right or bottom edge gives a zero or negative size, and
			// drawing stops here.
			if ( 0 >= r.Width || 0 >= r.Height ) return;
			
			using ( StringFormat sf = new StringFormat() )
			{
				sf.Alignment = m_alignment;
				sf.LineAlignment = m_lineAlignment;

				// The measured size is used only to move rf, the rectangle the gradient brushes
				// are built on, so the gradient starts where the text starts.
				SizeF  textSize = graphics.MeasureString( fText, f, r.Width, sf );
				RectangleF rf = r;

				switch ( this.m_alignment )
				{
					// Example: a box at X 50 with width 350 and text 100 wide gives rf.X = 50 +
					// 175 - 50 = 175. Near alignment leaves rf where it is.
					case StringAlignment.Center:
						rf.X = rf.X + rf.Width / 2 - textSize.Width / 2;
						break;
					case StringAlignment.Far:
						rf.X = rf.Right - textSize.Width;
						// For Far alignment the drawing box r also shrinks by Location.X. With X
						// 50 and width 350 the box becomes 300 wide, so the text ends at 350.
						r.Width  -= m_location.X;
						break;
				}
				switch ( this.m_lineAlignment )
				{
					case StringAlignment.Center:
						rf.Y = rf.Y + rf.Height / 2 - textSize.Height / 2;
						break;
					case StringAlignment.Far:
						rf.Y = rf.Bottom - textSize.Height;
						// This is the vertical counterpart: r loses Location.Y from its height, so
						// Far-aligned text ends that far above the client bottom.
						r.Height -= m_location.Y;
						break;
				}

				// The shadow is drawn first so the main text covers it. It uses the box r shifted
				// by the offset, while its brush keeps the unshifted rf.
				if ( this.m_shadowOffset.X != 0 || this.m_shadowOffset.Y != 0 )
				{
					using ( Brush brush = new LinearGradientBrush( rf, this.m_shadowColor1, this.m_shadowColor2, this.m_gradientAngle ) )
					{
						Rectangle shadowRect = r;
						shadowRect.X   += this.m_shadowOffset.X;
						shadowRect.Y   += this.m_shadowOffset.Y;
                        graphics.DrawString( fText, f, brush, shadowRect, sf );
					}
				}

				// If both colours keep their WindowText default, the gradient looks like a solid
				// colour.
				using ( Brush brush = new LinearGradientBrush( rf, this.m_color1, this.m_color2, this.m_gradientAngle ) )
				{
					graphics.DrawString( fText, f, brush, r, sf );
				}
			}
		}
	}
}
