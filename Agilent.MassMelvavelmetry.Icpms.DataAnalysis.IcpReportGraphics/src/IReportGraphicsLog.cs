/*
 * Defines severity levels and a disposable log that takes a level, a format string and arguments.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	using System;

	public enum ResultsLogLevel
	{
		Error,
		Warning,
		Info,
		Verbose
	}

	public interface IReportGraphicsLog : IDisposable
	{
		void WriteLog(ResultsLogLevel level, string format, params object[] args);
	}
}
