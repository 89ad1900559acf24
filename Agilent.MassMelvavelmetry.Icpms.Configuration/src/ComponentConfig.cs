/*
 * Loads a component definition XML file once, at construction, and turns it into an in-memory
 * table of ComponentSpec entries that callers look up by interface name and optional instance
 * name. The root element supplies a default namespace and a default reference list. Each interface
 * element supplies an implementation assembly and an optional script with extra references.
 * Relative paths are resolved against the folder of this assembly.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Reflection;

namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	/// ComponentConfig is an abstraction of the configuration data stored in the 
	/// application definition file.
	/// </summary>
	internal class ComponentConfig
	{
		// Static section

		internal static readonly string ExecDir;

		// Constructor
		static ComponentConfig()
		{
			// This is the folder of the assembly holding this class, which need not be the entry
			// executable's folder. A directory separator is appended so the value always ends
			// with a separator.
			ExecDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			if (!ExecDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
				ExecDir += Path.DirectorySeparatorChar;
		}

		// Instance section

		private string configFile;
		private string defaultNamespace;
		/// <summary>
		/// Filled from the root's references; each interface's reference list starts as a copy of
		/// it.
		/// </summary>
		private string[] defaultReferences;

		/// <summary>
		/// Keyed by GetComponentKey, so one interface can have several entries, one per instance
		/// name.
		/// </summary>
		private Dictionary<string,ComponentSpec> componentSpecs;

		/// <summary>
		/// Constructor for ComponentConfig class
		/// </summary>
		/// <param name="configFile">the configuration file containing applicaton definitions</param>
		internal ComponentConfig(string configFile)
		{
			// Resolve path of 'configFile' as needed relative to the executable directory
			this.configFile = Path.Combine(ExecDir,configFile);

			// Must exist before ReadConfigFile, because parsing adds entries to it.
			componentSpecs = new Dictionary<string,ComponentSpec>();

			// A missing file throws out of the constructor, but load or parse errors are only
			// traced. The object then keeps whatever entries were added before the failure.
			ReadConfigFile();
		}

		/// <summary>
		/// Returns null when no entry matches the combined key; ComponentManager treats that as "no
		/// configuration entry".
		/// </summary>
		internal ComponentSpec GetComponentSpec(string interfaceName, string instanceName)
		{
			ComponentSpec result = null;
			string key = GetComponentKey(interfaceName, instanceName);
			if ( componentSpecs.ContainsKey(key) )
				result = componentSpecs[key];

			return result;
		}

		private void ReadConfigFile()
		{
			// This check sits outside the try block, so the exception reaches the caller instead
			// of being traced.
			if ( !File.Exists(configFile) )
			{
				throw new ApplicationException(string.Format(
					System.Globalization.CultureInfo.InvariantCulture,
					"Cannot find component configuration file {0}", configFile ) );
			}

			XmlDataDocument appdef = null;
			try
			{
				appdef = new XmlDataDocument();
				// With no resolver, external resources such as DTDs are not fetched while loading.
				appdef.XmlResolver = null;
				appdef.Load(configFile);

				ParseConfigurationData(appdef);
			}
			catch (Exception ex)
			{
				// Also covers a FormatException from bool.Parse on a bad framework attribute.
				System.Diagnostics.Trace.WriteLine(string.Format(
					System.Globalization.CultureInfo.InvariantCulture,
					"Error reading component configuration file {0}\r\n{1}",
					configFile, ex ) );
			}
		}

		private void ParseConfigurationData(XmlDataDocument configDoc)
		{
			XmlNode parent = configDoc.DocumentElement;
			defaultNamespace = XmlUtilCore.GetElementText(parent, "defaultnamespace");
			// Must run before ParseInterfaces, which copies defaultReferences into each
			// interface's list.
			defaultReferences = ParseReferences(parent).ToArray();
			ParseInterfaces(parent);
		}

		private List<string> ParseReferences(XmlNode parent)
		{
			XmlNodeList nodeList = parent.SelectNodes("references/reference");
			List<string> refList = new List<string>();
			string refPath;
			bool refFramework;

			foreach ( XmlNode node in nodeList )
			{
				refPath = XmlUtilCore.GetAttributeText(node, "assembly");
				refFramework = bool.Parse(XmlUtilCore.GetAttributeText(node, "framework"));
				// Example: assembly "lib\X.dll" with framework="false" becomes ExecDir +
				// "lib\X.dll". Framework references and rooted paths are kept as given.
				if ( !refFramework && !Path.IsPathRooted(refPath) )
				{
					refPath = Path.Combine(ExecDir, refPath);
				}
				refList.Add(refPath);
			}

			return refList;
		}

		private void ParseInterfaces(XmlNode parent)
		{
			XmlNodeList nodeList = parent.SelectNodes("interface");
			foreach ( XmlNode node in nodeList )
			{
				string interfaceName = XmlUtilCore.GetAttributeText(node, "name");
				string instanceName = null;
				XmlAttribute attrib = node.Attributes["instanceName"];
				if ( attrib != null )
				{
					instanceName = attrib.InnerText;
				}

				XmlNode rspNode = node.SelectSingleNode("implementation");
				string assemblyName = XmlUtilCore.GetAttributeText(rspNode, "assembly");
				System.Diagnostics.Debug.Assert(null != rspNode);

				string scriptFile = null;
				// Starts from the defaults, then appends the script's own references; scriptFile
				// stays null when there is no script element.
				List<string> refList = new List<string>(defaultReferences);
				XmlNode cscriptNode = rspNode.SelectSingleNode("script");
				if ( cscriptNode != null )
				{
					scriptFile = XmlUtilCore.GetAttributeText(cscriptNode, "name");
					if ( scriptFile == null ) scriptFile = string.Empty;
					refList.AddRange(ParseReferences(cscriptNode));
				}

				// This check uses the bare interface name. The assignment below still stores the
				// entry, so a later definition with the same key replaces an earlier one.
				if ( componentSpecs.ContainsKey(interfaceName) )
				{
					System.Diagnostics.Trace.WriteLine(string.Format(
						System.Globalization.CultureInfo.InvariantCulture,
						"Component configuration error: interface {0} specified more than once", interfaceName ) );
				}

				string key = GetComponentKey(interfaceName, instanceName);
				componentSpecs[key] = new ComponentSpec(interfaceName, instanceName, assemblyName, scriptFile, refList.ToArray());
			}
		}

		private string GetComponentKey(string interfaceName, string instanceName)
		{
			// Example: ("IRule", null) gives "IRule", and ("IRule", "A") gives "IRule_A".
			if ( instanceName == null ) return interfaceName;

			return interfaceName + "_" + instanceName;
		}

	}
}
