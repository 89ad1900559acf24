/*
 * Command named GetCalibDetectorMode that stores a batch id and a sample id when it is built, and
 * returns them in that order from GetParameters, so the command can be recorded or replayed with
 * the same arguments. It runs as a one-way command. Its Do returns null without touching any batch
 * data, so CalibDetectorModes keeps the null value set in the constructor.
 */
using System;
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using System.Collections;
using System.Data;
using CommandType = Agilent.MassMelvavelmetry.CommandModel.Model.CommandType;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// "IcpGetCalibDetectorModes : IcpGetCalibDetectorMode(batchId, sampleId)"
	/// </summary>
    [CommandClass("GetCalibDetectorMode")]
	public class CmdGetCalibDetectorMode : IcpAppCommandBase
	{
		short m_batchId;
		short m_sampleId;
		Hashtable m_calibDetectorModes;
		public Hashtable CalibDetectorModes { get { return m_calibDetectorModes; } }

		/// <summary>
		/// command entry point
		/// </summary>
		/// <param name="context"></param>
		[CommandEntry]
		public CmdGetCalibDetectorMode(AppCommandContext context, short batchId, short sampleId)
			: base(context)
		{
			m_calibDetectorModes = null;
			m_batchId = batchId;
			m_sampleId = sampleId;
		}

		public override CommandType Type
		{
			get { return CommandType.OneWay; }
		}

		public override object Do()
		{
            return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { m_batchId, m_sampleId };
		}
	}
}
