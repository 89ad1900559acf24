/*
 * Saves the method data set to the path given at construction. That path is the only command
 * parameter and is also the only value in the action string.
 */
using Agilent.MassMelvavelmetry.CommandModel;
using Agilent.MassMelvavelmetry.CommandModel.Model;
using System;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
	[CommandClass("QuantSaveMethodAs")]
	public sealed class CmdSaveMethodAs : AppCommandBase
	{
		string pathName;

		#region Constructors

		[CommandEntry]
		public CmdSaveMethodAs(AppCommandContext context, string path)
			: base(context)
		{
			pathName = path;
		}

		#endregion

		#region Public properties

		public override CommandType Type
		{
			get { return CommandType.Modification; }
		}

		#endregion

		#region Public methods

		public override object Do()
		{
			// Returns null; the outcome is held in the method data set, not in a result value.
			Context.MethodDataSet.SaveAs(pathName);
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { pathName };
		}

		public override string GetActionString()
		{
			return string.Format(
				CultureInfo.CurrentUICulture,
				ActionStrings.CmdSaveMethodAs,
				pathName);
		}

		#endregion
	}
}
