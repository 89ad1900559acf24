using System;
using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using System.ComponentModel;
using System.Text;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
	internal class AnalyteListTableConfig : GridConfigBase
		{
			/// <summary>
			/// This grid control's view mode and analysis mode decide which bands and columns are
			/// laid out.
			/// </summary>
			private AnalyteListTableGridControl m_grid;

			internal AnalyteListTableConfig(AnalyteListTableGridControl grid)
			{
				m_grid = grid;
			}

			protected override void Dispose(bool disposing)
			{
				base.Dispose(disposing);
			}

			public override void SetDefault(bool readConfigFile)
			{
				// delete all exist bands
				Clear();
                // The data set is used only to reach the child tables of its relations, which give
                // each band its schema. It is disposed once the three bands are built.
                using (QuantitationDataSet DataSet = new QuantitationDataSet())
                {
                    BandConfig band = new BandConfig(SchemaConsts.TargetQualifierTableName);
                    band.SetDefault("MethodTablePane", this,
                        DataSet.Relations[SchemaConsts.RelationFkTargetCompoundTargetQualifier].ChildTable, readConfigFile);

                    ColumnConfig col;
                    col = new ColumnConfig("_ReferenceWindow_");
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetQualifierTableName, "_ReferenceWindow_");
                    band.AddColumn(col.Name, col);

                    col = new ColumnConfig("_ReferenceWindowPercentOrMinutes_");
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetQualifierTableName, "_ReferenceWindowPercentOrMinutes_");
                    band.AddColumn(col.Name, col);

                    col = new ColumnConfig(NonReferenceWindowPropertyDescriptor.ColName);
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetQualifierTableName, NonReferenceWindowPropertyDescriptor.ColName);
                    band.AddColumn(col.Name, col);

                    col = new ColumnConfig(NonReferenceWindowPerMinPropertyDescriptor.ColName);
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetQualifierTableName, NonReferenceWindowPerMinPropertyDescriptor.ColName);
                    band.AddColumn(col.Name, col);

                    col = new ColumnConfig("_CorrelationWindow_");
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetQualifierTableName, "_CorrelationWindow_");
                    band.AddColumn(col.Name, col);

                    col = new ColumnConfig("_ChromRecalibLevel_");
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetQualifierTableName, "_ChromRecalibLevel_");
                    band.AddColumn(col.Name, col);

                    col = new ColumnConfig("_ChromRetentionTimeUpdate_");
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetQualifierTableName, "_ChromRetentionTimeUpdate_");
                    band.AddColumn(col.Name, col);

                    col = new ColumnConfig("_ChromQualifierRatioUpdate_");
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetQualifierTableName, "_ChromQualifierRatioUpdate_");
                    band.AddColumn(col.Name, col);

                    BandConfigs.Add(band.Name, band);

                    band = new BandConfig(SchemaConsts.TargetCompoundTableName);
                    band.SetDefault("MethodTablePane", this,
                        DataSet.Relations[SchemaConsts.RelationFkBatchTargetCompound].ChildTable, readConfigFile);

                    col = new ColumnConfig("ChildRelativeResponse");
                    // The caption comes from the qualifier table's RelativeResponse entry,
                    // although the column is placed in the target compound band.
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetQualifierTableName, TargetQualifier.RelativeResponse);
                    band.AddColumn(col.Name, col);

                    col = new ColumnConfig("QualifierMZ");
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetQualifierTableName, "QualifierMZ");
                    band.AddColumn(col.Name, col);

                    col = new ColumnConfig("TargetQualifier");
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetQualifierTableName, "TargetQualifier");
                    band.AddColumn(col.Name, col);

                    col = new ColumnConfig(VirtualPeakColumn.VTargetResponse.ToString());
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetQualifierTableName, VirtualPeakColumn.VTargetResponse.ToString());
                    band.AddColumn(col.Name, col);

                    col = new ColumnConfig(TimechartIntegParamXmlItems.Baseline.ToString());
                    // The integration parameter captions come from the target compound table,
                    // unlike the qualifier-based captions above.
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetCompoundTableName, TimechartIntegParamXmlItems.Baseline.ToString());
                    band.AddColumn(col.Name, col);

                    col = new ColumnConfig(TimechartIntegParamXmlItems.Threshold.ToString());
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetCompoundTableName, TimechartIntegParamXmlItems.Threshold.ToString());
                    band.AddColumn(col.Name, col);

                    col = new ColumnConfig(TimechartIntegParamXmlItems.AreaThreshold.ToString());
                    col.Caption = MethodTableConfiguration.GetColumnCaption(SchemaConsts.TargetCompoundTableName, TimechartIntegParamXmlItems.AreaThreshold.ToString());
                    band.AddColumn(col.Name, col);

                    BandConfigs.Add(band.Name, band);


                    band = new BandConfig(SchemaConsts.PeakTableName);
                    band.SetDefault("MethodTablePane", this,
                        DataSet.Relations[SchemaConsts.RelationFkTargetCompoundPeak].ChildTable, readConfigFile);
                    BandConfigs.Add(band.Name, band);
                }
                // This must run after all three bands are added, because ReadVisibleColumns looks
                // each of them up by table name.
                ReadVisibleColumns(readConfigFile);
			}

			internal void ReadVisibleColumns(bool readConfig)
			{
				string analysisMode = m_grid.GetCurrentAnalysisMode;
				// With no analysis mode, nothing is changed, so the bands keep their previous
				// visible columns.
				if (String.IsNullOrEmpty(analysisMode)) return;

                BandConfig band = BandConfigs[SchemaConsts.TargetQualifierTableName];
                // With readConfig, the qualifier band takes its list from the IntegGlobal setting
                // even outside the Global view. Otherwise only the Global view shows these eight
                // columns, and every other view gets an empty list that hides them all.
                string[] columnNames = readConfig ? MethodTableConfiguration.GetVisibleColumns(band.Name, MethodEditTaskMode.IntegGlobal)
					: (m_grid.GetTableViewMode == AnalyteTableViewMode.AnalyteGlobal) ? new string[] {
					"_ReferenceWindow_",
                    "_ReferenceWindowPercentOrMinutes_",
                    NonReferenceWindowPropertyDescriptor.ColName,
                    NonReferenceWindowPerMinPropertyDescriptor.ColName,
					"_CorrelationWindow_",
                    "_ChromRecalibLevel_",
					"_ChromRetentionTimeUpdate_",
                    "_ChromQualifierRatioUpdate_"} : new string[0];

                band.SetVisibleColumnNames(columnNames);


                // Only the AnalyteTargetCompound view shows compound columns, and which ones
                // depends on the analysis mode. An unknown mode or any other view shows none.
                band = BandConfigs[SchemaConsts.TargetCompoundTableName];
                if (m_grid.GetTableViewMode == AnalyteTableViewMode.AnalyteTargetCompound)
				{
					if (analysisMode == AnalysisMode.Chromatogram.ToString())
						columnNames = new string[] { TargetCompound.MethodRetentionTime, TargetCompound.MZ, TargetCompound.CompoundName, 
							TargetCompound.CompoundType, "TargetQualifier", TargetCompound.LeftRetentionTimeDelta, TargetCompound.RightRetentionTimeDelta,
							TargetCompound.RetentionTimeDeltaUnits, "QualifierMZ", "ChildRelativeResponse", TargetCompound.IntegrationParameters,
                            TargetCompound.SumPeaksIntegWindow };
					else if (analysisMode == AnalysisMode.Spectrum.ToString())
						columnNames = new string[] { TargetCompound.TuneStep, TargetCompound.MZ, TargetCompound.CompoundName, TargetCompound.CompoundType };
					else if (analysisMode == AnalysisMode.Timechart.ToString())
						columnNames = new string[] { TargetCompound.MZ, TargetCompound.CompoundName, TargetCompound.CompoundType, TimechartIntegParamXmlItems.Baseline.ToString(),
                            TimechartIntegParamXmlItems.Threshold.ToString(), TimechartIntegParamXmlItems.AreaThreshold.ToString(), VirtualPeakColumn.VTargetResponse.ToString() };
					else
						columnNames = new string[0];
				}
				else
				{
					columnNames = new string[0];
				}

				// When reading from the config file, the stored list replaces the one built above,
				// whatever the view or analysis mode.
				columnNames = readConfig ? MethodTableConfiguration.GetVisibleColumns(band.Name, MethodEditTaskMode.IntegGlobalAnalyte) : columnNames;
                band.SetVisibleColumnNames(columnNames);

                band = BandConfigs[SchemaConsts.PeakTableName];
                // Peak bands show retention time, area and height unless the config file supplies
                // its own list.
                columnNames = new string[] { Peak.RetentionTime, Peak.Area, Peak.Height };
                columnNames = readConfig ? MethodTableConfiguration.GetVisibleColumns(band.Name, MethodEditTaskMode.Chrom) : columnNames;
                band.SetVisibleColumnNames(columnNames);
            }

			public override GridConfigBase Clone()
			{
				// The clone is bound to the same grid control, so its view and analysis modes
				// still drive the clone's layout; only the band and column settings are copied.
				var clonedConfig = new AnalyteListTableConfig(m_grid);
				clonedConfig.CopyFrom(this);
				return clonedConfig;
			}

			public override void ApplyTo(UltraGrid grid)
			{
				base.ApplyTo(grid); 

                // the next line is required to update the column captions since the bands are shared between the peak table and the compound and qualifiet table
                AnalyteListTableViewBase dataSource = m_grid.DataSource as AnalyteListTableViewBase;
                // If the data source is not an AnalyteListTableViewBase, no caption refresh takes
                // place.
                if (dataSource != null)
                    dataSource.OnConfigApplied();
			}

			protected override void UpdateColumns(UltraGrid grid)
			{
				UltraGridBand band;
				// Only the band for the current view mode is laid out. The other bands are left as
				// they were, and any other view mode changes nothing.
				if (m_grid.GetTableViewMode == AnalyteTableViewMode.AnalyteGlobal)
				{
                    band = grid.DisplayLayout.Bands[SchemaConsts.TargetQualifierTableName];
					UpdateGlobalOrAnalyteTableColumns(band);
					// Two header lines leave room for the longer global setting captions.
					band.ColHeaderLines = 2;            
				}
				else if (m_grid.GetTableViewMode == AnalyteTableViewMode.AnalyteTargetCompound)
				{
                    band = grid.DisplayLayout.Bands[SchemaConsts.TargetCompoundTableName];
					UpdateGlobalOrAnalyteTableColumns(band);
                    // Only Quantitation uses two header lines for the compound band; every other
                    // mode uses one.
                    if (m_grid.GetCurrentAnalysisMode == AnalysisMode.Chromatogram.ToString())
                        band.ColHeaderLines = 2;
                    else
                        band.ColHeaderLines = 1;
				}
				else if (m_grid.GetTableViewMode == AnalyteTableViewMode.AnalytePeakList)
				{
					UpdatePeakListTableColumns(grid.DisplayLayout.Bands[SchemaConsts.PeakTableName]);
				}
			}

			private void UpdateGlobalOrAnalyteTableColumns(UltraGridBand band)
			{
				// remove all existing groups and re-create them.
				band.Groups.Clear();

				// The band header is hidden while group headers are shown, so the group captions
				// act as the top header row.
				band.Hidden = false;
				band.HeaderVisible = false;
				band.GroupHeadersVisible = true;

				// empty dictionary of all groups we should show.
				Dictionary<string, bool> groupsToShow = new Dictionary<string, bool>();

				foreach (UltraGridColumn column in band.Columns)
				{
					PropertyDescriptor pd = column.PropertyDescriptor;
					// Columns without a property descriptor are left untouched; they get no group,
					// comparer or visibility change.
					if (pd == null) continue;
					
					column.SortComparer = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid.ColumnSortComparer.Instance;

					this.UpdateColumnAttributes(column);

					// use the property descriptor to get the layout related information.
					AnalyteListTablePropertyDescriptor analyteTablePropDesc = (AnalyteListTablePropertyDescriptor)pd;
					// The cast throws if a column's descriptor is not an
					// AnalyteListTablePropertyDescriptor. The indexer also requires the
					// descriptor's BandName to be one of the bands added in SetDefault.
					BandConfig bandConfig = this.BandConfigs[analyteTablePropDesc.BandName];

					//Setting the column visiblity .Here both column layfout is checked and can the column be shown based on current analysis mode.
					if (bandConfig.IsColumnHidden(analyteTablePropDesc.ColumnName) || !bandConfig.IsColumnVisible(analyteTablePropDesc.ColumnName))
					{
						column.Hidden = true;
					}
					else
					{
						column.Hidden = false;
					}

					// The captions must be rewritten before the column caption is read from the
					// band config below. If that order is reversed, Quantitation mode would show
					// the previous captions until the next update.
					if (m_grid.GetCurrentAnalysisMode == AnalysisMode.Chromatogram.ToString())
                    {
                        _SetChromCompoundTypeCaption();
                        _SetChromIntParamsCaption();
					}
					//Fixed for dynamic column name change based on the current config
					column.Header.Caption = bandConfig.GetColumnCaption(analyteTablePropDesc.ColumnName);

					// create the group if we don't already have one
					if (!band.Groups.Exists(analyteTablePropDesc.GroupName))
					{
						band.Groups.Add(analyteTablePropDesc.GroupName, analyteTablePropDesc.GroupCaption);
						// add this group to the "should show" collection, but indicate that we shouldn't show it yet..
						groupsToShow.Add(analyteTablePropDesc.GroupName, false);
					}

					column.Group = band.Groups[analyteTablePropDesc.GroupName];

					// if the column is visible, then the group that it is a part of will be visible as well
					if (!column.Hidden) groupsToShow[analyteTablePropDesc.GroupName] = true;
				}

				// take a pass through the display groups, and for each group determine if it
				// is going to be visible.  If it is going to be visible, determine the position
				// of each of it's members based in the relative order specified in the band config
				foreach (UltraGridGroup @group in band.Groups)
				{
					// if the key doesn't exist or if there are no members of this group that are going to
					// be visible, hide it
					@group.Hidden = !groupsToShow[@group.Key];

					// add header indicators to make it clear which columns are fixed
					@group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;

					// create a dictionary to store each column's visible order as reported by the band config
					Dictionary<string, UltraGridColumn> visibleColumns = new Dictionary<string, UltraGridColumn>();
					// create a list of the columns, we'll use this foor sorting
					List<string> sortedColumnNames = new List<string>();
					// used to store the bandName
					string bandName = null;

					// take a pass and fill in the values for the two dictionaries
					foreach (UltraGridColumn column in @group.Columns)
					{
						if (column.Hidden) continue;
						var colPropDesc = (AnalyteListTablePropertyDescriptor)column.PropertyDescriptor;
						string propName = colPropDesc.ColumnName;
						bandName = colPropDesc.BandName;
						// Add throws if two visible columns in one group share a ColumnName, so
						// column names must be unique within a group.
						visibleColumns.Add(propName, column);
						sortedColumnNames.Add(propName);
					}
					// A group whose columns are all hidden leaves bandName null, and its positions
					// are left unchanged.
					if (bandName != null)
					{
						sortedColumnNames.Sort(BandConfigs[bandName].CompareColumnOrder);
						// The names are already sorted, so index ndx becomes the column's position
						// inside its group. For example, three visible columns sorted as A, B, C
						// get positions 2, 1 and 0, assigned in that order, which leaves A at 0, B
						// at 1 and C at 2.
						for (int ndx = sortedColumnNames.Count - 1; ndx >= 0; ndx--)
						{
							visibleColumns[sortedColumnNames[ndx]].Header.VisiblePosition = ndx;
						}
					}
				}

				//Advanced Integrator UserInterface
				UltraGridGroup ug;
				// Only the TimechartIntegrator layout of the target compound view fixes the group
				// order: compound columns first, then integration, then peak columns. Groups with
				// other keys keep their positions.
				if (m_grid.GetTableViewMode == AnalyteTableViewMode.AnalyteTargetCompound &&  m_grid.GetCurrentAnalysisMode == AnalysisMode.Timechart.ToString())
				{
					foreach (UltraGridGroup tempug in band.Groups)
					{
						if ((tempug.Key == SchemaConsts.TargetCompoundTableName))
						{
							ug = tempug;
							ug.Header.VisiblePosition = 0;
						}
						else if ((tempug.Key == "IntegrationGroup"))
						{
							ug = tempug;
							ug.Header.VisiblePosition = 1;
						}
                        else if ((tempug.Key == AnalyteListPeakPropertyDescriptor.AnalyteListPeakGroupKey))
						{
							ug = tempug;
							ug.Header.VisiblePosition = 2;
						}
					}
				}
			}

			private void UpdatePeakListTableColumns(UltraGridBand band)
			{
                string analysisMode = m_grid.GetCurrentAnalysisMode;

                // Row selectors in the peak band show each row's list index as its number.
                if (band.Key == SchemaConsts.PeakTableName)
				{
					band.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.ListIndex;
				}

				// remove all existing groups and re-create them.
				band.Groups.Clear();

				band.Hidden = false;
				band.HeaderVisible = false;
				band.GroupHeadersVisible = true;

				// empty dictionary of all groups we should show.
				Dictionary<string, bool> groupsToShow = new Dictionary<string, bool>();

				foreach (UltraGridColumn column in band.Columns)
				{
					PropertyDescriptor pd = column.PropertyDescriptor;
					if (pd == null) continue;
					
					column.SortComparer = Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid.ColumnSortComparer.Instance;

					this.UpdateColumnAttributes(column);

					// The cast throws if a peak band column's descriptor is not a
					// PeakListPropertyDescriptor.
					PeakListPropertyDescriptor propDesc = (PeakListPropertyDescriptor)pd;
					BandConfig bandConfig = this.BandConfigs[propDesc.BandName];

					// set isHidden based on column config layout
                    if (bandConfig.IsColumnHidden(propDesc.ColumnName) || !bandConfig.IsColumnVisible(propDesc.ColumnName))
					{
						column.Hidden = true;
					}
					else
					{
						column.Hidden = false;
					}

					//Fixed for dynamic column name change based on the current config
					column.Header.Caption = bandConfig.GetColumnCaption(propDesc.ColumnName);

					// create the group if we don't already have one
					if (!band.Groups.Exists(propDesc.GroupName))
					{
						StringBuilder captionBuilder;

						// Every peak group gets the same caption, taken from the PeakList group
						// caption.
						captionBuilder = new StringBuilder(MethodTableConfiguration.GetMethodGroupcaption(IntegTableViewMode.PeakList.ToString()));
						string molWeight = string.Empty;
						// The $(MZ) placeholder is replaced with nothing, so the caption carries
						// no m/z value.
						captionBuilder.Replace("$(MZ)", molWeight);
						string captionNew = captionBuilder.ToString();

						band.Groups.Add(propDesc.GroupName, captionNew);
						// add this group to the "should show" collection, but indicate that we shouldn't show it yet...
						groupsToShow.Add(propDesc.GroupName, false);
					}

					column.Group = band.Groups[propDesc.GroupName];

					// if the column is visible, then the group that it is a part of will be visible as well
					if (!column.Hidden) groupsToShow[propDesc.GroupName] = true;
				}

				// take a pass through the display groups, and for each group determine if it
				// is going to be visible.  If it is going to be visible, determine the position
				// of each of it's members based in the relative order specified in the band config
				foreach (UltraGridGroup @group in band.Groups)
				{
					// if the key doesn't exist or if there are no members of this group that are going to
					// be visible, hide it
					@group.Hidden = !groupsToShow[@group.Key];

					// add header indicators to make it clear which columns are fixed
					@group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;

					// create a dictionary to store each column's visible order as reported by the band config
					Dictionary<string, UltraGridColumn> visibleColumns = new Dictionary<string, UltraGridColumn>();
					// create a list of the columns, we'll use this foor sorting
					List<string> sortedColumnNames = new List<string>();
					// used to store the bandName
					string bandName = null;

					// take a pass and fill in the values for the two dictionaries
					foreach (UltraGridColumn column in @group.Columns)
					{
						if (column.Hidden) continue;

						var colPropDesc = (PeakListPropertyDescriptor)column.PropertyDescriptor;
						string propName = colPropDesc.ColumnName;
						bandName = colPropDesc.BandName;
						visibleColumns.Add(propName, column);
						sortedColumnNames.Add(propName);
					}
					if (bandName != null)
					{
						sortedColumnNames.Sort(BandConfigs[bandName].CompareColumnOrder);
						for (int ndx = sortedColumnNames.Count - 1; ndx >= 0; ndx--)
						{
							visibleColumns[sortedColumnNames[ndx]].Header.VisiblePosition = ndx;
						}
					}
				}
			}
		
			public override void UpdateColumnAttributes(Infragistics.Win.UltraWinGrid.UltraGridColumn column)
			{
				// if the column attributes have already been updated, then don't redo it.
				if (ColumnState.AttributesUpdated(column)) return;

				// The base attributes are applied once, and the flag set next makes later calls
				// return at once. Any setting made below therefore also happens only once per
				// column.
				base.UpdateColumnAttributes(column);

				// set a flag on the column that we don't have to perform this work...
				ColumnState.SetAttributesUpdated(column, true);

				// Unit and level columns hold short choice values, so their text is centred.
				if (column.PropertyDescriptor.Name == "_ReferenceWindowPercentOrMinutes_"
					|| column.PropertyDescriptor.Name == NonReferenceWindowPerMinPropertyDescriptor.ColName
                    || column.PropertyDescriptor.Name == "_ChromRecalibLevel_")
				{
					column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
				}

				//Delta Units & Window Units columns
				if (column.PropertyDescriptor.Name == TargetCompound.RetentionTimeWindowUnits ||
					column.PropertyDescriptor.Name == TargetCompound.RetentionTimeDeltaUnits)
				{
					column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
				}

                // Show ellipsis for integration parameters field.
                if (column.PropertyDescriptor.Name == TargetCompound.IntegrationParameters)
                {
                    // The edit button lets the integration parameters be edited outside the cell.
                    column.Style = ColumnStyle.EditButton;
                }

                if (column.PropertyDescriptor.Name == VirtualPeakColumn.VTargetResponse.ToString())
                {
                    column.Width = AnalyteListPeakPropertyDescriptor.ColumnWidth;
                }

				// Number formats are applied only to peak columns, and are looked up by the
				// converted column name.
				var pd = column.PropertyDescriptor as AnalyteListPeakPropertyDescriptor;
				if (pd != null)
				{
                    string property = AnalyteListPeakPropertyDescriptor.ColumnNameConverter(column.PropertyDescriptor.Name);
					column.Format = UIConfiguration.GetColumnNumberFormat(property);
				}
			}
			
			/// <summary>
			/// Sets up the valuelists & enums for appropriate grid columns.
			/// </summary>
			/// <param name="valueLists"></param>
			protected override void InitValueLists(ValueListSet valueLists)
			{
				base.InitValueLists(valueLists);

				GridConfigBase.SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName,
					SchemaConsts.RelationFkBatchTargetCompound, "TargetQualifier", typeof(TargetQualifierType), ColumnStyle.DropDownList);

				// An empty list is registered so the QualifierMZ column is created as a drop-down;
				// it is added only when no list exists yet.
				if (!valueLists.Contains(SchemaConsts.TargetCompoundTableName, "QualifierMZ"))
				{
					ValueList dummy = new ValueList();

					valueLists.Add(SchemaConsts.TargetCompoundTableName, "QualifierMZ", dummy, ColumnStyle.DropDownList);
				}

                GridConfigBase.SetupEnumValueList(valueLists, SchemaConsts.TargetQualifierTableName,
                    SchemaConsts.RelationFkTargetCompoundTargetQualifier, "_ReferenceWindowPercentOrMinutes_", typeof(RTRecognitionWindowUnits), ColumnStyle.DropDownList);

                GridConfigBase.SetupEnumValueList(valueLists, SchemaConsts.TargetQualifierTableName,
					SchemaConsts.RelationFkTargetCompoundTargetQualifier, NonReferenceWindowPerMinPropertyDescriptor.ColName, typeof(RTRecognitionWindowUnits), ColumnStyle.DropDownList);

				GridConfigBase.SetupEnumValueList(valueLists, SchemaConsts.TargetQualifierTableName,
					SchemaConsts.RelationFkTargetCompoundTargetQualifier, "_ChromRetentionTimeUpdate_", typeof(ChromRetentionTimeUpdate), ColumnStyle.DropDownList);
				GridConfigBase.SetupEnumValueList(valueLists, SchemaConsts.TargetQualifierTableName,
					SchemaConsts.RelationFkTargetCompoundTargetQualifier, "_ChromQualifierRatioUpdate_", typeof(ChromQualifierRatioUpdate), ColumnStyle.DropDownList);

				if (!valueLists.Contains(SchemaConsts.TargetCompoundTableName, TargetCompound.TuneStep))
				{
					ValueList tuneSteps = new ValueList();
					// Tune steps are the integers 1 to 6, each shown as its own digit.
					for (int counter = 1; counter <= 6; counter++)
					{
						tuneSteps.ValueListItems.Add(counter, counter.ToString());
					}
					// The list is shown with the drop-down list style, so a tune step is chosen
					// from it.
					valueLists.Add(SchemaConsts.TargetCompoundTableName, TargetCompound.TuneStep, tuneSteps, ColumnStyle.DropDownList);
				}
			}

			/// <summary>
			/// add chrom-grading related text on the column header
			/// </summary>
			private void _SetChromCompoundTypeCaption()
			{
				// If the band or the column is missing, the caption is left unchanged instead of
				// throwing.
				if (!BandConfigs.ContainsKey(SchemaConsts.TargetCompoundTableName))
					return;
				BandConfig targetBandConfig = BandConfigs[SchemaConsts.TargetCompoundTableName];
				if (!targetBandConfig.Contains(TargetCompound.CompoundType))
					return;
                // The caption is looked up under the Quantitation mode name, not a table name,
                // which gives the mode-specific text.
                targetBandConfig[TargetCompound.CompoundType].Caption = MethodTableConfiguration.GetColumnCaption(AnalysisMode.Chromatogram.ToString(), TargetCompound.CompoundType);
			}

			///<summary>
			///add chrom-grade related text on the column header
			///</summary>
			private void _SetChromIntParamsCaption()
			{
				if (!BandConfigs.ContainsKey(SchemaConsts.TargetCompoundTableName))
					return;
				BandConfig targetBandConfig = BandConfigs[SchemaConsts.TargetCompoundTableName];
				if (!targetBandConfig.Contains(TargetCompound.IntegrationParameters))
					return;
                // The integration parameters caption is looked up under the Quantitation mode
                // name, like the compound type caption.
                targetBandConfig[TargetCompound.IntegrationParameters].Caption = MethodTableConfiguration.GetColumnCaption(AnalysisMode.Chromatogram.ToString(), TargetCompound.IntegrationParameters);
			}
		}
}
