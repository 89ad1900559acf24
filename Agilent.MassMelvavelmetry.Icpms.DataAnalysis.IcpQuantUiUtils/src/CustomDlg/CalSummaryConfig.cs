/*
 * Shows a user control whose seven check boxes mirror seven static export-summary flags on
 * CalCurveConfiguration. ReadFromConfiguration copies the flags into the boxes and
 * SaveToConfiguration copies the boxes back, so configuration changes only when
 * SaveToConfiguration is called.
 */
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.CustomDlg
{
	/// <summary>
	/// UI class for the page "Summary exported data".
	/// </summary>
	public partial class CalSummaryConfig: UserControl
	{
		public CalSummaryConfig()
		{
			// The check boxes exist only after this runs, so ReadFromConfiguration must not be
			// called before construction finishes.
			InitializeComponent();
		}

		/// <summary>
		/// Reads settings from configuration.
		/// </summary>
		public void ReadFromConfiguration()
		{
			m_checkR.Checked = CalCurveConfiguration.ExportSummaryR;
			m_checkA.Checked = CalCurveConfiguration.ExportSummaryA;
			m_checkB.Checked = CalCurveConfiguration.ExportSummaryB;
			m_checkC.Checked = CalCurveConfiguration.ExportSummaryC;
			m_checkDL.Checked = CalCurveConfiguration.ExportSummaryDL;
			m_checkBEC.Checked = CalCurveConfiguration.ExportSummaryBEC;
			m_checkUnit.Checked = CalCurveConfiguration.ExportSummaryUnit;
		}

		/// <summary>
		/// Saves settings to configuration.
		/// </summary>
		public void SaveToConfiguration()
		{
			// Writes all seven flags, overwriting any value changed elsewhere since the last read.
			CalCurveConfiguration.ExportSummaryR = m_checkR.Checked;
			CalCurveConfiguration.ExportSummaryA = m_checkA.Checked;
			CalCurveConfiguration.ExportSummaryB = m_checkB.Checked;
			CalCurveConfiguration.ExportSummaryC = m_checkC.Checked;
			CalCurveConfiguration.ExportSummaryDL = m_checkDL.Checked;
			CalCurveConfiguration.ExportSummaryBEC = m_checkBEC.Checked;
			CalCurveConfiguration.ExportSummaryUnit = m_checkUnit.Checked;
		}
	}
}
