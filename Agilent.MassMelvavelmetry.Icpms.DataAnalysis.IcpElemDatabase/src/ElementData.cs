using System;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	/// <summary>
	/// Contains information of an element in the periodic table.
	/// </summary>
	[Serializable]
	public class ElementData
	{
		private const string CatBase = "ElementData";
		private const string CatError = "[ERROR] " + CatBase;
		private const string CatInfo = "[INFO] " + CatBase;
		private const string CatVerbose = "[VERBOSE] " + CatBase;
		private const string MSG_NOTINIT = "This element data hasn't been initialized yet.";

		private int m_atomicNumber;
		private string m_symbolName;
		private string m_fullName;
		private Isotope[] m_isoArray;

		// potential
		private string m_firstPotential;
		private string m_secondPotential;

		// melt and boiling
		private string m_meltPoint;
		private string m_boilPoint;

		private bool m_initialized;

		/// <summary>
		/// Initializes a new instance of the <see cref="ElementData"/> class.
		/// </summary>
		public ElementData()
		{
			m_initialized = false;
		}

		/// <summary>
		/// Traces the not initialization.
		/// </summary>
		private void TraceNotInit()
		{
			Trace.WriteLineIf(TraceSettings.TraceError, MSG_NOTINIT, CatError);
		}

		/// <summary>
		/// Gets the atomic number corresponding to the element.
		/// </summary>
		/// <value>The atomic number.</value>
		public int AtomicNumber
		{
			get
			{
				if (!m_initialized)
				{
					TraceNotInit();
					throw new ApplicationException(Resources.NotInitializedElementData);
				}
				return m_atomicNumber;
			}
		}

		/// <summary>
		/// Gets the isotopes array of the element.
		/// </summary>
		/// <value>The isotopes array.</value>
		public Isotope[] Isotopes
		{
			get
			{
				if (!m_initialized)
				{
					TraceNotInit();
					throw new ApplicationException(Resources.NotInitializedElementData);
				}
				return m_isoArray;
			}
		}

		/// <summary>
		/// Gets the symbol of element.
		/// </summary>
		/// <value>The name of the symbol.</value>
		public string SymbolName
		{
			get
			{
				if (!m_initialized)
				{
					TraceNotInit();
					throw new ApplicationException(Resources.NotInitializedElementData);
				}
				return m_symbolName;
			}
		}

		/// <summary>
		/// Gets the element's full name.
		/// </summary>
		/// <value>The name of the full.</value>
		public string FullName
		{
			get
			{
				if (!m_initialized)
				{
					TraceNotInit();
					throw new ApplicationException(Resources.NotInitializedElementData);
				}
				return m_fullName;
			}
		}

		/// <summary>
		/// Gets the fist ionization potential of the element.
		/// </summary>
		/// <value>The first potential.</value>
		public string FirstPotential
		{
			get
			{
				if (!m_initialized)
				{
					TraceNotInit();
					throw new ApplicationException(Resources.NotInitializedElementData);
				}
				return m_firstPotential;
			}
		}

		/// <summary>
		/// Gets the second ionization potential of the element.
		/// </summary>
		/// <value>The second potential.</value>
		public string SecondPotential
		{
			get
			{
				if (!m_initialized)
				{
					TraceNotInit();
					throw new ApplicationException(Resources.NotInitializedElementData);
				}
				return m_secondPotential;
			}
		}

		/// <summary>
		/// Gets the melting point of the element.
		/// </summary>
		/// <value>The melting point.</value>
		public string MeltingPoint
		{
			get
			{
				if (!m_initialized)
				{
					TraceNotInit();
					throw new ApplicationException(Resources.NotInitializedElementData);
				}
				return m_meltPoint;
			}
		}

		/// <summary>
		/// Gets the boiling point of the element.
		/// </summary>
		/// <value>The boiling point.</value>
		public string BoilingPoint
		{
			get
			{
				if (!m_initialized)
				{
					TraceNotInit();
					throw new ApplicationException(Resources.NotInitializedElementData);
				}
				return m_boilPoint;
			}
		}

		/// <summary>
		/// Initialize all members.
		/// </summary>
		/// <param name = "line">The line.</param>
		/// <returns>true means this line contens element definition information, otherwise
		/// doesn't.</returns>
		internal bool Initialize(string line)
		{
			#region Intialization

			// No quoting is handled, so a comma inside a field shifts every later column.
			string[] elemArray = line.Split(',');

			// The first item containning numbers,means this
			// line contens element definition information .
			try
			{
				// Only FormatException means "not an element line"; an empty first field or a
				// value too large for int still throws.
				Convert.ToInt32(elemArray[0]);
			}
			catch (FormatException)
			{
				return false;
			}

			// the total isotope numbers is 10.
			m_isoArray = new Isotope[10];
			for (var index = 0; index < 10; index++)
			{
				var isotope = new Isotope();
				m_isoArray.SetValue(isotope, index);
			}

			#endregion

			#region Assemble information according to the elemArray
			// Column layout is number, symbol, name, ten mass/abundance pairs, two potentials,
			// melting and boiling point: 3 + 20 + 4 = 27 columns.
			int p = 0;
			m_atomicNumber = Convert.ToInt32(elemArray[p++]);
			m_symbolName = elemArray[p++];
			m_fullName = elemArray[p++];

			// With fewer than 27 columns, the isotopes stay at mass 0 and the potentials and
			// temperatures stay null. A line with only one or two columns throws
			// IndexOutOfRangeException on the symbol or name.
			if (elemArray.Length < 27)
			{
				// for extended database, there may be nothing else after chemical name.
				m_initialized = true;

				return true;
			}

			for (var i = 0; i < 10; i++)
			{
				var massString = elemArray[p++];
				var abnString = elemArray[p++];
				m_isoArray[i].Initialize(massString, abnString);
			}

			m_firstPotential = elemArray[p++];
			m_secondPotential = elemArray[p++];

			m_meltPoint = elemArray[p++];
			// Columns past the 27th are ignored.
			m_boilPoint = elemArray[p];
			#endregion

			m_initialized = true;
			return true;
		}

		/// <summary>
		/// Gets the isotope corresponding to the specified mass.
		/// </summary>
		/// <param name="mass">The mass.</param>
		/// <returns></returns>
		public Isotope GetIsotope(int mass)
		{
			// This returns the first slot whose mass matches. A query for mass 0 matches an unused
			// slot, so an element with fewer than ten isotopes reports 0 as an isotope.
			foreach (var isoElem in m_isoArray)
			{
				if (isoElem.Mass == mass)
				{
					return isoElem;
				}
			}
			return null;
		}

		/// <summary>
		/// Evaluates a mass number to see if it is a isotope of this element.
		/// </summary>
		/// <param name="mass">A mass number.</param>
		/// <returns>True if this element contains this mass as one of the isotopes.</returns>
		public bool IsIsotope(int mass)
		{
			return GetIsotope(mass) != null;
		}

		/// <summary>
		/// Gets the matching isotope's abundance for a specific mass.
		/// </summary>
		/// <param name="mass">A isotope mass.</param>
		/// <returns>The corresponding abundance.</returns>
		public double GetAbundance(int mass)
		{
			// An element without the mass throws here instead of returning zero abundance.
			var iso = GetIsotope(mass);

			// iso might be null, take care of that don't just call iso.Abundance
			if (iso == null)
			{
				if (TraceSettings.TraceError)
				{
					var msg = string.Format(
						"Specified mass: {0}amu is not an isotope of the element {1}.",
						mass, SymbolName);
					Trace.WriteLine(msg, CatError);
				}
				throw new ApplicationException(Resources.NotIsotope + mass);
			}

			return iso.Abundance;
		}
	}
}
