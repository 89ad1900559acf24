using System;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms.Design;


namespace Agilent.MassMelvavelmetry.Icpms
{
    using VersionInterfaces;

	/// <summary>
	/// Use a string builder to translate keywords.
	/// </summary>
	public class SplashScreenText : SplashScreenTextBase
	{

		public SplashScreenText() : base()
		{}

		protected override string FormatText( Assembly assembly, string text )
		{
			return SplashScreenText._FormatText( assembly, text );
		}

		private static string _FormatText( Assembly assembly, string text )
		{
            // The version information comes from ZenveDexVersionInfo, not from the assembly
            // parameter, which is unused here.
            ISIVersion siVersion = ZenveDexVersionInfo.SIVersion;
   			StringBuilder sb = new StringBuilder(text);

			// $(version_format) is mapped to $(revision_number) and $(build_format) to $(version);
			// these are then replaced from the product version information,
			// $(current_year) by the product year.
			sb.Replace( "$(version_format)", "$(revision_number)" );
			sb.Replace( "$(build_format)", "$(version)" );
                StringBuilder sbRevision = new StringBuilder();
                sbRevision.AppendFormat( "{0}.{1}.{2}", siVersion.VersionCharacter, siVersion.FileMajorPart.ToString("00"), siVersion.FileMinorPart.ToString("00"));
                sb.Replace("$(revision_number)", sbRevision.ToString());
            // Only the build part replaces $(version), for example 1234.
            sb.Replace("$(version)", siVersion.FileBuildPart.ToString());
            sb.Replace("$(current_year)", siVersion.ProductYear);

			return sb.ToString();
		}
	}
}
