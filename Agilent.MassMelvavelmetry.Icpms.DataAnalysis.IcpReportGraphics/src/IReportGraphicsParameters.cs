/*
 * Supplies per-type graphics settings: the size for a graphic type and its keys, whether to skip a
 * type, and whether overwriting is allowed.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	using System;
	using System.Drawing;
	using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

	public interface IReportGraphicsParameters : IDisposable
	{
		SizeF GetGraphicsSize(ResultGraphicsType graphicsType, object[] keys);
		bool SkipGraphics(ResultGraphicsType graphicsType);
		bool AllowOverwrite { get; }
		void SetContext(AppCommandContext context);
	}
}
