/*
 * Holds the settable Executing flag shared by the tool and explorer-item state adapters.
 */
namespace Agilent.MassMelvavelmetry.Icpms {

    public class ToolStateBase
    {
		#region ToolState implementation
		private bool m_executing;

		public bool Executing
		{
			get { return m_executing; }
			set { m_executing = value; }
		}
		#endregion // Executing
    }
}
