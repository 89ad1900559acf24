namespace VersionInterfaces
{
	/// <summary>
	/// Version information of the product: the file version parts, the version letter and the
	/// product year.
	/// </summary>
	public interface ISIVersion
	{
		int FileMajorPart { get; }

		int FileMinorPart { get; }

		int FileBuildPart { get; }

		int FilePrivatePart { get; }

		string VersionCharacter { get; }

		string ProductYear { get; }
	}
}
