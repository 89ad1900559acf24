/*
 * Base for the full-quant grid's data views: a DataView over one table that keeps a reference to
 * the grid it feeds. Subclasses supply the typed column list and react to grid events. The base
 * fits column widths with minimums for some columns and can mute ListChanged through a flag. The
 * static CreateCommand turns a grid edit, given as a component, a property name and a value, into
 * a command chosen by the kind of component or data row, and returns null when none applies.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using QuantDataSet = Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet;

using Infragistics.Win.UltraWinGrid;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
internal abstract class FQTableViewBase : DataView, ITypedList
{
//=========================================================
//  Constants
//

	// For trace
	private const string CatBase   = "FQTableViewBase";
	private const string CatEnter  = "[ENTER] " + CatBase;
	private const string CatFinish = "[FINISH] " + CatBase;

	/// <summary>
	/// Minimum width for the concentration units column after auto-sizing.
	/// </summary>
	private const int  UnitMinWidth = 64;
	/// <summary>
	/// Extra width added to the TuneStep and MZ columns after all clamping.
	/// </summary>
	private const int  SortCursorWidth = 10;

//=========================================================
//  Member Variables
//

	// Grid that is created by this class

	protected FullQuantTableGridControl m_grid;

	/// <summary>
	/// While this is true, OnListChanged drops events rather than queuing them. SuspendListChanged
	/// and ResumeListChanged set and clear it with no nesting count, so one resume ends any number
	/// of suspends.
	/// </summary>
	private bool              m_suspendListChanged;

//=========================================================
//  Abstract Methods
//

	internal abstract bool IsFlat
	{
		get;
	}

	internal abstract void Initialize();

	internal abstract void OnNavigationChange();

	internal abstract void OnHighlightMethodInfo();

	internal abstract void OnCommandEnd();

	internal abstract int GetLevelID
	{
		get;
	}

	internal abstract void OnConfigApplied();

	/// <summary>
	/// Required for ITypedList interface
	/// </summary>
	public abstract PropertyDescriptorCollection GetItemProperties( PropertyDescriptor[] listAccessors );

//=========================================================
//  Constructor
//

	public FQTableViewBase( FullQuantTableGridControl grid, DataTable table ) : 
		base( table )
	{
		m_grid = grid;
	}

	~FQTableViewBase()
	{
	}

	protected override void Dispose( bool disposing )
	{
		try {
			// Clearing the grid reference makes code that checks it, such as FQChromatoView's
			// Count, treat the view as detached. The finally block guarantees that base disposal
			// runs.
			if ( disposing )
				m_grid = null;
		}
		finally {
			base.Dispose( disposing );
		}
	}

//=========================================================
//  Methods
//

	internal void AutoFitColumns( bool forceall )
	{ 
		Trace.WriteLineIf( ts.TraceInfo, "Enter - AutoFitColumns", CatEnter );

		try
		{
			// BeginUpdate is matched by EndUpdate in the finally block, so the grid leaves update
			// mode even if sizing throws.
			m_grid.BeginUpdate();

			foreach ( UltraGridBand band in m_grid.DisplayLayout.Bands )
			{
				foreach ( UltraGridColumn column in band.Columns )
				{
					// Hidden columns are neither sized nor marked as updated.
					if ( column.Hidden )
						continue; 

					// Do not update if the column width is already modifed by user. 

					if ( !forceall && ColumnState.WidthUpdated(column) )
						continue; 

					// Each column is auto-sized first, then specific columns are raised to their
					// minimums; for example, a units column auto-sized to 50 becomes 64, and one
					// sized to 80 stays 80.
					Utils.PerformAutoReSizeUtil( column );
					if ( column.PropertyDescriptor.Name == TargetCompound.ConcentrationUnits )
						if ( column.Width < UnitMinWidth )
							column.Width = UnitMinWidth;
					if ( column.PropertyDescriptor.Name == TargetCompound.TuneStep )
						if ( column.Width < GridConfiguration.DefaultColumnWidth )
							column.Width = GridConfiguration.DefaultColumnWidth;
					if ( column.PropertyDescriptor.Name == TargetCompound.CurveFit )
						if ( column.Width < GridConfiguration.DefaultColumnWidth )
							column.Width = GridConfiguration.DefaultColumnWidth;
					// The allowance is added after the clamp, so a TuneStep column raised to the
					// default width ends 10 wider than that default.
					if ( column.PropertyDescriptor.Name == TargetCompound.TuneStep
						 || column.PropertyDescriptor.Name == TargetCompound.MZ )
						column.Width += SortCursorWidth;
					// Marks the column, which a later call with forceall false checks through
					// WidthUpdated.
					ColumnState.SetWidthUpdated( column, true );
				}
			}
		}
		finally
		{
			m_grid.EndUpdate();
			Trace.WriteLineIf( ts.TraceInfo, "Finish - AutoFitColumns", CatFinish );
		}
	}

	internal virtual void LargeDataSetChange( ListChangedEventArgs e )
	{
	}

	internal bool SuspendListChangedEvent
	{
		get { return m_suspendListChanged; }
	}

	protected virtual void SuspendListChanged()
	{
		m_suspendListChanged = true;
	}

	protected virtual void ResumeListChanged()
	{
		m_suspendListChanged = false;
	}

	/// <summary>
	/// Events suppressed while the flag is set are lost; they are not replayed on resume.
	/// </summary>
	protected override void OnListChanged( ListChangedEventArgs e )
	{
		if ( !m_suspendListChanged )
		{
			base.OnListChanged( e );
		}
	}

//=========================================================
//  Command factory
//

	/* The leagal operation is only valid for following.
	   - Level Property
	   - CurveFit property.
	   - Target Compound
	       - MZ
	       - LeadingMZ            -> obsolete, use MZ
	       - Element
	       - ISTDCompountID
	       - Method->MethodRetentionTime  -> obsolete, use MZ
	       - Method->QuantitationMethodID
	       - Method->TuneStep
	       - Method->ExternalStandardAmount
	       - Method->ConcentrationUnits
	       - Method->ISTDName 
	       - Method->ISTDMZ 
	   - Qualifier
	       - IntensityRatioValue
	       - ExpectedRetentionTime
	*/
	public static AppCommandBase CreateCommand( AppCommandContext context, object component, string propertyName, object value )
	{ 
		// Batch attributes are plain objects, so the target property is found by reflection, and
		// an unknown name yields no command.
		if ( component is BatchAttributes )
		{
			PropertyInfo prop = component.GetType().GetProperty( propertyName );
			if ( prop == null )
				return null;
			Type propType = prop.PropertyType;

			// null to default value
			if ( value == null )
			{
				// Null becomes false, 0.0 or 0 for bool, double and int properties; for other
				// types null is passed on to the converter.
				if ( propType == typeof( bool ) )
					value = false;
				else if ( propType == typeof( double ) )
					value = 0.0;
				else if ( propType == typeof( int ) )
					value = 0;
			}

			try
			{
				string valueString = (value != null) ? value.ToString() : null;
				// The value passes through its string form and the property type's converter, and
				// the converted value is stored back as text. For example, the string "3" for an
				// int property converts to 3 and is sent as "3".
				object val = TypeDescriptor.GetConverter( propType ).ConvertFrom( valueString );
				if ( val != null )
				{
					CmdSetBatchExtendedProperty command	= new CmdSetBatchExtendedProperty( context, 
						(short)-1, propertyName, val.ToString() );
					return command;
				}
				else
				{
					return null;
				}
			}
			catch ( Exception )
			{						
				// Value is not allowed for this type converter
				return null;
			}
		}

		DataRowView rowView = component as DataRowView;
		if ( rowView == null )
			return null;

		// Cleared cells arrive as DBNull and are passed to commands as null.
		if ( value is DBNull )
			value = null;

		if ( rowView.Row is QuantDataSet.BatchRow )
		{
			return new CmdSetMethodSampleAttributes( (AppCommandContext)context, propertyName, value );
		}
		else if ( rowView.Row is QuantDataSet.TargetCompoundRow )
		{
			// Level->Calibration property comes from child table
			// ex.) "Calibration_IstdLevel_QuantMethod"
			string[] properties = propertyName.Split( new char[]{'_'} );
			// The name is split on underscores: the first part selects the calibration path, the
			// last part is the attribute, and the middle parts are joined again as the level name.
			// So "Calibration_IstdLevel_QuantMethod" gives level IstdLevel and attribute
			// QuantMethod, and "Calibration_Std_1_LevelConcentration" gives level Std_1.
			if ( properties[0] == "Calibration" )
			{
				QuantDataSet.TargetCompoundRow targetCompoundRow = rowView.Row as QuantDataSet.TargetCompoundRow;
				QuantDataSet.CalibrationRow[] calibrationRows = targetCompoundRow.GetCalibrationRows();
				QuantDataSet.CalibrationRow calibrationRow = null;
				string levelName = String.Join( "_", properties, 1, properties.Length - 2 );
				string attributeName = properties[properties.Length - 1];

				// Exactly one calibration row of this compound must match the level: two matches
				// throw UIException, and none returns no command.
				for ( int row=0; row<calibrationRows.Length; row++ )
				{
					if ( RowMatch( calibrationRows[row], levelName ) )
					{
						if ( calibrationRow != null )
							throw new UIException( "Duplicated vale. That's error in getting data." );
						calibrationRow = calibrationRows[row];
					}
				}

				if ( calibrationRow == null )
					return null;

				// The unboxing casts require the compound and level ID columns to hold Int16
				// values.
				return new CmdSetMethodCalibrationAttribute( context, 
					(short)calibrationRow[SchemaConsts.CalibrationCompoundID], 
					(short)calibrationRow[Calibration.LevelID], 
					// The attribute name must be the last string: ex) "...QuantMethod"
					attributeName, value );
			}
			// TargetCompound
			else
			{
				return new CmdSetMethodTargetCompoundAttribute( context, 
					(short)rowView[SchemaConsts.TargetCompoundCompoundID], 
					propertyName, value );
			}
		}
		else if ( rowView.Row is QuantDataSet.TargetQualifierRow )
		{
			return new CmdSetMethodTargetQualifierAttribute( context, 
				(short)rowView[SchemaConsts.TargetQualifierCompoundID], 
				(short)rowView[SchemaConsts.TargetQualifierQualifierID], 
				propertyName, value );
		}
		else if ( rowView.Row is QuantDataSet.CalibrationRow )
		{
			return new CmdSetMethodCalibrationAttribute( context, 
				(short)rowView[SchemaConsts.CalibrationCompoundID], 
				(short)rowView[SchemaConsts.CalibrationLevelID], 
				propertyName, value );
		}

		return null;
	}

	/// <summary>
	/// Same rule as CalibrationCompoundKey.Matches: a null level name on the row matches a null or
	/// empty name; otherwise the names must be equal ordinally.
	/// </summary>
	private static bool RowMatch( QuantDataSet.CalibrationRow row, string levelName )
	{
		if ( row.IsLevelNameNull() )
		{
			if ( levelName != null && levelName != String.Empty )
				return false;
		}
		else
		{
			if ( row.LevelName != levelName )
				return false;
		}

		return true;
	}

}  // FQTableViewBase
}  // namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
