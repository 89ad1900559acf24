/*
 * Reports version details of the assembly holding this code: its four file version numbers are
 * read once, at construction, from that assembly's file on disk, and the version letter is a fixed
 * constant.
 */
using VersionInterfaces;
using System.Diagnostics;
using System.Reflection;
using System.IO;

namespace Agilent.MassMelvavelmetry.Icpms
{
	public class SIVersion : ISIVersion
	{
		public SIVersion()
		{
			m_ver = FileVersionInfo.GetVersionInfo( Assembly.GetExecutingAssembly().Location );
		}

		#region ISIVersion Members

		int ISIVersion.FileMajorPart
		{
			get { return m_ver.FileMajorPart; }
		}

		int ISIVersion.FileMinorPart
		{
			get { return m_ver.FileMinorPart; }
		}

		int ISIVersion.FileBuildPart
		{
			get { return m_ver.FileBuildPart; }
		}

		int ISIVersion.FilePrivatePart
		{
			get { return m_ver.FilePrivatePart; }
		}

		string ISIVersion.VersionCharacter
		{
            get { return SIVersion.s_VersionChar; }
		}

		string ISIVersion.ProductYear
		{
			// Taken from the file's last write time on every call rather than from version data,
			// so rewriting the file can change the year reported.
			get { return (File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).Year).ToString(); }
		}

		#endregion

		private FileVersionInfo m_ver;
		private static readonly string s_VersionChar = "A";
    }
}
