using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid
{
    /// <summary>
    /// Class to indicate when a value was not found.
    /// </summary>
	[Serializable]
	public class NotFoundValue
	{
	    /// <summary>
		/// Instance of the singleton
		/// </summary>
		private static NotFoundValue instance;

		/// <summary>
        /// Making the constructor private so that instances can only be created from the factory method Instance
		/// </summary>
		private NotFoundValue()
		{
		}

	    /// <summary>
		/// Property that gives access to the singleton instance
		/// </summary>
		public static NotFoundValue Instance
		{
			get
			{
				// Created on first read; every later read returns that same object, so grid code
				// can test a cell against Instance by reference.
				if (instance == null)
				{
					instance = new NotFoundValue();
				}

				return instance;
			}
		}

        /// <summary>
        /// Don't show anything to the user if value is not defined
        /// </summary>
        /// <returns>An empty string</returns>
        public override string ToString()
		{
			// A not-found cell shows as blank.
			return string.Empty;
		}
	}
}
