/*
 * Declares one translation call that takes two file names as strings.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal interface IIcpmsTranslator
	{
		void DoTranslation(string csFileName, string archerFileName);
	}
}
