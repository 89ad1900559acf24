/*
 * Wraps a native animated progress dialog. The properties fill an ANIMATIONPROGRESSDIALOG
 * structure, and ShowDialog hands it to CreateAnimationProgressDialog and then shows the returned
 * handle. Close and Dispose act on that same handle. The native side calls back through the
 * structure's pfnLoad pointer, which raises the Load event. Dispose deletes the native dialog and
 * zeroes the handle, so a second call or the finalizer skips the delete.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;


namespace Agilent.MassMelvavelmetry.Icpms
{
	#region Methods;
    /// <summary>
    /// Implements native animation progress dialog
    /// </summary>
    public sealed class CSAnimationProgressDialog : IDisposable
    {
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public CSAnimationProgressDialog()
        {
            m_apd = new ANIMATIONPROGRESSDIALOG();
            // The structure carries its own marshaled size in lStructSize.
            m_apd.lStructSize = Marshal.SizeOf( typeof( ANIMATIONPROGRESSDIALOG ) );
            // The delegate is stored in m_apd, so it stays referenced as long as this object while
            // native code may call it.
            m_apd.pfnLoad = new AnimationProgressDialogLoad( OnLoad );
        }

		~CSAnimationProgressDialog()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (IntPtr.Zero != m_ptrDialog)
			{
				NativeMethods.DeleteAnimationProgressDialog(m_ptrDialog);
				m_ptrDialog = IntPtr.Zero;
			}
			// The native handle is released on both the explicit and finalizer paths; managed
			// references are cleared only on the explicit path.
			if (disposing)
			{
				if (null != m_executedHandler)
				{
					m_executedHandler = null;
				}
			}
		}
		public string TitleText
		{ 
			get
			{
				return m_apd.lpstrTitle;
			}
			set
			{
				m_apd.lpstrTitle = value;
			}
		}

		public string LabelText
		{
			get
			{
				return m_apd.lpstrMessage;
			}
			set
			{
				m_apd.lpstrMessage = value;
			}
		}


        public AnimationType AnimationType
        {
            get
            {
                return m_apd.animationType;
            }
            set
            {
                m_apd.animationType = value;
            }
        }

        public object Tag
        {
            get
            {
                return m_tag;
            }
            set
            {
                m_tag = value;
            }
        }		

		public EventHandler ExecutedHandler 
		{
			get
			{
				return m_executedHandler;
			}
			set
			{
				m_executedHandler = value;
			}
		}

		public void ShowDialog(IWin32Window parent)
		{
			// A null parent leaves hwndParent as it was, which is zero unless an earlier call set
			// it.
			if (null != parent)
			{
				m_apd.hwndParent = parent.Handle;
			}
            // Title, label and animation values set before this call are in the structure passed
            // to creation.
            m_ptrDialog = NativeMethods.CreateAnimationProgressDialog( ref m_apd );
            NativeMethods.ShowAnimationProgressDialog( m_ptrDialog );
		}

		public void Close(DialogResult result)
		{
			NativeMethods.CloseAnimationProgressDialog(m_ptrDialog);
		}

        public event EventHandler Load
        {
            add
            {
                m_load += value;
            }
            remove
            {
                m_load -= value;
            }
        }

        /// <summary>
        /// Runs when native code invokes pfnLoad, and forwards it as Load with this object as
        /// sender; it does nothing when there are no subscribers.
        /// </summary>
        private void OnLoad()
        {
            if( null != m_load )
            {
                m_load( this, EventArgs.Empty );
            }
        }
		private IntPtr m_ptrDialog;
        private ANIMATIONPROGRESSDIALOG m_apd;
        private object m_tag;
		private EventHandler m_load;
		private EventHandler m_executedHandler;
    }
	#endregion
}
