using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance
{
	/// <summary>
	/// The Windows user as the command principal: the user who runs the program, or the user of a
	/// Logon. Roles are the user's Windows groups (under Mono the Unix user and groups).
	/// </summary>
	internal sealed class CommandWindowsPrincipal : CommandPrincipalBase
	{
		private const int LOGON32_LOGON_INTERACTIVE = 2;
		private const int LOGON32_PROVIDER_DEFAULT = 0;
		private const int ERROR_LOGON_FAILURE = 1326;

		private WindowsIdentity m_identity;
		private WindowsPrincipal m_principal;

		internal CommandWindowsPrincipal()
		{
			SetIdentity(WindowsIdentity.GetCurrent());
		}

		/// <summary>
		/// The Windows user is logged on already.
		/// </summary>
		internal override bool LogonRequired
		{
			get { return false; }
		}

		/// <summary>
		/// Makes the given user ("domain\user", "user@domain" or a local user) the principal;
		/// throws a Win32Exception when the credentials are refused.
		/// </summary>
		internal override void Logon(string user, string pwd)
		{
			IntPtr token = LogonUser(user, pwd);
			try
			{
				SetIdentity(new WindowsIdentity(token));
			}
			finally
			{
				CloseHandle(token);
			}
		}

		internal override bool IsInRole(string role)
		{
			return m_principal.IsInRole(role);
		}

		internal override string User
		{
			get { return m_identity.Name; }
		}

		/// <summary>
		/// Throws a Win32Exception when the credentials are refused.
		/// </summary>
		internal override void Validate(string user, string pwd)
		{
			CloseHandle(LogonUser(user, pwd));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_identity != null)
			{
				m_identity.Dispose();
				m_identity = null;
			}
			base.Dispose(disposing);
		}

		private void SetIdentity(WindowsIdentity identity)
		{
			if (m_identity != null)
				m_identity.Dispose();
			m_identity = identity;
			m_principal = new WindowsPrincipal(identity);
		}

		private static IntPtr LogonUser(string user, string pwd)
		{
			string domain = null;
			int i = user.IndexOf('\\');
			if (i >= 0)
			{
				domain = user.Substring(0, i);
				user = user.Substring(i + 1);
			}

			IntPtr token;
			int error;
			try
			{
				if (LogonUser(user, domain, pwd, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, out token))
					return token;
				error = Marshal.GetLastWin32Error();
			}
			catch (TypeLoadException)
			{
				// No Windows logon service (Mono): credentials cannot be checked, so they are refused.
				error = ERROR_LOGON_FAILURE;
			}
			throw new Win32Exception(error);
		}

		[DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
		private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
			int dwLogonType, int dwLogonProvider, out IntPtr phToken);

		[DllImport("kernel32.dll", SetLastError = true)]
		private static extern bool CloseHandle(IntPtr handle);
	}
}
