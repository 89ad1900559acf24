using System;
using System.Collections.Generic;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// A message for the user: its text, type, optional details and help topic.
    /// </summary>
    public interface IUserMessage
    {
        string Message { get; }
        string Details { get; }
        UserMessageType UserMessageType { get; }
        /// <summary>
        /// Help topic id, or -1 when there is none.
        /// </summary>
        int HelpId { get; }
        string HelpFile { get; }
    }

    /// <summary>
    /// The message text is either plain text or the name of a string in this library's resources;
    /// either way it is a format that takes the given arguments.
    /// </summary>
    public class UserMessage : IUserMessage
    {
        private readonly UserMessageType m_Type;
        private readonly int m_HelpId;
        private readonly string m_HelpFile;
        private readonly string m_Message;
        private string m_Details;

        public UserMessage(UserMessageType type, int helpId, string helpFile, string message, params object[] args)
        {
            m_Type = type;
            m_HelpId = helpId;
            m_HelpFile = helpFile;

            string text = null;
            if (!string.IsNullOrEmpty(message))
            {
                text = Properties.Resources.ResourceManager.GetString(message, Properties.Resources.Culture);
            }
            if (text == null)
            {
                text = message;
            }
            m_Message = (args != null && args.Length > 0) ? string.Format(CultureInfo.CurrentCulture, text, args) : text;
        }

        public string Message
        {
            get { return m_Message; }
        }

        public string Details
        {
            get { return m_Details; }
        }

        public UserMessageType UserMessageType
        {
            get { return m_Type; }
        }

        public int HelpId
        {
            get { return m_HelpId; }
        }

        public string HelpFile
        {
            get { return m_HelpFile; }
        }

        public void SetDetails(string details)
        {
            m_Details = details;
        }
    }

    /// <summary>
    /// An exception that carries messages meant for the user; the error dialog shows them in
    /// place of the exception.
    /// </summary>
    public class MSDAApplicationException : ApplicationException
    {
        private readonly List<IUserMessage> m_UserMessages = new List<IUserMessage>();

        public MSDAApplicationException(IUserMessage message)
            : this(message, null)
        {
        }

        public MSDAApplicationException(IUserMessage message, Exception innerException)
            : base(message != null ? message.Message : null, innerException)
        {
            if (message != null)
            {
                m_UserMessages.Add(message);
            }
        }

        public IList<IUserMessage> UserMessages
        {
            get { return m_UserMessages; }
        }
    }
}
