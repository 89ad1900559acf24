/*
 * Holds one element's atomic number, name, concentration and unit as public fields.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	public class MethodSQElement
	{
		public int atomicNumber;
		public double Conc;
		public string Unit;
		public string ElementName;

		internal MethodSQElement()
		{
		}
	}
}
