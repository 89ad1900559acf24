using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Mail;
using System.Text;

namespace Agilent.MassMelvavelmetry.ErrorReporting
{
	/// <summary>
	/// An error report: the exception, the application that met it, the user's contact information
	/// and attached files (such as the compressed trace log). Sending writes the report as a mail
	/// message (an .eml file holding the report and its attachments) to the outbox folder, from
	/// where it can be forwarded; no mail server is contacted.
	/// </summary>
	public class ErrorReporter
	{
		private readonly string m_applicationId;
		private readonly string m_destination;
		private readonly Exception m_exception;
		private readonly List<string> m_attachments = new List<string>();
		private string m_contactInformation = string.Empty;
		private string m_outboxFolder = Path.Combine(Path.GetTempPath(), "ErrorReports");

		/// <param name="configParams">"application id:destination e-mail address"</param>
		/// <param name="applicationId">the name the report gives as its source</param>
		/// <param name="exception">the error reported</param>
		public ErrorReporter(string configParams, string applicationId, Exception exception)
		{
			m_applicationId = applicationId;
			m_destination = configParams.Substring(configParams.LastIndexOf(':') + 1);
			m_exception = exception;
		}

		public string ErrorSource
		{
			get { return m_applicationId; }
		}

		/// <summary>
		/// One line naming the error: its type and message.
		/// </summary>
		public string ErrorReport
		{
			get { return m_exception.GetType().FullName + ": " + m_exception.Message; }
		}

		public string ContactInformation
		{
			get { return m_contactInformation; }
			set { m_contactInformation = value; }
		}

		/// <summary>
		/// The folder the report is written to; by default "ErrorReports" in the temporary folder.
		/// </summary>
		public string OutboxFolder
		{
			get { return m_outboxFolder; }
			set { m_outboxFolder = value; }
		}

		public void AddAttachment(string path)
		{
			m_attachments.Add(path);
		}

		/// <summary>
		/// True when the outbox folder exists or can be created.
		/// </summary>
		public bool TestConnectionToDestinationUrl()
		{
			try
			{
				Directory.CreateDirectory(m_outboxFolder);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// The whole report as text: source, destination, time, contact information, attachments
		/// and the exception report.
		/// </summary>
		public string GenerateFullErrorReport()
		{
			StringBuilder report = new StringBuilder();
			report.AppendFormat(CultureInfo.InvariantCulture, "Application: {0}\n", m_applicationId);
			report.AppendFormat(CultureInfo.InvariantCulture, "Report to:   {0}\n", m_destination);
			report.AppendFormat(CultureInfo.InvariantCulture, "Time:        {0:u}\n", DateTime.Now);
			report.AppendFormat(CultureInfo.InvariantCulture, "Machine:     {0}\n", Environment.MachineName);
			report.AppendFormat(CultureInfo.InvariantCulture, "OS:          {0}\n", Environment.OSVersion);
			report.Append("\nContact information:\n");
			report.Append(m_contactInformation);
			report.Append("\nAttachments:\n");
			foreach (string attachment in m_attachments)
			{
				report.Append(attachment).Append('\n');
			}
			report.Append('\n');
			report.Append(CreateExceptionReport(m_exception));
			return report.ToString();
		}

		/// <summary>
		/// Writes the report with its attachments as a mail message file to the outbox folder.
		/// </summary>
		public void SendReport()
		{
			Directory.CreateDirectory(m_outboxFolder);
			using (MailMessage message = new MailMessage(m_destination, m_destination))
			{
				message.Subject = "Error report: " + m_applicationId;
				message.Body = GenerateFullErrorReport();
				foreach (string attachment in m_attachments)
				{
					message.Attachments.Add(new Attachment(attachment));
				}
				SmtpClient client = new SmtpClient();
				client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
				client.PickupDirectoryLocation = m_outboxFolder;
				client.Send(message);
			}
		}

		/// <summary>
		/// The exception and each inner exception in turn: type, message and stack trace.
		/// </summary>
		public static string CreateExceptionReport(Exception exception)
		{
			StringBuilder report = new StringBuilder();
			for (Exception e = exception; e != null; e = e.InnerException)
			{
				report.Append(e == exception ? "Exception: " : "Inner exception: ");
				report.Append(e.GetType().FullName).Append('\n');
				report.Append("Message: ").Append(e.Message).Append('\n');
				report.Append("Stack trace:\n").Append(e.StackTrace).Append("\n\n");
			}
			return report.ToString();
		}
	}
}
