using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	/// Static class ComponentManager provides methods to instantiate component classes
	/// as defined in the application definition file.
	/// </summary>
	public class ComponentManager
	{
		// Static section

		private static ComponentConfig config;
		/// <summary>
		/// ComponentSpec does not override equality, so lookups match by reference. This works
		/// because the config hands back the same spec object for a given key.
		/// </summary>
		private static Dictionary<ComponentSpec,LoadedComponent> componentCache;

		// Constructor
		static ComponentManager()
		{
			// The configuration is read once per AppDomain. Changes to
			// CustomConfig.ComponentConfigFile after the first use of this class have no effect.
			// If the static constructor throws, every later use of the class fails.
			config = new ComponentConfig(CustomConfig.ComponentConfigFile);
            componentCache = new Dictionary<ComponentSpec, LoadedComponent>();
		}

		/// <summary>
		/// Create a component implementing the given interface as configured in the
		/// application definition file.
		/// </summary>
		/// <param name="interfaceType">the interface type to be implemented</param>
		/// <returns>
		/// returns an instance of a component class that implements
		/// the given interface, or null if it cannot be instantiated.
		/// </returns>
		public static object GetInterface(Type interfaceType)
		{
            // A null type yields null instead of an exception.
            if (interfaceType == null) return null;

			return GetInterface(interfaceType, null);
		}

		/// <summary>
		/// Create a component implementing the given interface using the given
		/// instance identifier
		/// </summary>
		/// <param name="interfaceType">the interface type to be implemented</param>
		/// <param name="instanceName">the component instance identifier</param>
		/// <returns>
		/// returns an instance of a component class that implements
		/// the given interface, or null if it cannot be instantiated.
		/// </returns>
		public static object GetInterface(Type interfaceType, string instanceName)
		{
			object result = null;
			// Lookup uses the short type name without its namespace, so typeof(IRule) is looked up
			// as "IRule".
			string interfaceName = interfaceType.Name;
			try
			{
				ComponentSpec compSpec = config.GetComponentSpec(interfaceName, instanceName);
				if ( compSpec != null )
				{
					// A cached instance is shared by every caller that resolves to the same spec.
					result = GetComponent(compSpec);

					// If an implementation is not found in the cache, create it
					if ( result == null )
					{
						result = CreateComponent(compSpec);
						Trace.WriteLine("Instantiated implementation for " + GetTraceString(interfaceName, instanceName));
					}
				}
				else
				{
					Trace.WriteLine("No configuration entry found for " + GetTraceString(interfaceName, instanceName));
				}
			}
			catch ( Exception ex )
			{
				Trace.WriteLine("Failed to instantiate " + GetTraceString(interfaceName, instanceName) + ": " + ex.Message);
			}

			return result;
		}

		private static string GetTraceString(string interfaceName, string instanceName)
		{
			StringBuilder traceString = new StringBuilder();

			traceString.Append("interface ");
			traceString.Append(interfaceName);
			if ( instanceName != null )
			{
				traceString.Append(", instance name = ");
				traceString.Append(instanceName);
			}

			return traceString.ToString();
		}

		private static object CreateComponent(ComponentSpec compSpec)
		{
			// check if compSpec.AssemblyName is portion of one
			// of the loaded assemlies.  If it is, use that instance otherwise
			// Compile it

			string compSpecAssyName = compSpec.AssemblyName;

			// An assembly already loaded into the domain is matched by simple name.
			// "CustomExpressions" matches, but "CustomExpressions.dll" never does, and in that
			// case the script path is taken.
			foreach (Assembly estAssembly in System.AppDomain.CurrentDomain.GetAssemblies())
			{
				if (estAssembly.GetName().Name == compSpecAssyName)
					return CreateComponent(estAssembly, compSpec);
			}

			Assembly dll = null;
			// When a script is compiled, the assembly name becomes the output file path under
			// ExecDir.
			string file = Path.Combine(ComponentConfig.ExecDir, compSpec.AssemblyName);

			string scriptFile = compSpec.ScriptFile;
			// A relative script path is resolved against ExecDir.
			if ( !Path.IsPathRooted(scriptFile) )
				scriptFile = Path.Combine(ComponentConfig.ExecDir, scriptFile);

			if ( !File.Exists(scriptFile) )
			{
				Trace.WriteLine("Cannot find script file " + scriptFile);
			}
			else
			{
				try
				{
					StreamReader reader = new StreamReader(scriptFile);
					string scriptText = reader.ReadToEnd();
					reader.Close();
					dll = Scripting.CompileScript(scriptText, compSpec.GetReferences(), file);
					if ( dll != null )
					{
						Trace.WriteLine("Successfully compiled script " + scriptFile);
					}
					else
					{
						Trace.WriteLine("Failed to compile script " + scriptFile);
					}
		
				}
				catch ( Exception ex )
				{
					Trace.WriteLine("Script processing error: " + ex.Message);
				}
			}

			object result = (dll != null) ? CreateComponent(dll, compSpec) : null;

			return result;
		}

		private static object GetComponent(ComponentSpec compSpec)
		{
			object result = null;
			if ( componentCache.ContainsKey(compSpec) )
				result = componentCache[compSpec].Instance;

			return result;
		}

		private static object CreateComponent(Assembly dll, ComponentSpec compSpec)
		{
			object result = null;

			if (dll != null)
			{
				// The first type found that implements the interface wins, and the name comparison
				// ignores case. Assembly.CreateInstance needs a public parameterless constructor.
				Type[] dllTypes = dll.GetTypes();
				foreach (Type t in dllTypes)
				{
					if (null != t.GetInterface(compSpec.InterfaceName, true))
					{
						result = dll.CreateInstance(t.FullName);
						// Only the first instance for a spec is cached. Later calls for that spec
						// reuse it.
						if (!componentCache.ContainsKey(compSpec))
							componentCache.Add(compSpec, new LoadedComponent(compSpec, t, result));
						break;
					}
				}
			}
			return result;
		}

		private static object CreateInstance(LoadedComponent component)
		{
			object result = null;
			Type type = component.Type;
			if ( type != null )
			{
				// First check of implementing class has a public zero-arg constructor
				ConstructorInfo ctor = type.GetConstructor(Type.EmptyTypes);
				if ( ctor != null )
				{
					result = ctor.Invoke(new object[] { });
				}
				else
				{
					Trace.WriteLine(string.Format(
						System.Globalization.CultureInfo.InvariantCulture,
						"Failed to create instance of component {0}: no default constructor",
						type.Name ) );
				}
			}
			return result;
		}
	}
}
