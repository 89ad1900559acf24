/*
 * Enforces command permissions and audit-trail rules by combining a CommandPermissionMap, a
 * Windows principal and an AuditTrail. ICompliance.InitConfiguration must run first, because
 * lookups find nothing until the map is filled. The validation outcome and the reason for the
 * current command live in fields. Validate records the outcome, AuditTrail writes an entry with
 * the reason and then clears both unless a command group is open, and EndCommandGroup also clears
 * them. Permission checks read the roles from the map and compare them with a set WindowsGroup
 * when there is one; otherwise they ask the principal.
 */
using System;
using System.Text;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance.Properties;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance
{
	/// <summary>
	/// Implements Compliance in Lite version
	/// </summary>
	internal sealed class ComplianceLight : ICompliance, IDisposable, IComplianceLight, IComplianceLogon, IComplianceLogonIcpExtension
	{
		#region Private Fields

		private const string CatWarning = "[WARNING] ComplianceLight";

		private AppCommandContext m_context;
		private CommandPermissionMap m_permissionMap;
		/// <summary>
		/// Windows Logon Enviroment
		/// </summary>
		private CommandPrincipalBase m_principal;
		private AuditTrail m_auditTrail;

		/// <summary>
		/// Three states: null means no validation has run, false means it has started or failed,
		/// and true means Validate succeeded.
		/// </summary>
		private bool? m_userValidated;
		private string m_reason;
		/// <summary>
		/// true, if Reason and UserValidations are from a Command Group -> keep them
		/// </summary>
		private bool m_inCommandGroup;
        private string m_currentWindowsGroup;
        private string m_currentLogonUser;
        #endregion

		internal ComplianceLight(AppCommandContext context) 
		{
			m_context = context;
			m_permissionMap = new CommandPermissionMap();
			m_principal = new CommandWindowsPrincipal();
			m_auditTrail = new AuditTrail(this); 
		}

		#region Destructor - Dispose Pattern

		~ComplianceLight()
		{
			Dispose(false);
		}

		/// <summary>
		/// Implemented explicitly, so callers must cast to IDisposable to release the map, the
		/// principal and the audit trail.
		/// </summary>
		void IDisposable.Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_permissionMap != null)
				{
					m_permissionMap.Dispose();
					m_permissionMap = null;
				}
				if (m_principal != null)
				{
					m_principal.Dispose();
					m_principal = null;
				}
				if (m_auditTrail != null)
				{
					m_auditTrail.Dispose();
					m_auditTrail = null;
				}
			}
		}

		#endregion

		#region CommandPrincipal

		internal CommandPrincipalBase CommandPrincipal { get { return m_principal; } }

		internal AppCommandContext Context { get { return m_context; } }

		#endregion

		#region Implementation of ICompliance

		void ICompliance.InitConfiguration()
		{
			m_permissionMap.Initialize();
		}

		/// <summary>
		/// Unknown commands, and commands without the flag, need no validation. CmdNewBatchTable
		/// and CmdOpenBatchTable need it whenever the flag is set; any other flagged command needs
		/// it only while the audit trail is trailing. For example, a flagged command other than
		/// these two returns false when IsTrailing is false.
		/// </summary>
		bool ICompliance.UserValidationRequired(string commandName)
		{
            // set by configuration?
			CommandPermissionInfo info = m_permissionMap.Contains(commandName) ? m_permissionMap[commandName] : null;
			bool required = info != null ? info.RequireUserValidation : false;

			if (!required)
				return false;

			// only CmdNewBatchTable and CmdOpenBatchTable do require going into the AuditTrailMode
			if (typeof(CmdNewBatchTable).Name == commandName || typeof(CmdOpenBatchTable).Name == commandName)
				return required;

			// Are we auditTrailing
			return m_auditTrail.IsTrailing;
		}

		/// <summary>
		/// Same rule as UserValidationRequired, applied to the RequireReason flag.
		/// </summary>
		bool ICompliance.CommandReasonRequired(string commandName)
		{
			CommandPermissionInfo info = m_permissionMap.Contains(commandName) ? m_permissionMap[commandName] : null;
			bool required = info != null ? info.RequireReason : false;

			if (!required)
				return false;
				
			// only CmdNewBatchTable and CmdOpenBatchTable do require going into the AuditTrailMode
			if (typeof(CmdNewBatchTable).Name == commandName || typeof(CmdOpenBatchTable).Name == commandName)
				return required;

			// Are we auditTrailing
			return m_auditTrail.IsTrailing;
		}

		bool ICompliance.UserValidated
		{
			get 
			{ 
				return m_userValidated.HasValue ? m_userValidated.Value : false; 
			}
		}

		bool ICompliance.UserValidationExecuted
		{
			get { return m_userValidated.HasValue; }
			// Setting true marks validation as executed without overwriting an earlier result.
			// Setting false clears the result, so UserValidated reads false again.
			set 
			{
				if (value)
				{
					if (!m_userValidated.HasValue)
						m_userValidated = false;
				}
				else
				{
					m_userValidated = null;
				}
			}
		}

		#region Reasons

		string ICompliance.CommandReason
		{
			get { return m_reason; }
			set { m_reason = value; }
		}

		#endregion

		#region AuditTrail / AuditTrail Locking

		bool ICompliance.AlwaysAuditTrail
		{
			get { return m_permissionMap.AlwaysAuditTrail; }
		}

		bool ICompliance.IsAuditTrailing
		{
			get { return m_auditTrail.IsTrailing; }
		}

		AuditTrailDataSet ICompliance.LockAuditTrail()
		{
			return m_auditTrail.Lock(); 
		}

		void ICompliance.UnlockAuditTrail()
		{
			m_auditTrail.Unlock();
		}
		
		#endregion

		void ICompliance.BeginCommandGroup()
		{
			m_inCommandGroup = true;
		}
 
		/// <summary>
		/// Clears the reason and the validation state that were kept for the whole group, so the
		/// next command starts without them.
		/// </summary>
		void ICompliance.EndCommandGroup()
		{
			m_inCommandGroup = false;
			m_reason = null;
			m_userValidated = null;
		}

		internal bool UserValidated
		{
			get { return m_userValidated.HasValue ? m_userValidated.Value : false; }
		}

		/// <summary>
		/// An unknown command is logged as a warning and denied. A command with no roles, such as a
		/// hidden command, is allowed for everyone.
		/// </summary>
		bool ICompliance.HasPermission(string commandName)
		{
			if (!m_permissionMap.Contains(commandName))
			{
				Trace.WriteLineIf(ComplianceTrace.TraceWarning, "Command Permission Map does not contain: " + commandName, CatWarning);
				return false;
			}
			// get the commands roles
			CommandPermissionInfo info= m_permissionMap[commandName];
			string[] cmdRoles = info.Roles;
			// if no roles are required, return true
			if (cmdRoles == null || cmdRoles.Length == 0)
				return true;

			for (int i = 0; i < cmdRoles.Length; i++)
			{
				string role = cmdRoles[i];
				if (!string.IsNullOrEmpty(role))
				{
                    // When a WindowsGroup is set, only an exact, case-sensitive match with it
                    // grants access, and the principal is not asked. Example: roles {"",
                    // "Analysts"} with WindowsGroup "Analysts" skip the empty entry and return
                    // true at the second entry.
                    if (string.IsNullOrEmpty(m_currentWindowsGroup))
                    {
                        if (m_principal.IsInRole(role))
                        {
                            return true;
                        }
                    }
                    else if (role == m_currentWindowsGroup)
                    {
                        return true;
                    }
				}
			}
			return false;
		}

		void ICompliance.DemandPermission(string commandName)
		{
			DemandPermission(commandName, commandName);
		}
		#endregion

		#region Implementation of IComplianceLogon

		bool IComplianceLogon.LogonRequired
		{
			get { return m_permissionMap.LogonRequired; }
		}

		void IComplianceLogon.Logon(string user, string pwd)
		{
			m_principal.Logon(user, pwd);
		}

		bool IComplianceLogon.IsInRole(string role)
		{
			return m_principal.IsInRole(role);
		}

		/// <summary>
		/// The outcome is stored before the exception is rethrown, so UserValidated reads false
		/// after a failed validation while the caller still sees the original exception.
		/// </summary>
		void IComplianceLogon.Validate(string user, string pwd)
		{
			try
			{
				m_principal.Validate(user, pwd);
				m_userValidated = true;
			}
			catch(Exception )
			{
				m_userValidated = false;
				throw;
			}
		}

		string IComplianceLogon.User
		{
			get { return m_principal.User; }
		}

        #endregion

        #region WindowsLogonGroup/-User

        string IComplianceLogonIcpExtension.WindowsGroup
        {
            get { return m_currentWindowsGroup; }
            set { m_currentWindowsGroup = value; }
        }

        string IComplianceLogonIcpExtension.CurrentLogonUser
        {
            get { return m_currentLogonUser; }
            set { m_currentLogonUser = value; }
        }

        #endregion


        #region Implementation of IComplianceLight

        bool IComplianceLight.HasPermission(IComplianceLightCommand command)
		{
			string commandName = command.Name;
			ICompliance compliance = (ICompliance)this;
			return compliance.HasPermission(commandName);
		}

		/// <summary>
		/// commandName drives the permission check and the role lookup, and commandAction only
		/// appears in the message. The required roles are joined with ", ", and the list is empty
		/// when the command is not in the map.
		/// </summary>
		private void DemandPermission(string commandName, string commandAction)
		{
			ICompliance compliance = (ICompliance)this;
			if (!compliance.HasPermission(commandName))
			{
				// Error Message
				StringBuilder sbRoles = new StringBuilder();

				if (m_permissionMap.Contains(commandName))
				{
					CommandPermissionInfo info = m_permissionMap[commandName];
					if (info.Roles != null)
					{
						for (int i = 0; i < info.Roles.Length; i++)
						{
							if (0 < sbRoles.Length)
								sbRoles.Append(", ");
							sbRoles.Append(info.Roles[i]);
						}
					}
				}
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat(Resources.Exp_Permission, commandAction, sbRoles.ToString());

				throw new CommandPermissionException(sb.ToString());
			}
		}

		void IComplianceLight.DemandPermission(IComplianceLightCommand command)
		{
			DemandPermission(command.Name, command.ActionString);
		}

		/// <summary>
		/// The finally block resets the per-command state even when AddEntry throws. Inside a
		/// command group the state is kept, so later commands in the group reuse the same reason
		/// and validation.
		/// </summary>
		void IComplianceLight.AuditTrail(IComplianceLightCommand command, Exception exception)
		{
			try
			{
				m_auditTrail.AddEntry(command, exception, m_reason);
			}
			finally
			{
				if (!m_inCommandGroup)
				{
					m_userValidated = null;
					m_reason = null;
				}
			}
		}
		
		#endregion
	}
}
