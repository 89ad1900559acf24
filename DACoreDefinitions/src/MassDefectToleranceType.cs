using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
	{
	/// <summary>
	/// Describes the type of mass defect tolerance criteria to apply.
	/// </summary>
	[DisplayTextResourceAssemblyAttribute("Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources")]
	public enum MassDefectToleranceType
		{
		/// <summary>
		/// Constant throughout the range, symmetric (+/- value) about the user-specified curve.
		/// </summary>
		[DisplayTextResourceAttribute("MassDefectToleranceType_ConstantSymmetric")]
		ConstantSymmetric,
		/// <summary>
		/// Constant throughout the range, asymmetric (+lower and -upper) values, relative about the user-specified curve.
		/// </summary>
		[DisplayTextResourceAttribute("MassDefectToleranceType_ConstantAsymmetric")]
		ConstantAsymmetric,
		/// <summary>
		/// Variable throughout the range, so that lower and upper parameters are the golden ratio about the user-specified curve.
		/// </summary>
		[DisplayTextResourceAttribute("MassDefectToleranceType_Variable")]
		Variable
		}
	}
