using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid
{
	/// <summary>
	/// Class to indicate when a value is duplicated.
	/// </summary>
	[Serializable]
	public class DuplicatedValue
	{
	    /// <summary>
		/// Instance of the singleton
		/// </summary>
		private static DuplicatedValue instance;

		/// <summary>
		/// Making the constructor private so that instances can only be created 
        /// from the factory method Instance
		/// </summary>
		private DuplicatedValue()
		{
		}

		/// <summary>
		/// Property that gives access to the singleton instance
		/// </summary>
		public static DuplicatedValue Instance
		{
			get
			{
				// Built on first access and then reused, so every duplicated cell holds the one
				// shared object and can be matched against Instance by reference.
				if (instance == null)
				{
					instance = new DuplicatedValue();
				}

				return instance;
			}
		}

		/// <summary>
		/// Override of the ToString() method to create
		/// the text description when this 'Duplicated' object
		/// is being displayed on the grid
		/// </summary>
		/// <returns>Text description of the duplicated value error</returns>
		public override string ToString()
		{
			// The grid shows this fixed error text in the cell.
			return "<Error> Duplicated";
		}
	}
}
