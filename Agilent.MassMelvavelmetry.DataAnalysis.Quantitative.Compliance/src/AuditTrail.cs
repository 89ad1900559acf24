using System;
using System.Threading;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance
{
	/// <summary>
	/// Records the commands run while audit trailing. Lock hands the entries to a reader and keeps
	/// new entries out until Unlock.
	/// </summary>
	internal sealed class AuditTrail : IDisposable
	{
		private ComplianceLight m_compliance;
		private AuditTrailDataSet m_dataSet;

		internal AuditTrail(ComplianceLight compliance)
		{
			m_compliance = compliance;
			m_dataSet = new AuditTrailDataSet();
		}

		/// <summary>
		/// True when the configuration always trails, or when the open batch was made with its
		/// audit trail on.
		/// </summary>
		internal bool IsTrailing
		{
			get
			{
				if (((ICompliance)m_compliance).AlwaysAuditTrail)
					return true;
				AppCommandContext context = m_compliance.Context;
				return context != null && context.BatchDataSet.AuditTrail;
			}
		}

		internal void AddEntry(IComplianceLightCommand command, Exception exception, string reason)
		{
			if (!IsTrailing)
				return;

			string user = ((IComplianceLogonIcpExtension)m_compliance).CurrentLogonUser;
			if (string.IsNullOrEmpty(user))
				user = m_compliance.CommandPrincipal.User;

			lock (m_dataSet)
			{
				m_dataSet.Tables[AuditTrailDataSet.TableName].Rows.Add(
					DateTime.Now, user, command.Name, command.ActionString, reason,
					m_compliance.UserValidated, exception != null ? exception.Message : null);
			}
		}

		internal AuditTrailDataSet Lock()
		{
			Monitor.Enter(m_dataSet);
			return m_dataSet;
		}

		internal void Unlock()
		{
			Monitor.Exit(m_dataSet);
		}

		public void Dispose()
		{
			if (m_dataSet != null)
			{
				m_dataSet.Dispose();
				m_dataSet = null;
			}
		}
	}
}
