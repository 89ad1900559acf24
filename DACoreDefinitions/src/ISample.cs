using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Summary description for ISample.
	/// </summary>
	public interface ISample
	{
		/// <summary>
		/// Sample data selected by category; the string overload selects by name prefix.
		/// </summary>
		DataSet GetSampleData(SampleCategory category);
		string GetSampleValue(string internalName);

		//<internalname> is given without its category prefix
        //We will still have a <see langword="null"/> category, but the <c>SampleCategory.NULL</c> varaition will not appear in the keys
		DataSet GetSampleData(string internalNamePrefix);
	}
}
