/*
 * Shows user messages and exceptions in a fixed-size WinForms dialog and can also report them to
 * the console, writing exception logs to disk. ErrorHandlingDialog creates a new BaseErrorDialog
 * for each call and hands it to ShowMessage, ShowException or WriteToConsole. Messages with
 * details get the custom dialog, and messages without details go to a MessageBox. For exceptions,
 * CreateDetails builds the report text and DumpDetails writes the log, trying the default folder
 * first and then a folder under the startup path. InitializeSizes, SetMsgTextSize and the Details
 * toggle share the expanded and collapsed sizes, so InitializeSizes must reset them before each
 * resize.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using Agilent.MassMelvavelmetry.Utilities;
using Agilent.MassMelvavelmetry.ErrorReporting;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Modal dialog with three stacked panels: the icon and message on top, the buttons in the
	/// middle, and a details text box below that is hidden until Details is clicked.
	/// </summary>
	class BaseErrorDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button m_DetailsBtn;
		private System.Windows.Forms.Button m_OkBtn;
		private System.Windows.Forms.TextBox m_DetailsText;
		private System.Windows.Forms.Button m_DebugBtn;
		private System.Resources.ResourceManager m_ResourceManager;
		private System.Windows.Forms.Button m_CopyBtn;
		private IUserMessage m_UserMessage;
		private System.Exception m_Exception;
		/// <summary>
		/// Full form size with the details panel shown, grown or shrunk by SetMsgTextSize to fit
		/// the message.
		/// </summary>
		private System.Drawing.Size m_OriginalSize;
		/// <summary>
		/// Form size with the details panel collapsed, which is m_OriginalSize minus the details
		/// panel height.
		/// </summary>
		private System.Drawing.Size m_NewSize;
		/// <summary>
		/// Log folder limit: when 10 or more files already exist, DumpDetails deletes the oldest
		/// one before copying a new log in.
		/// </summary>
		private readonly int m_TotalLogSize = 10;
		/// <summary>
		/// Assumed characters per message line, used by SetMsgTextSize to estimate how many lines
		/// the message needs.
		/// </summary>
		private readonly int m_MsgTextCharCount = 66;
		private readonly int m_MsgTextLineHeight = 22;
		/// <summary>
		/// Baseline message box size that SetMsgTextSize compares its estimated height against.
		/// </summary>
		private System.Drawing.Size m_OriMsgTextSize;
		private System.Windows.Forms.HelpProvider m_HelpProvider;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.PictureBox m_PictureBox;
		private System.Windows.Forms.RichTextBox m_MsgText;
		private System.ComponentModel.IContainer components;

		private System.Drawing.Size m_OriFixedFormSize;
		private System.Drawing.Size m_OriFixedMsgSize;

		private readonly string DEFAULT_ERRLOG_LOCATION = @"C:\temp\TallalorErrorLogs";

		public BaseErrorDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			panel3.Visible = false;//details panel

			// Baseline expanded form size, so each InitializeSizes call starts from the same
			// values and not from a previously grown size.
			m_OriFixedFormSize = new System.Drawing.Size(510, 380);
			// Matches the message box size set in InitializeComponent, so a message that fits the
			// default box leaves the form height nearly unchanged.
			m_OriFixedMsgSize = new System.Drawing.Size(435, 111);

			this.InitializeSizes();

            m_DetailsBtn.Image = Properties.Resources.downarrow;

			// Create the tool tip associated with the m_CopyBtn button.
            ToolTip toolTip = new ToolTip();

            toolTip.SetToolTip(this.m_CopyBtn, "Copy To Clipboard");               

			// Force the ok button to update picture and tooptip..
			this.Refresh();
			m_OkBtn.Focus();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_DetailsBtn = new System.Windows.Forms.Button();
			this.m_OkBtn = new System.Windows.Forms.Button();
			this.m_DetailsText = new System.Windows.Forms.TextBox();
			this.m_DebugBtn = new System.Windows.Forms.Button();
			this.m_CopyBtn = new System.Windows.Forms.Button();
			this.m_HelpProvider = new System.Windows.Forms.HelpProvider();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_MsgText = new System.Windows.Forms.RichTextBox();
			this.m_PictureBox = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_PictureBox)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_DetailsBtn
			// 
			this.m_DetailsBtn.Location = new System.Drawing.Point(316, 6);
			this.m_DetailsBtn.Name = "m_DetailsBtn";
			this.m_DetailsBtn.Size = new System.Drawing.Size(80, 25);
			this.m_DetailsBtn.TabIndex = 3;
			this.m_DetailsBtn.Text = "&Details";
			this.m_DetailsBtn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.m_DetailsBtn.Click += new System.EventHandler(this.m_DetailsBtn_Click);
			// 
			// m_OkBtn
			// 
			this.m_OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_OkBtn.Location = new System.Drawing.Point(412, 6);
			this.m_OkBtn.Name = "m_OkBtn";
			this.m_OkBtn.Size = new System.Drawing.Size(80, 25);
			this.m_OkBtn.TabIndex = 0;
			this.m_OkBtn.Text = "&OK";
			this.m_OkBtn.Click += new System.EventHandler(this.m_OkBtn_Click);
			// 
			// m_DetailsText
			// 
			this.m_DetailsText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_DetailsText.Location = new System.Drawing.Point(10, 10);
			this.m_DetailsText.Multiline = true;
			this.m_DetailsText.Name = "m_DetailsText";
			this.m_DetailsText.ReadOnly = true;
			this.m_DetailsText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_DetailsText.Size = new System.Drawing.Size(482, 155);
			this.m_DetailsText.TabIndex = 5;
			// 
			// m_DebugBtn
			// 
			this.m_DebugBtn.Location = new System.Drawing.Point(109, 6);
			this.m_DebugBtn.Name = "m_DebugBtn";
			this.m_DebugBtn.Size = new System.Drawing.Size(80, 25);
			this.m_DebugBtn.TabIndex = 2;
			this.m_DebugBtn.Text = "&Debug";
			this.m_DebugBtn.Visible = false;
			this.m_DebugBtn.Click += new System.EventHandler(this.m_DebugBtn_Click);
			// 
			// m_CopyBtn
			// 
			this.m_CopyBtn.Location = new System.Drawing.Point(10, 6);
			this.m_CopyBtn.Name = "m_CopyBtn";
			this.m_CopyBtn.Size = new System.Drawing.Size(80, 25);
			this.m_CopyBtn.TabIndex = 1;
			this.m_CopyBtn.Text = "Copy";
			this.m_CopyBtn.Visible = false;
			this.m_CopyBtn.Click += new System.EventHandler(this.m_CopyBtn_Click);
			// 
			// panel1
			// 
			this.panel1.AutoSize = true;
			this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel1.Controls.Add(this.m_MsgText);
			this.panel1.Controls.Add(this.m_PictureBox);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(502, 123);
			this.panel1.TabIndex = 6;
			// 
			// m_MsgText
			// 
			this.m_MsgText.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_MsgText.Location = new System.Drawing.Point(57, 9);
			this.m_MsgText.Name = "m_MsgText";
			this.m_MsgText.ReadOnly = true;
			this.m_MsgText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.m_MsgText.Size = new System.Drawing.Size(435, 111);
			this.m_MsgText.TabIndex = 7;
			this.m_MsgText.TabStop = false;
			this.m_MsgText.Text = "";
			// 
			// m_PictureBox
			// 
			this.m_PictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.m_PictureBox.Location = new System.Drawing.Point(10, 12);
			this.m_PictureBox.Name = "m_PictureBox";
			this.m_PictureBox.Size = new System.Drawing.Size(32, 32);
			this.m_PictureBox.TabIndex = 4;
			this.m_PictureBox.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.m_DetailsBtn);
			this.panel2.Controls.Add(this.m_OkBtn);
			this.panel2.Controls.Add(this.m_DebugBtn);
			this.panel2.Controls.Add(this.m_CopyBtn);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 123);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(502, 42);
			this.panel2.TabIndex = 11;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.m_DetailsText);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 165);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(10);
			this.panel3.Size = new System.Drawing.Size(502, 175);
			this.panel3.TabIndex = 12;
			// 
			// BaseErrorDialog
			// 
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(502, 340);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaseErrorDialog";
			this.ShowIcon = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Agilent Qualitative Data Analysis";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_PictureBox)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void InitializeSizes()
		{
			panel3.Visible = false;
			m_OriginalSize.Height = m_OriFixedFormSize.Height;
			m_OriginalSize.Width = m_OriFixedFormSize.Width;

			m_OriMsgTextSize.Height = m_OriFixedMsgSize.Height;
			m_OriMsgTextSize.Width = m_OriFixedMsgSize.Width;

			// Collapsed height is the baseline minus the details panel; with that panel at its
			// designer height of 175, this gives 380 − 175 = 205.
			m_NewSize = new Size(m_OriginalSize.Width, m_OriginalSize.Height - panel3.Height);
			this.Size = m_NewSize;


			// Setting MinimumSize and MaximumSize equal to the current size stops the user from
			// resizing the form.
			this.MinimumSize = this.Size;
			this.MaximumSize = this.Size;
			this.Refresh();
		}

		private void SetMsgTextSize(string message)
		{
			// Estimates the line count as length / 66 (integer division) plus 2, times 22 px per
			// line. For example, 300 characters gives 4 + 2 = 6 lines, so 132 px; 200 characters
			// gives 5 lines, so 110 px. A null message throws here.
			m_MsgText.Height = (((message.Length/(m_MsgTextCharCount)))+2)*m_MsgTextLineHeight;

			// Both branches shift the expanded height by the difference from the 111 px baseline.
			// Because the shift is applied to the current m_OriginalSize, calling this twice
			// without InitializeSizes adds the shift twice. For example, 132 px grows 380 to 401,
			// and the collapsed size becomes 401 minus the panel height.
			if (m_MsgText.Height > m_OriMsgTextSize.Height)
			{
				m_OriginalSize.Height += m_MsgText.Height - m_OriMsgTextSize.Height;
				m_NewSize.Height = m_OriginalSize.Height - panel3.Height;
			}
			else
			{
				m_OriginalSize.Height -= m_OriMsgTextSize.Height - m_MsgText.Height;
				m_NewSize.Height = m_OriginalSize.Height - panel3.Height;
			}
			this.Size = this.m_NewSize;
			this.MinimumSize = m_NewSize;
			this.MaximumSize = m_NewSize;
			this.Refresh();
		}

		public void ShowMessage(IUserMessage message)
		{
			// Only messages with non-empty details use this dialog; null or empty details fall
			// through to a plain MessageBox below.
			if (message.Details != String.Empty && message.Details != null)
			{
				this.m_DetailsBtn.Visible = true;
				this.m_DetailsText.Text = message.Details;
				// Resets the sizes first so that SetMsgTextSize adjusts from the baseline and not
				// from a size left by an earlier call.
				this.InitializeSizes();
				m_UserMessage = message;
				this.Text = Application.ProductName;
				// set icon depending on the message type
				Bitmap image;
				switch (message.UserMessageType)
				{
					case UserMessageType.Error:
						image = System.Drawing.SystemIcons.Error.ToBitmap();
						break;
					case UserMessageType.Warning:
						image = System.Drawing.SystemIcons.Warning.ToBitmap();
						break;
					default:
						image = System.Drawing.SystemIcons.Information.ToBitmap();
						break;
				}
				m_PictureBox.BackgroundImage = image;
				// The height is sized from the message string before the text is assigned; the
				// estimate depends only on the string's length.
				this.SetMsgTextSize(message.Message);
				m_MsgText.Text = message.Message;
		
				// Set the help id and help directory only when valid
				if (message.HelpId != (-1))
				{
					// A HelpId other than -1 lets F1 open the topic with that ID in HelpFile.
					this.m_HelpProvider.HelpNamespace = message.HelpFile;
					this.m_HelpProvider.SetHelpKeyword(this, message.HelpId.ToString());
					this.m_HelpProvider.SetHelpNavigator(this, HelpNavigator.TopicId);
				}
				else
				{
					// Clears any help file so that F1 has no help target when the message has no
					// help ID.
					this.m_HelpProvider.HelpNamespace = null;
				}
				m_DebugBtn.Visible = false;
				m_CopyBtn.Visible = false;
				// Modal; returns only after the user closes the dialog.
				ShowDialog();
				
				return;
			}
			
			//single message messagebox error display
			if (message.UserMessageType == UserMessageType.Error)
			{
				// Without details, the icon follows the message type; a type that is none of
				// Error, Warning or Other shows nothing.
				MessageBox.Show(message.Message, Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if (message.UserMessageType == UserMessageType.Warning)
			{
				MessageBox.Show(message.Message, Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else if (message.UserMessageType == UserMessageType.Other)
			{
				MessageBox.Show(message.Message, Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Builds the report text: date and time, product name and version, the build line, then
		/// the message and stack trace of each exception in the InnerException chain, outermost
		/// first. It also sets button visibility as a side effect.
		/// </summary>
		private string CreateDetails(System.Exception exception)
		{
			System.DateTime now = System.DateTime.Now;

			string buildConfig = "Build Configuration: ";
			// Debug stays hidden, while Details and Copy are shown so the report can be expanded
			// and copied to the clipboard.
			this.m_DebugBtn.Visible = false;
							  buildConfig += "Release";
							  this.m_DetailsBtn.Visible = true;
							  this.m_CopyBtn.Visible = true;

			string details = "Date and Time: " + now.Date.ToShortDateString() + "  " + now.ToShortTimeString() +
				"\r\nProgram: " + Application.ProductName + "\t" + Application.ProductVersion;

			details += "\r\n" + buildConfig;
			Exception currException;
			// Walks the chain until InnerException is null, so a single exception adds exactly one
			// Message / Stack Trace pair.
			for (currException = exception; currException != null; currException = currException.InnerException)
			{
				details += "\r\nMessage: ";
				if (currException.Message != null || currException.Message != String.Empty)
					details += currException.Message;
				details += "\r\nStack Trace: ";
				if (currException.StackTrace != null || currException.StackTrace != String.Empty)
					details += currException.StackTrace;
			}
			return details;
		}

		public void ShowException(System.Exception exception)
		{
			// first check if there is a list of user messages..
			MSDAApplicationException msdaFormulaException = exception as MSDAApplicationException;
			if (msdaFormulaException != null)
			{
				// Each user message opens its own modal dialog or MessageBox in turn, each waiting
				// for the previous one to close; no log file is written on this path.
				foreach (IUserMessage userMessage in msdaFormulaException.UserMessages)
				{
					ShowMessage(userMessage);
				}
				return;
			}

			InitializeSizes();
			m_Exception = exception;
			this.Text = Application.ProductName;
			m_PictureBox.BackgroundImage = System.Drawing.SystemIcons.Error.ToBitmap();

			string details = CreateDetails(exception);
			m_DetailsText.Text = details;

			// First tries the default log folder, then a TallalorErrorLogs folder under the
			// startup path. If both fail, the failure message still names the default folder.
			if (DumpDetails(details, exception, DEFAULT_ERRLOG_LOCATION))
			{
				m_MsgText.Text = string.Format(ErrorDialog.ErrorDialogResource.ErrorMsg, Application.ProductName, DEFAULT_ERRLOG_LOCATION);
			}
			else
			{
				string path = Application.StartupPath + Path.DirectorySeparatorChar + @"TallalorErrorLogs";
				if (DumpDetails(details, exception, path))
				{
					m_MsgText.Text = string.Format(ErrorDialog.ErrorDialogResource.ErrorMsg, Application.ProductName, path);
				}
				else
				{
					m_MsgText.Text = string.Format(ErrorDialog.ErrorDialogResource.LogFileCreationFailMesg, Application.ProductName, DEFAULT_ERRLOG_LOCATION);
				}
			}
			// Sized after the text is set, because here the shown text is the formatted status
			// message and not the exception message.
			this.SetMsgTextSize(m_MsgText.Text);
			ShowDialog();
		}

		/// <summary>
		/// Same flow as the one-argument overload when the application is terminating, except that
		/// the message is shown in bold. Otherwise it delegates to that overload, so user-message
		/// exceptions still get their own dialogs.
		/// </summary>
		public void ShowException(System.Exception exception, bool isAppTerminating)
		{
			if (!isAppTerminating)
			{
				ShowException(exception);
				return;
			}
			InitializeSizes();
			m_Exception = exception;
			this.Text = Application.ProductName;
			m_PictureBox.BackgroundImage = System.Drawing.SystemIcons.Error.ToBitmap();
			
			string details = CreateDetails(exception);
			m_DetailsText.Text = details;

			if (DumpDetails(details, exception, DEFAULT_ERRLOG_LOCATION))
			{
				m_MsgText.Text = string.Format(ErrorDialog.ErrorDialogResource.ErrorMsg, Application.ProductName, DEFAULT_ERRLOG_LOCATION);
			}
			else 
			{
				string path = Application.StartupPath + Path.DirectorySeparatorChar + @"TallalorErrorLogs";
				if (DumpDetails(details,exception, path))
				{
					m_MsgText.Text = string.Format(ErrorDialog.ErrorDialogResource.ErrorMsg, Application.ProductName, path);
				} 
				else
				{
					m_MsgText.Text = string.Format(ErrorDialog.ErrorDialogResource.LogFileCreationFailMesg, Application.ProductName, DEFAULT_ERRLOG_LOCATION);
				}
			}
			
			// A new bold font derived from the current one; it stays on this dialog instance.
			Font boldMsg = new Font(m_MsgText.Font, FontStyle.Bold);
			this.m_MsgText.Font = boldMsg;
			this.SetMsgTextSize(m_MsgText.Text);						
			ShowDialog();
		}

		/// <summary>
		/// Console counterpart of ShowException: it prints the given text and the report, then
		/// tries the same two log folders. The failure line printed names only the default path.
		/// </summary>
		public void WriteToConsole(System.Exception exception, string msg)
		{
			Console.WriteLine (msg);
			string details = CreateDetails(exception);
			Console.WriteLine(details);

			// DumpDetails returns false on failure to write on the specified location.
			// So second location is tried after it.
			if (!DumpDetails(details, exception, DEFAULT_ERRLOG_LOCATION))
			{
				string path = Application.StartupPath + Path.DirectorySeparatorChar + @"TallalorErrorLogs";
				if (!DumpDetails(details, exception, path))
				{
					Console.WriteLine("Failed to create a log file at C:\\temp\\TallalorErrorLogs");
				}
			}
		}

		// Does not support any UI display, only prints to console output.
		public void WriteToConsole(System.Exception exception, bool isAppTerminating)
		{
			// When the application is not terminating, user-message exceptions print each message
			// and its non-empty details, and write no log. Other exceptions print ErrorMsg naming
			// the default folder, even if the log ends up under the startup path.
			if (!isAppTerminating)
			{
				MSDAApplicationException msdaExcep = exception as MSDAApplicationException;
				if (msdaExcep != null) 
				{
					foreach (IUserMessage message in msdaExcep.UserMessages)
					{
						Console.WriteLine(message.Message);
						if (message.Details != String.Empty && message.Details != null)
						{
							Console.WriteLine(message.Details);
						}
					}
					return;
				}
				string msg = string.Format(ErrorDialog.ErrorDialogResource.ErrorMsg, Application.ProductName, DEFAULT_ERRLOG_LOCATION);
				WriteToConsole(exception, msg);
			}
			else
			{
				// When terminating, the text comes from AppTerminationMsg, filled with the product
				// name, company name and default folder.
				string msg = string.Format(ErrorDialog.ErrorDialogResource.AppTerminationMsg, Application.ProductName,
					Application.CompanyName, DEFAULT_ERRLOG_LOCATION);
				WriteToConsole(exception, msg);
			}
		}

		/// <summary>
		/// Writes the exception report and details to Trace. If the memory trace listener is
		/// active, it also copies that listener's compressed log into errLogLocation and deletes
		/// the original. It returns true even when the listener is inactive and nothing is copied;
		/// any exception gives false, so the caller can try the next folder.
		/// </summary>
		private bool DumpDetails(string details, System.Exception exception, string errLogLocation)
		{
			FileStream fs = null;	// Created ahead of time so it can be closed for use on finally.
			try
			{
				/* Create an exception report. */
				string exceptionReport = ErrorReporter.CreateExceptionReport(exception);

				Trace.WriteLine(exceptionReport); 
				Trace.WriteLine(details); 

				/* Get the log... */
				if (MemoryTraceListener.IsActive())
				{
					MemoryTraceListener.DumpCompressedLog();

					/* Make sure we have somewhere to put it... */
					if (!Directory.Exists(errLogLocation))
					{
						Directory.CreateDirectory(errLogLocation);
					}

					/* Remove the oldest file if there are 10 or more files... */	
					string [] files = Directory.GetFiles(errLogLocation);
					// More than 9 files means 10 or more, so the single file with the earliest
					// creation time is deleted before the new one is added.
					if (files.Length > m_TotalLogSize - 1)
					{
						DateTime oldest = File.GetCreationTime(files[0]);
						string toDelete = files[0];
						for (int g = 0; g < files.Length; g++) 
						{
							DateTime temp = File.GetCreationTime(files[g]);
							if (temp.CompareTo(oldest) < 0) 
							{
								oldest = temp;
								toDelete = files[g];
							}                        
						}
						//after you find the one to delete, delete it!					
						File.Delete(toDelete);
					}

					/* Copy it... */
					string source = MemoryTraceListener.LastWrittenCompressedLogFile;
					// The file name is the last path segment of the compressed log path, reused as
					// the name in the log folder.
					string[] arg = source.Split(Path.DirectorySeparatorChar);
					string fileName = arg[arg.Length - 1];

					string destination = errLogLocation + Path.DirectorySeparatorChar + fileName;

					// File.Create overwrites an existing file with the same name in the log
					// folder.
					fs = File.Create(destination);
					byte [] fileContent = File.ReadAllBytes(source);
					fs.Write(fileContent, 0, fileContent.Length);

					/* Delete it from the temp location... */
					File.Delete(source);
				}
				return true;
			}
			catch
			{
				/* Bury it... */
				return false;
			}
			finally
			{
				if (fs != null)
				{
					fs.Close(); // Release lock on file.
				}
			}
		}

		private void m_CopyBtn_Click(object sender, System.EventArgs e)
		{
			// Copies the full report text, including every inner exception, to the clipboard.
			Clipboard.SetDataObject(m_DetailsText.Text);
		}

		private void m_OkBtn_Click(object sender, System.EventArgs e)
		{
			// Closing with OK ends the ShowDialog call in ShowMessage or ShowException.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void m_DebugBtn_Click(object sender, System.EventArgs e)
		{
			// Asks the runtime to attach a debugger; the Debug button is set hidden on every path
			// in this class.
			Debugger.Launch();
		}


		/// <summary>
		/// Switches between the expanded size (m_OriginalSize) and the collapsed size (m_NewSize).
		/// It sets both size limits to the target so the form takes exactly that size and stays
		/// fixed, and flips the arrow image to match.
		/// </summary>
		private void m_DetailsBtn_Click(object sender, System.EventArgs e)
		{
			System.Drawing.Bitmap up = Properties.Resources.uparrow;
			System.Drawing.Bitmap down = Properties.Resources.downarrow;
			if (!panel3.Visible)
			{
				panel3.Visible = true;//details panel
				this.MinimumSize = new Size(m_OriginalSize.Width, m_OriginalSize.Height);
				this.MaximumSize = new Size(m_OriginalSize.Width, m_OriginalSize.Height);
				this.Size = new Size(m_OriginalSize.Width, m_OriginalSize.Height);
				m_DetailsBtn.Image = up;
			}
			else
			{
				panel3.Visible = false;//details panel
				this.MinimumSize = new Size(m_NewSize.Width, m_NewSize.Height);
				this.MaximumSize = new Size(m_NewSize.Width, m_NewSize.Height);
				this.Size = new Size(m_NewSize.Width, m_NewSize.Height);
				m_DetailsBtn.Image = down;
			}

			this.Refresh();

		}

	

	}

	/// <summary>
	/// Displays the error messages dialog.
	/// </summary>.
	public class ErrorHandlingDialog
	{
		/// <summary>
        /// Method to display the user msg dialog
        /// </summary>
        /// <param name="message">IUserMessage object</param>
        public static void Show(IUserMessage message)
        {
            // Each call uses a fresh dialog, so size and font changes from earlier calls never
            // carry over.
            BaseErrorDialog ed = new BaseErrorDialog();
            ed.ShowMessage(message);
        }

        /// <summary>
        /// Method to display the exception dialog
        /// </summary>
        /// <param name="exception">Exception object thrown</param>
        public static void Show(System.Exception exception)
        {
            BaseErrorDialog ed = new BaseErrorDialog();
            ed.ShowException(exception);
        }

        /// <summary>
        /// Method to display the exception dialog with
        /// the supporting value for the application terminating or not.
        /// </summary>
        /// <param name="exception">Exception object thrown</param>
        /// <param name="isAppTerminating">True or False to specify if the app is terminating or not</param>
        public static void Show(System.Exception exception, bool isAppTerminating)
        {
            BaseErrorDialog ed = new BaseErrorDialog();
            ed.ShowException(exception, isAppTerminating);
        }

        /// <summary>
        /// Reports only to the console, though a dialog instance is still built to reach its
        /// instance methods.
        /// </summary>
        public static void WriteToConsole(System.Exception exception, bool isAppTerminating)
        {
            BaseErrorDialog ed = new BaseErrorDialog();
            ed.WriteToConsole(exception, isAppTerminating);
        }
	}
}
