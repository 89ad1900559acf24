using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// ListView Handler
    /// </summary>
    public class ListViewWrapper : ListView
    {
        const int WM_HSCROLL = 0x114;
        const int WM_VSCROLL = 0x115;
        const int WM_WINDOWPOSCHANGING = 0x46;

        private Container components = null;
        /// <summary>
        /// Initializes a new instance of the ListViewWrapper.
        /// </summary>
        public ListViewWrapper()
        {
            InitializeComponent();
        }
      
        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the components container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();          
        }
        /// <summary>
        /// Override WndProc function to process some messages
        /// </summary>
        /// <param name="msg"></param>
        protected override void WndProc(ref Message msg)
        {
            // Scrolling pulls focus into the list.
            if (msg.Msg == WM_VSCROLL || msg.Msg == WM_HSCROLL)
            {
                this.Focus();
            }

            // Moving or resizing the window also takes focus.
            if (msg.Msg == WM_WINDOWPOSCHANGING)
            {
                this.Focus(); 
            }

            base.WndProc(ref msg);
        }
    
    }
}
