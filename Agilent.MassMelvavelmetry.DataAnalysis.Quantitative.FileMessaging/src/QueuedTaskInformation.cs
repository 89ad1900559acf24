/*
 * Takes a snapshot of one task file for status reports: host, file name, status, full path, owner,
 * creation time and, for finished tasks, completion time. All values are read once in the
 * constructor and never change afterwards. Any failure while reading the owner or the completion
 * time is swallowed, which leaves null or DateTime's default. For the creation time, only an
 * IOException is swallowed.
 */
using System;


using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;

using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging.Properties;


namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging
{
    [Serializable]
    public class QueuedTaskInformation
    {
        string m_host;
        string m_name;
        QueuedTaskStatus m_status;
        string m_path;
        string m_owner;
        DateTime m_creation;
        DateTime m_completion;
        QueuedTaskInformation() { }

        internal QueuedTaskInformation(string host, string path, QueuedTaskStatus status)
        {
            m_host = host;
            m_name = System.IO.Path.GetFileName(path);
            m_status = status;
            m_path = path;

            try
            {
                FileSecurity security = System.IO.File.GetAccessControl(path);

                // Asks for the account-name form of the owner first and falls back to the
                // security-identifier form when that yields null; any exception here leaves
                // m_owner null.
                IdentityReference identity;
                identity = security.GetOwner(typeof(NTAccount));
                if (null == identity)
                {
                    identity = security.GetOwner(typeof(SecurityIdentifier));
                }
                m_owner = (null != identity) ? identity.Value : null;
            }
            catch (Exception)
            {
            }

            try
            {
                FileInfo fi = new FileInfo(path);
                m_creation = fi.CreationTime;
            }
            catch (IOException)
            {
            }

            // Only tasks in Done status read a completion time from the file; every other status
            // keeps the default DateTime.
            if (QueuedTaskStatus.Done == m_status)
            {
                try
                {
                    m_completion = TaskQueue.ReadTaskCompletionTime(path);
                }
                catch { }
            }
        }

        public string Name { get { return m_name; } }
        public QueuedTaskStatus Status { get { return m_status; } }
        public string Host { get { return m_host; } }
        public string Path { get { return m_path; } }
        public DateTime Creation { get { return m_creation; } }
        public string Owner { get { return m_owner; } }
        public DateTime Completion { get { return m_completion; } }

        /// <summary>
        /// Compares all seven fields, so two snapshots of the same file differ once its status,
        /// owner or times have changed between them.
        /// </summary>
        public bool Equals(QueuedTaskInformation info)
        {
            return  m_host == info.m_host
                    && m_name == info.m_name
                    && m_status == info.m_status
                    && m_path == info.m_path
                    && m_owner == info.m_owner
                    && m_creation == info.m_creation
                    && m_completion == info.m_completion;                   
        }
    }

}
