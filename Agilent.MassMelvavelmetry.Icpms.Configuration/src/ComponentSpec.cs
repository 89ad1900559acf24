using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	/// ComponentSpec contains the definition of a single implementation.
	/// </summary>
	internal class ComponentSpec
	{
		// Instance section

		private string m_interfaceName;
		private string m_instanceName;
		private string m_assemblyName;
		private string m_scriptFile;
		private string[] m_references;

		/// <summary>
		/// A null instance name means the unnamed entry. The script file is null when the entry has
		/// no script element. The assertions only check in debug builds.
		/// </summary>
		internal ComponentSpec(string interfaceName, string instanceName,
			string assemblyName, string scriptFile, string[] references)
		{
			Debug.Assert(null != interfaceName);
			Debug.Assert(null != assemblyName);
			Debug.Assert(null != references);

			m_interfaceName = interfaceName;
			m_instanceName = instanceName;
			m_assemblyName = assemblyName;
			m_scriptFile = scriptFile;
			m_references = references;
		}

		/// <summary>
		/// The interface type name to be implemented, it should be fully qualified
		/// with the applicable namespace.
		/// </summary>
		internal string InterfaceName
		{
			get { return m_interfaceName; }
		}

		/// <summary>
		/// Optional identity of the component instance
		/// </summary>
		internal string InstanceName
		{
			get { return m_instanceName; }
		}

		/// <summary>
		/// Name of the assembly in which the implementation is found, it should be
		/// fully qualified.  For compiled script components, this indicates the
		/// file into which the compiled assembly should be saved.
		/// </summary>
		internal string AssemblyName
		{
			get { return m_assemblyName; }
		}

		/// <summary>
		/// The rule expression script file, if implementation is dynamically compiled from
		/// a script file.  It should be fully qualified and named with a .cs extension.
		/// </summary>
		internal string ScriptFile
		{
			get { return m_scriptFile; }
		}

		/// <summary>
		/// This returns the stored array itself, so any change a caller makes to it alters this
		/// spec.
		/// </summary>
		internal string[] GetReferences()
		{
			return m_references;
		}

	}
}
