/*
 * Wraps a native directory picker. The properties read and write fields of one
 * OPENDIRECTORIESDIALOG struct, which is held by value. ShowDialog passes that struct and the
 * result string by reference to NativeMethods.ShowOpenDirectoriesDialog, so settings made
 * beforehand reach the native call. Directories then returns whatever that call wrote back.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.Icpms
{
	public class DirectoriesDialog : IDisposable
	{
		/// <summary>
		/// Bit values combined in m_dlg.Flags. Each is a distinct bit, so GetFlag and SetFlag can
		/// test or change one option without touching the other.
		/// </summary>
		private const uint FlagAllowMultiSelect = 1u;
		private const uint FlagDirectoryMustExist = 2u;

		private OPENDIRECTORIESDIALOG m_dlg;
		private string m_directories;

 		[ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode ) ]
		public DirectoriesDialog()
		{
			this.m_dlg = new OPENDIRECTORIESDIALOG();
			// Filled in once here with the struct's marshaled byte size, before any ShowDialog
			// call can pass the struct out.
			this.m_dlg.lStructSize = Marshal.SizeOf( this.m_dlg );
		}

		~DirectoriesDialog()
		{
			this.Dispose( false );
		}

		public void Dispose()
		{
			this.Dispose( true );
			GC.SuppressFinalize( this );
		}

		protected virtual void Dispose( bool disposing )
		{
			if (disposing)
			{
			}
		}

		private bool GetFlag( uint flag )
		{
			// True when any bit of flag is set in Flags; with Flags 3, GetFlag(2) is true.
			return ( 0 != ( flag & this.m_dlg.Flags ) );
		}

		private void SetFlag( uint flag, bool set )
		{
			// Clears only the given bits; with Flags 3, SetFlag(1, false) leaves 2.
			if ( set ) this.m_dlg.Flags |= flag;
			else this.m_dlg.Flags &= ~flag;
		}


		public bool AllowMultiSelect
		{
			get { return this.GetFlag( FlagAllowMultiSelect ); }
			set { this.SetFlag( FlagAllowMultiSelect, value ); }
		}

		public bool DirectoryMustExist
		{
			get { return this.GetFlag( FlagDirectoryMustExist ); }
			set { this.SetFlag( FlagDirectoryMustExist, value ); }
		}

		public string Title
		{
			get { return this.m_dlg.lpstrTitle; }
			set { this.m_dlg.lpstrTitle = value; }
		}

		public string InitialDir
		{
			get { return this.m_dlg.lpstrInitialDir; }
			set { this.m_dlg.lpstrInitialDir = value; }
		}

		public string Extension
		{
			get { return this.m_dlg.lpstrExtension; }
			set { this.m_dlg.lpstrExtension = value; }
		}

		public string HelpFile
		{
			get { return this.m_dlg.lpstrHelpFile; }
			set { this.m_dlg.lpstrHelpFile = value; }
		}

		public int HelpTopicId
		{
			get { return this.m_dlg.nHelpTopicId; }
			set { this.m_dlg.nHelpTopicId = value; }		
		}

		public string Directories
		{
			// Null until a ShowDialog call has written to m_directories.
			get { return this.m_directories; }
		}

		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		public virtual bool ShowDialog( IWin32Window parent )
		{
			// With a null parent the owner handle keeps its earlier value, so a later call without
			// a parent reuses the previous owner.
			if (parent != null)
			{
				this.m_dlg.hwndOwner = parent.Handle;
			}

			return NativeMethods.ShowOpenDirectoriesDialog( ref this.m_dlg, ref this.m_directories );
		}

		/// <summary>
		/// File type description seen in combobox
		/// </summary>
		public string FileTypeDisplay
		{
			get { return this.m_dlg.lpstrFilter; }
			set { this.m_dlg.lpstrFilter = value; }
		}

		public string FileNameLabel
		{
			get { return this.m_dlg.lpstrFileNameLabel; }
			set { this.m_dlg.lpstrFileNameLabel = value; }
		}

		public string FileTypeLabel
		{
			get { return this.m_dlg.lpstrFileTypeLabel; }
			set { this.m_dlg.lpstrFileTypeLabel = value; }
		}
	}
}
