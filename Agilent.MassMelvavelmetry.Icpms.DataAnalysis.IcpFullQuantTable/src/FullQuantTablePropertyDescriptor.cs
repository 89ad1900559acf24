/*
 * Abstract PropertyDescriptor for the full-quant grid that adds the band a column belongs to, its
 * column name, and the group name and caption that place it in a column group.
 * FQTargetCompoundPropertyDescriptor and its subclasses implement these.
 */
using System;
using System.ComponentModel;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
internal abstract class FullQuantTablePropertyDescriptor : PropertyDescriptor
{

//=========================================================
//  Constructor
//

	internal FullQuantTablePropertyDescriptor( string name, Attribute[] attrs ) : 
		base( name, attrs )
	{
	}

//=========================================================
//  Abstract Properties
//

	internal abstract string BandName
	{
		get;
	}

	internal abstract string ColumnName
	{
		get;
	}

	internal abstract string GroupName
	{
		get;
	}

	internal abstract string GroupCaption
	{
		get;
	}
}  // FullQuantTablePropertyDescriptor


}  // namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
