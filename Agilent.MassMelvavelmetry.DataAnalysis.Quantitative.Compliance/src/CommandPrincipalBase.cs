/*
 * Abstract identity source that ComplianceLight consults for logon, validation, role checks and
 * the user name. Both Dispose and the finalizer route through Dispose(bool), which derived classes
 * can override to release their resources.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance
{
	internal abstract class CommandPrincipalBase : IDisposable
	{
		internal abstract bool LogonRequired { get; }

		internal abstract void Logon(string user, string pwd);

		internal abstract bool IsInRole(string role);

		internal abstract string User { get; }

		internal abstract void Validate(string user, string pwd);

		#region Protected Ctor, Destructor - Dispose Pattern

		protected CommandPrincipalBase()
		{
		}

		~CommandPrincipalBase()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion

	}
}
