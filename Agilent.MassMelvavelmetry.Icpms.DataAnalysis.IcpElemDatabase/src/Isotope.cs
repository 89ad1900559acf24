using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Contains information of a isotope.
	/// </summary>
	[Serializable]
	public class Isotope
	{
		/// <summary>
		/// The unit is amu.
		/// </summary>
		private int m_mass;

		/// <summary>
		/// The abundance in the whole elements.
		/// </summary>
		private double m_abundance;

		/// <summary>
		/// Gets the mass of the isotope.
		/// </summary>
		public int Mass
		{
			get { return m_mass; }
		}

		/// <summary>
		/// Gets the abundance of the isotope.
		/// </summary>
		public double Abundance
		{
			get { return m_abundance; }
		}

		/// <summary>
		/// Initializes the isotope data.
		/// </summary>
		/// <param name="massString">The mass string.</param>
		/// <param name="abnString">The abundance string.</param>
		internal void Initialize(string massString, string abnString)
		{
			// An empty or null field gives mass 0 and abundance 0, so unused isotope slots read as
			// zero; any other non-numeric text throws FormatException.
			m_mass = string.IsNullOrEmpty(massString) ? 0 : Convert.ToInt32(massString);
			m_abundance = string.IsNullOrEmpty(abnString) ? 0 : Convert.ToDouble(abnString);
		}
	}
}
