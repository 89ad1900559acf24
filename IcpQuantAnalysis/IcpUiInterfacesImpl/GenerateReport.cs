/*
 * Holds report settings and an ordered list of report destinations, each a template, file name and
 * printer, behind the IGenerateReport interface. The settings properties only store and return
 * values. The list changes only through Add and RemoveAt and is read by index. QuickFQBatchReport
 * temporarily appends a destination, runs FQBatchReport.Do and then removes that entry again,
 * showing known errors through the UI state.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Windows.Forms;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
	{
	public sealed class GenerateReport : MarshalByRefObject, IGenerateReport
		{
		private string m_batchFolder;
		private string m_batchFile;
		private bool m_useExistingGraphicsFiles;
		private string m_graphicsSettingsFile;
		private string m_reportFolder;
		/// <summary>
		/// Indices passed to the Get methods and RemoveAt address this list directly. An index out
		/// of range makes List&lt;T&gt; throw ArgumentOutOfRangeException.
		/// </summary>
		private List<GenerateReportDialog.ReportDestination> m_reports;
		private IUiState m_uiState;

		internal GenerateReport(UiStateImpl state)
			{
			this.m_reports = new List<GenerateReportDialog.ReportDestination>();
			this.m_uiState = state;
			}

		~GenerateReport()
			{
			}

		public void Dispose()
			{
			GC.SuppressFinalize(this);
			}

		string IGenerateReport.BatchFolder
			{
			get { return this.m_batchFolder; }
			set { this.m_batchFolder = value; }
			}

		string IGenerateReport.BatchFile
			{
			get { return this.m_batchFile; }
			set { this.m_batchFile = value; }
			}

		string IGenerateReport.GraphicsSettingsFile
			{
			get { return m_graphicsSettingsFile; }
			set { m_graphicsSettingsFile = value; }
			}

		bool IGenerateReport.UseExistingGraphicsFiles
			{
			get { return m_useExistingGraphicsFiles; }
			set { m_useExistingGraphicsFiles = value; }
			}

		string IGenerateReport.ReportFolder
			{
			get { return m_reportFolder; }
			set { m_reportFolder = value; }
			}

		void IGenerateReport.Add(string template, string filename, string printer)
			{
			GenerateReportDialog.ReportDestination report = new GenerateReportDialog.ReportDestination();
			report.Template = template;
			report.ReportFileName = filename;
			report.Printer = printer;
			m_reports.Add(report);
			}

		int IGenerateReport.Count
			{
			get { return m_reports.Count; }
			}

		string IGenerateReport.GetPrinter(int index)
			{
			return m_reports[index].Printer;
			}

		string IGenerateReport.GetReportFileName(int index)
			{
			return m_reports[index].ReportFileName;
			}

		string IGenerateReport.GetTemplate(int index)
			{
			return m_reports[index].Template;
			}

		void IGenerateReport.RemoveAt(int index)
			{
			m_reports.RemoveAt(index);
			}

		void IGenerateReport.QueueTask()
			{
			// This implementation does not support queueing, so every call throws.
			throw new System.NotSupportedException();
			}

		//
		// Summary:
		//     Generate quick-n-dirty batch report for FQ project.
		//     If error occurred, it displays error message.
		//
		// Parameters:
		//   printer:
		//     The printer name to print out report.
		//
		void IGenerateReport.QuickFQBatchReport(string printer)
			{
			IGenerateReport report = this;
			// Count taken before Add is the index of the temporary entry. For example, with two
			// destinations already added it is 2, and the finally block removes exactly that
			// entry, leaving the earlier two as they were.
			int index = report.Count;
			try
				{
				report.Add(null, null, printer);
				Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FQBatchReport.Do(this.m_uiState);
				}
			catch (Exception ex)
				{
				// Exceptions that CheckException handles are shown and swallowed. Any other
				// exception is rethrown with "throw;", which keeps its original stack trace.
				if (!CheckException(m_uiState, ex))
					throw;
				}
			finally
				{
				report.RemoveAt(index);
				}
			}

		/// <summary>
		/// Returns true for a null exception. Otherwise it shows the message and returns true only
		/// when FindKnownExceptions reports a SecurityException or ApplicationCommandException for
		/// e, and returns false so the caller rethrows.
		/// </summary>
		private static bool CheckException(IUiState uiSatate, System.Exception e)
			{
			if (e == null)
				return true;

			Exception[] exceptions = UiUtilities.FindKnownExceptions(e, new Type[]{
										typeof(SecurityException),
										typeof(ApplicationCommandException)});
			if (exceptions != null && 0 < exceptions.Length)
				{
				uiSatate.ShowExceptionMessage(e);
				return true;
				}
			return false;
			}
		}
	}
