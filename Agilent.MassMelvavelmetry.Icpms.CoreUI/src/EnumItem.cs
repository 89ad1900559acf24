using System;

namespace Agilent.MassMelvavelmetry.Icpms
{
	/// <summary>
	/// Represents an enum value and associated display string.
	/// </summary>
	public class EnumItem<T>
	{
		private T m_value;
		private string m_displayText;

		/// <summary>
		/// Leaves the value at its default and the display text null until Value is set.
		/// </summary>
		internal EnumItem()
		{
		}

		internal EnumItem( T t )
		{
			m_value = t;
			// T is not constrained to Enum, so the value is cast here and the display text is
			// computed once per assignment.
			m_displayText = EnumUtils.LocalizeEnumString( m_value as Enum );
		}

		/// <summary>
		/// The enum value.
		/// </summary>
		public T Value
		{
			get { return m_value; }
			set
			{
				m_value = value;
				// Recomputed on every set so DisplayText always matches the current value.
				m_displayText = EnumUtils.LocalizeEnumString( m_value as Enum );
			}
		}

		/// <summary>
		/// The text corresponding to the enum value.
		/// </summary>
		public string DisplayText
		{
			get { return m_displayText; }
		}

		/// <summary>
		/// The text corresponding to the enum value and associated object type.
		/// </summary>
		public override string ToString()
		{
			return DisplayText;
		}

	}
}
