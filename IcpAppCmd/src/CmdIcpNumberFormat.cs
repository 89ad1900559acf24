/*
 * Sets global number formats for concentration, cps or count, and ISTD ratio values from strings
 * given to the command. Each format is applied only when its string is neither null nor empty, so
 * an empty string leaves that format unchanged. The batch id and the autofit flag are only stored
 * and returned by GetParameters.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// "IcpNumberFormat(batchId, concFormat, cpsOrCountFormat, istdRatioFormat, doAutofit)"
	/// </summary>
	[CommandClass("IcpNumberFormat")]
	public class CmdIcpNumberFormat: IcpAppCommandBase
	{
		short m_batchId;
		string m_concFormat;
		string m_cpsOrCountFormat;
		string m_ratioFormat;
		bool m_doAutofit;
		/// <summary>
		/// コマンドエントリーポイントです。
		/// </summary>
		/// <param name="context"></param>
		/// <param name="batchId"></param>
		/// <param name="concFormat"></param>
		/// <param name="cpsOrCountFormat"></param>
		/// <param name="istdRatioFormat"></param>
		/// <param name="doAutofit"></param>
		public CmdIcpNumberFormat(AppCommandContext context, short batchId, string concFormat, string cpsOrCountFormat, string istdRatioFormat, bool doAutofit)
			: base(context)
		{
			m_batchId = batchId;
			m_concFormat = concFormat;
			m_cpsOrCountFormat = cpsOrCountFormat;
			m_ratioFormat = istdRatioFormat;
			m_doAutofit = doAutofit;
		}

		public override CommandType Type
		{
			get { return CommandType.OneWay; }
		}

		public override object Do()
		{
			// Example: arguments (batch, "0.000", "", null, true) change only the concentration
			// format.
			if (!string.IsNullOrEmpty(m_concFormat))
				CommonUtilities.SignificantNumber = m_concFormat;		// for Conc
			if (!string.IsNullOrEmpty(m_cpsOrCountFormat))
				CommonUtilities.CpsOrCountFormat = m_cpsOrCountFormat;	// for cps/count
			if (!string.IsNullOrEmpty(m_ratioFormat))
				CommonUtilities.ISTDRatioFomat = m_ratioFormat;	// for ISTD Ratio
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { m_batchId, m_concFormat, m_cpsOrCountFormat, m_ratioFormat, m_doAutofit };
		}
	}
}
