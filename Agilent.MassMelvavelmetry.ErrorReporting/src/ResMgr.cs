using System.Resources;

namespace Agilent.MassMelvavelmetry.ErrorReporting
{
	/// <summary>
	/// The status and result messages of the error report form.
	/// </summary>
	internal static class ResMgr
	{
		private static readonly ResourceManager s_resources =
			new ResourceManager("Agilent.MassMelvavelmetry.ErrorReporting.ResMgr", typeof(ResMgr).Assembly);

		internal static string ErrorConnectionStatus
		{
			get { return s_resources.GetString("ErrorConnectionStatus"); }
		}

		internal static string ErrorConnectionFailed
		{
			get { return s_resources.GetString("ErrorConnectionFailed"); }
		}

		internal static string ErrorUploadStatus
		{
			get { return s_resources.GetString("ErrorUploadStatus"); }
		}

		internal static string ErrorReportSuccess
		{
			get { return s_resources.GetString("ErrorReportSuccess"); }
		}

		internal static string ErrorReportFailed
		{
			get { return s_resources.GetString("ErrorReportFailed"); }
		}
	}
}
