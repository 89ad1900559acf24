using System;
using System.Runtime.Serialization;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Compliance
{
	/// <summary>
	/// The user may not run a command; the message names the action and the roles it needs.
	/// </summary>
	[Serializable]
	public class CommandPermissionException : ApplicationException
	{
		public CommandPermissionException(string message)
			: base(message)
		{
		}

		protected CommandPermissionException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
