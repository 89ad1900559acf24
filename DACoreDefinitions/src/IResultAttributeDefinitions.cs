/*
 * An interface that describes the attributes of a particular object.  (e.g. Spectrum, Chromatogram, PeakList, etc.)
 * Includes strings (Name and Description) to use in the UI as well as data to actually lookup AttributeDataType
 * and Attribute.
 * 
 * This is an interface so that the hard coded information of the attributes supported by FXMsSpectrum 
 * could be completely different from the attributes supported by BioXYZData (a super class of the FXMS counterpart.)
 */

using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	/// <summary>
	/// Attribute metadata for one kind of result; NextLevel points to the definitions of the
	/// contained items, as from a peak list to its peaks.
	/// </summary>
	public interface IResultAttributeDefinitions : ICloneable
	{
        IResultAttributeDefinitions NextLevel { get;}
		List<ResultAttribute> SupportedAttributes { get; }

		/// <summary>
		/// Check this before calling the per-attribute lookups, since an attribute may not be
		/// supported.
		/// </summary>
		bool IsSupported(ResultAttribute attribute);

		/// <summary>
		/// Boxing of the attribute.
		/// E.g.
		/// Int32 = a[ResultAttribute.Order];
		/// Boxing = typeof(int)
		/// 
		/// double = a[ResultAttribute.Minute];
		/// Boxing = typeof(float)
		/// </summary>
		Type Type(ResultAttribute attribute);
		/// <summary>
		/// Value type of the attribute, used for its units and precision lookup.
		/// </summary>
		DataValueType DataValueType(ResultAttribute attribute);

		/// <summary>
		/// Display name
		/// </summary>
		string DisplayName(ResultAttribute attribute, StringCasing casing);
		string AbbreviatedName(ResultAttribute attribute);
		/// <summary>
		/// If any, it describes more detail on the attribute
		/// </summary>
		string Description(ResultAttribute attribute);

        /// <summary>
        /// Maps a display name back to its attribute, the reverse of DisplayName.
        /// </summary>
        ResultAttribute AttributeFromDisplayName(string name);
        /// <summary>
        /// These tell whether the attribute may serve as an object label or as a table column.
        /// </summary>
        bool SuitableForObjectLabel(ResultAttribute attribute);
        bool SuitableForTable(ResultAttribute attribute);
	}
}
