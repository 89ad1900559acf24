using System;
using System.Reflection;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	/// LoadedComponent contains an interface implementation and other information
	/// needed to establish a process/persistence context.
	/// </summary>
	internal class LoadedComponent
	{
		private ComponentSpec spec;
		private Type type;
		private object instance;

		/// <summary>
		/// The instance may be null, but the type must not be, because Assembly reads from it.
		/// </summary>
		internal LoadedComponent(ComponentSpec spec, Type type, object instance)
		{
			Debug.Assert(null != spec);
			Debug.Assert(null != type);
			this.spec = spec;
			this.type = type;
			this.instance = instance;
		}

		internal ComponentSpec Spec
		{
			get { return spec; }
		}

		internal object Instance
		{
			get { return instance; }
		}

		internal Type Type
		{
			get { return type; }
		}

		internal Assembly Assembly
		{
			// This is the assembly that defines the implementing type.
			get { return type.Assembly; }
		}
	}
}
