using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Direction the arrow points. The tip always lies on the form edge of the same name, and the
	/// form is placed so that edge touches the tip point.
	/// </summary>
	internal enum ArrowOrientation
	{
		Up,
		Right,
		Down,
		Left
	}  
	
	
	/// <summary>
	/// The VisualCueForm represents an arrow that is shown
	/// on screen as a visual cue.
	/// </summary>
	internal class VisualCueForm : Form
	{
        #region --- Private Member Variables ---
        private const int ARROW_LENGTH = 40;
        private const int ARROW_WIDTH = 20;
        private Container components = null;
        private int m_duration;
        private ArrowOrientation m_orientation;
        private System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer();
        private Point m_tipOfArrow;
        private Color m_arrowColor = Color.Empty;
        #endregion


        #region --- Contstructor(s) ---
        /// <summary>
        /// tipOfArrow is used directly as a top-level form location, so it is in screen
        /// coordinates. duration is in milliseconds; zero or less means the arrow stays until
        /// clicked.
        /// </summary>
        public VisualCueForm(ArrowOrientation orientation, Point tipOfArrow, Color arrowColor, int duration)
		{
			InitializeComponent();
			//hide the form initially; we'll show it once it's positioned and resized correctly (because we can't do that until it's loaded)
			this.Visible = false;
			m_orientation = orientation;
            m_arrowColor = arrowColor;
			m_duration = duration;
			m_tipOfArrow = tipOfArrow;

			// Manual placement lets the Location set during Load take effect instead of a
			// system-chosen position.
			this.StartPosition = FormStartPosition.Manual;
			this.ShowInTaskbar = false;
			this.FormBorderStyle = FormBorderStyle.None;
            // Pixels in the background colour become see-through, so only the painted arrow is
            // visible.
            this.TransparencyKey = this.BackColor;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion


        #region --- Non-API methods ---
        /// <summary>
        /// This hides Form.Show rather than overriding it. Only calls made through a VisualCueForm
        /// reference avoid activating the window; a call through a Form reference shows it
        /// normally.
        /// </summary>
        public void Show()
        {
            ShowArrow();
        }

        [DllImport("user32", CharSet = CharSet.Auto, ExactSpelling = true)]
        internal static extern bool ShowWindow(int hWnd, int nCmdShow);

        /// <summary>
        /// Use ShowWindow to show this form and specify that it's not yet active
        /// (that it shouldn't take Form-focus from the current application).
        /// </summary>
        private void ShowArrow()
        {
            this.Visible = false;

            try
            {
                const int SW_SHOWNA = 8;
                // SW_SHOWNA shows the window without activating it, so focus stays where it was.
                ShowWindow(this.Handle.ToInt32(), SW_SHOWNA);
            }
            catch (Exception)
            {
                base.Show();  //use .NET to show the form if there's a problem P/Invoking
            }

            this.Visible = true;
        }

        /// <summary>
        /// Each tick removes a tenth of the opacity. For example, a 2000 ms duration gives a 200 ms
        /// interval, so the arrow is gone after about ten ticks. Timer.Interval must be at least 1,
        /// so a positive duration needs to be 10 ms or more.
        /// </summary>
        private void VisualCueForm_Load(object sender, System.EventArgs e)
        {
            //if the duration is non-zero, start a timer that will make the Form
            //fade away after it's been up for that long.
            if (m_duration > 0)
            {
                //- create the tick-event handler...
                m_timer.Tick += new EventHandler(this.OnTimerTick);
                //- initialize the timer...
                m_timer.Interval = m_duration / 10;     //the form fades away in ten steps over the duration

                //- ...and start the timer
                m_timer.Enabled = true;
            }

            //and calculate size and location variables based on the arrow params we were constructed with
            CalculateLocationAndSize();
            this.Visible = true;
        }

        /// <summary>
        /// Any mouse button release anywhere on the arrow closes it, whether or not the fade has
        /// finished.
        /// </summary>
        private void VisualCueForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //we better disable this timer or else we could get lockups in the app,
            //since perhaps the Form's already been destroyed and we try to access this class anywhere
            m_timer.Enabled = false;
            this.Close();
        }

        private void VisualCueForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            DrawArrow(e.Graphics);
        }
        #endregion


         #region --- Event-handling methods ---
        private void OnTimerTick(Object sender, EventArgs e)
        {
            this.Opacity -= 0.1;

            // Repeated subtraction of 0.1 need not land exactly on zero, hence the <= test.
            if (this.Opacity <= 0)
            {
                m_timer.Enabled = false;
                this.Close();
            }
        }
        #endregion


        #region --- Miscellaneous private methods ---
        /// <summary>
        /// Sets the location and dimensions of the Form so that an arrow can be drawn
        /// on surface of form.
        /// </summary>
        private void CalculateLocationAndSize()
        {
            switch (m_orientation)
            {
                case ArrowOrientation.Up:
                    this.Width = 20;
                    this.Height = 40;
                    // The tip is at the top edge, centred across the width. A tip at (100,50)
                    // gives Location (90,50).
                    this.Location = new Point(m_tipOfArrow.X - this.ClientSize.Width/2, m_tipOfArrow.Y);
                    break;

                case ArrowOrientation.Right:
                    this.Width = 40;
                    this.Height = 20;
                    // The tip is at the right edge. A tip at (100,50) gives Location (60,40).
                    this.Location = new Point(m_tipOfArrow.X - this.ClientSize.Width, m_tipOfArrow.Y - this.ClientSize.Height/2);
                    break;

                case ArrowOrientation.Down:
                    this.Width = 20;
                    this.Height = 40;
                    // The tip is at the bottom edge. A tip at (100,50) gives Location (90,10).
                    this.Location = new Point(m_tipOfArrow.X - this.ClientSize.Width/2, m_tipOfArrow.Y - this.ClientSize.Height);
                    break;

                case ArrowOrientation.Left:
                    this.Width = 40;
                    this.Height = 20;
                    // The tip is at the left edge. A tip at (100,50) gives Location (100,40).
                    this.Location = new Point(m_tipOfArrow.X, m_tipOfArrow.Y - this.ClientSize.Height/2);
                    break;
            }
        }

        /// <summary>
        /// Draw an arrow on the object - with a tip at the appropriate place,
        /// based on the orientation given to the class constructor.
        /// Form dimensions are 40 in the long direction and 20 in the short direction.
        /// </summary>
        private void DrawArrow(Graphics grfx)
        {
            // The arrow-anchor cap is sized from the pen width, so the head is wider than the
            // 10-pixel shaft. The 20-pixel short side leaves room for it.
            using (Pen arrowPen = new Pen(m_arrowColor, 10.0f))
            {
                arrowPen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
                Point startPoint, endPoint;

                switch (m_orientation)
                {
                    case ArrowOrientation.Up:   //starting from bottom, pointing up
                        startPoint = new Point(this.ClientRectangle.Width / 2, this.ClientRectangle.Bottom);
                        endPoint = new Point(this.ClientRectangle.Width / 2, this.ClientRectangle.Top);
                        break;

                    case ArrowOrientation.Right:   //from left to right
                        startPoint = new Point(0, this.ClientRectangle.Height / 2);
                        endPoint = new Point(this.ClientRectangle.Width, this.ClientRectangle.Height / 2);
                        break;

                    case ArrowOrientation.Down:   //from top to bottom
                        startPoint = new Point(this.ClientRectangle.Width / 2, this.ClientRectangle.Top);
                        endPoint = new Point(this.ClientRectangle.Width / 2, this.ClientRectangle.Bottom);
                        break;

                    case ArrowOrientation.Left:  //from right to left
                        startPoint = new Point(this.ClientRectangle.Width, this.ClientRectangle.Height / 2);
                        endPoint = new Point(0, this.ClientRectangle.Height / 2);
                        break;

                    // An orientation outside the four values draws nothing, and
                    // CalculateLocationAndSize leaves the size unchanged.
                    default:
                        return;
                }

                //save off some params...
                System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode = grfx.SmoothingMode;

                //change some params...            
                grfx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;  //set anti-alising mode

                //do the drawing...
                grfx.DrawLine(arrowPen, startPoint, endPoint);

                //put the params back...
                grfx.SmoothingMode = oldSmoothingMode;
            }
        }
        #endregion
 
			
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// VisualCueForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(115, 0);
			this.Name = "VisualCueForm";
			this.Load += new System.EventHandler(this.VisualCueForm_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.VisualCueForm_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.VisualCueForm_Paint);

		}
    }
}
