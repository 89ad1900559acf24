/*
 * Derives from BindingObject typed on DilutionParameters, with constructors for standalone use or
 * for placement in a component container.
 */
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	/// Parameters for Dilution calculation.
	/// </summary>
	public class BindingDilutionParameters : BindingObject<DilutionParameters>
	{
		public BindingDilutionParameters() : base()
		{}

		public BindingDilutionParameters(IContainer container) : base(container)
		{}
	}
}
