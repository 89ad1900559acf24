/*
 * Builds a name-keyed table of per-command permission settings from the compliance configuration
 * and answers lookups on it. Initialize loads the configuration, follows its Redirect if one is
 * set, and copies the logon and audit-trail flags. It then fills the table from each group's
 * commands and finally adds the hidden commands with no role restriction. Call Contains before the
 * indexer, because the indexer throws for an unknown name.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance.Properties;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance.Xml;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance
{
	internal sealed class CommandPermissionMap : IDisposable
	{
		#region private fields

		private const string CatWarning = "[WARNING] CommandPermissionMap";

		/// <summary>
		/// Keyed by command name and rebuilt by each Initialize call; Dispose sets it to null, so
		/// no member may be used after disposal.
		/// </summary>
		private Dictionary<string, CommandPermissionInfo> m_dic;
		private bool m_logonRequired;
		private bool m_alwaysAuditTrail;

		#endregion

		#region ctor

		internal CommandPermissionMap()
		{
			m_dic = new Dictionary<string, CommandPermissionInfo>();
		}

		#endregion

		#region Destructor - Dispose Pattern

		~CommandPermissionMap()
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
			if (disposing)
			{
				if (m_dic != null)
				{
					m_dic.Clear();
					m_dic = null;
				}
			}
		}
		#endregion

		#region internal methods

		internal void Initialize()
		{
			ComplianceConfiguration config = ComplianceConfigurationFile.Load(ComplianceConfigurationFile.DefaultFilePath, true);
			if (!string.IsNullOrEmpty(config.Redirect))
			{
				// Only one redirect is followed: a Redirect inside the redirected configuration is
				// not read.
				config = ComplianceConfigurationFile.Load(config.Redirect, true);
			}

            m_logonRequired = config.LogonRequired;
            m_alwaysAuditTrail = config.AlwaysAuditTrail;

			// Clearing first lets a second Initialize replace the table instead of failing on keys
			// that are already present.
			m_dic.Clear();

			CommandPermissionInfo info;
			// add commands
			if (config.Groups != null)
			{
				foreach (CommandGroup group in config.Groups)
				{
					if (group.Commands != null)
					{
						foreach (Xml.Command command in group.Commands)
						{
							info = new CommandPermissionInfo();
							info.Group = group.Name;
							info.Roles = command.Roles;
							info.RequireUserValidation = command.RequireUserValidation;
							info.RequireReason = command.RequireReason;
							// Dictionary.Add throws if the same command name appears twice,
							// whether within one group or across groups.
							m_dic.Add(command.Name, info);
						}
					}
				}
			}
			// add hidden commands in case they are not commands already
			foreach (string cmdName in ComplianceConfigurationFile.GetHiddenCommands())
			{
				// A hidden command that is also configured keeps its validation and reason flags
				// but loses its roles, so ComplianceLight.HasPermission grants it to everyone.
				if (m_dic.ContainsKey(cmdName))
				{
					// allow all access
					m_dic[cmdName].Roles = null;
				}
				else
				{
					// no restriction to hidden commands
					info = new CommandPermissionInfo();
					m_dic.Add(cmdName, info);
				}
			}
		}

		internal bool Contains(string name)
		{
			return m_dic.ContainsKey(name);
		}

		internal CommandPermissionInfo this[string name] { get { return m_dic[name]; } }

        internal bool LogonRequired { get { return m_logonRequired; } }

        internal bool AlwaysAuditTrail { get { return m_alwaysAuditTrail; } }

		#endregion
	}
}
