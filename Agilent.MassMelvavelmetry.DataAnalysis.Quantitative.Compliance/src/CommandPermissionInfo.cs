namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance
{
	/// <summary>
	/// The permission settings of one command. Null or empty Roles means anyone may run it.
	/// </summary>
	internal sealed class CommandPermissionInfo
	{
		internal string Group { get; set; }

		internal string[] Roles { get; set; }

		internal bool RequireUserValidation { get; set; }

		internal bool RequireReason { get; set; }
	}
}
