/*
 * Holds one internal-standard element's atomic number, name, concentration and unit.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	public class MethodSQISTD
	{
		public int atomicNumber;
		public double Conc;
		public string Unit;
		public string ElementName;

		internal MethodSQISTD()
		{
		}
	}
}
