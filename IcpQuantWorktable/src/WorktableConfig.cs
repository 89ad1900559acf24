/*
 * Builds and maintains the worktable grid's column layout: which bands exist, which columns each
 * band shows, and the columns' captions, widths, styling and order. SetDefault rebuilds four band
 * configurations from a scratch quantitation dataset, then fills in captions and visible-column
 * lists. Those lists depend on the grid's table view mode, display mode, single-compound flag and
 * batch analysis mode. When the layout is applied, UpdateColumns takes one of two paths. The flat
 * view puts every column in the Batch band and arranges them into per-compound groups with
 * ordering, hiding and alternate shading, while the nested view styles each relation band
 * separately. Visibility and widths flow back out through ReadFromGrid, SaveToConfigFile and
 * SaveColumnWidth into WorktableConfiguration, keyed by the same view flags used when they are
 * read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using Infragistics.Win;

using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FlagAndFilter;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Worktable Configuration
    /// </summary>
    internal class WorktableConfig : GridConfigBase
    {
        #region field

        /// <summary>
        /// Trace categories. CatEnter and CatFinish tag the entry and exit messages of the traced
        /// methods, and CatError tags the message of an exception that ConcUnitCaptionConverter
        /// catches and does not rethrow.
        /// </summary>
        private const string CatBase = @"WorktableConfig";
        private const string CatEnter = @"[ENTER]" + CatBase;
        private const string CatFinish = @"[FINISH]" + CatBase;
        private const string CatError = @"[Error]" + CatBase;
        /// <summary>
        /// Grid this configuration belongs to. Its view modes, data navigator and options drive the
        /// choices made below, and Clone hands the same grid to the copy.
        /// </summary>
        private WorktableGridControl m_grid;
        private bool m_openOnce;
        /// <summary>
        /// Header and cell images owned by this instance and released in Dispose. The
        /// black-and-white flag goes into the outlier column header, and the red flag and error
        /// images are handed out through the properties further down.
        /// </summary>
        private Bitmap m_bmpOutliers;
        private Bitmap m_bmpErrors;
        private Bitmap m_bmpFlagBW;
        private Bitmap m_bmpErrorsBW;

        #endregion

        #region constructor

        /// <summary>
        /// Each resource image is cloned, so this instance holds bitmaps it can dispose itself.
        /// Magenta pixels are made transparent so that only the icon shape is drawn over the cell
        /// or header background.
        /// </summary>
        internal WorktableConfig(WorktableGridControl grid)
        {
            this.m_grid = grid;
            // Load Flags
            this.m_bmpOutliers = (Properties.Resources.FLAG_RED.Clone() as Bitmap);
            this.m_bmpOutliers.MakeTransparent(Color.Magenta);
            this.m_bmpErrors = (Properties.Resources.ERROR.Clone() as Bitmap);
            this.m_bmpErrors.MakeTransparent(Color.Magenta);
            this.m_bmpFlagBW = (Properties.Resources.FLAG_BW.Clone() as Bitmap);
            this.m_bmpFlagBW.MakeTransparent(Color.Magenta);
            this.m_bmpErrorsBW = (Properties.Resources.ERROR_BW.Clone() as Bitmap);
            this.m_bmpErrorsBW.MakeTransparent(Color.Magenta);
        }

        #endregion

        #region  dispose

        #region dispose - method - Dispose

        /// <summary>
        /// The four bitmaps are released only when disposing is true. Each field is set to null, so
        /// a second call skips it and OutliersBitmap and ErrorsBitmap return null afterwards. The
        /// base class is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Bitmaps
                if (this.m_bmpOutliers != null)
                {
                    this.m_bmpOutliers.Dispose();
                    this.m_bmpOutliers = null;
                }
                if (this.m_bmpErrors != null)
                {
                    this.m_bmpErrors.Dispose();
                    this.m_bmpErrors = null;
                }
                if (this.m_bmpFlagBW != null)
                {
                    this.m_bmpFlagBW.Dispose();
                    this.m_bmpFlagBW = null;
                }
                if (this.m_bmpErrorsBW != null)
                {
                    this.m_bmpErrorsBW.Dispose();
                    this.m_bmpErrorsBW = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion - method - Dispose

        #endregion

        #region  public method

        #region SetDefault
        /// <summary>
        /// Sets the grid configuration to its default.
        /// </summary>
        public override void SetDefault(bool readConfig)
        {
            // Resets config
            Clear();

            // The dataset is created here only to supply the table and relation schemas to each
            // BandConfig.SetDefault call. It is disposed once all four bands are built, so nothing
            // below may keep a reference to its tables.
            using (QuantitationDataSet quantitationDataSet = new QuantitationDataSet())
            {
                {
                    // band
                    BandConfig bandConfig = new BandConfig(SchemaConsts.BatchTableName);

                    // Sets column configuration
                    bandConfig.SetDefault("WorktablePane", this, quantitationDataSet.Tables[SchemaConsts.BatchTableName], readConfig, null);

                    // After the schema defaults, extra columns are added by name. Each one's
                    // caption comes from WorktableConfiguration, looked up by the Batch table name
                    // and the column name.
                    ColumnConfig columnConfig;

                    // Outlier Summary
                    columnConfig = new ColumnConfig("_Outlier_Summary_");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // Dilution
                    columnConfig = new ColumnConfig(DilutionPropertyDescriptor.ColName);
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // ISTD Conc
                    columnConfig = new ColumnConfig(ISTDConcentrationPropertyDescriptor.ColName);
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // Reported
                    columnConfig = new ColumnConfig("ReportedElementsWrapper");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.BatchTableName, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // The band is registered under its own name. ReadVisibleColumns, ReadFromGrid
                    // and the caption setters use that same key to find it again, so the name
                    // passed to BandConfig must match the schema constant used there.
                    BandConfigs.Add(bandConfig.Name, bandConfig);
                }

                {
                    // band
                    BandConfig bandConfig = new BandConfig(SchemaConsts.RelationFkBatchTargetCompound);

                    // Sets column configuration
                    bandConfig.SetDefault("WorktablePane",
                                          this,
                                          quantitationDataSet.Relations[SchemaConsts.RelationFkBatchTargetCompound].
                                              ChildTable,
                                          readConfig,
                                          null);

                    // TargetCompound band: the extra columns cover ISTD m/z, both RSDs, replicate,
                    // stability, qualifier ratio, area, height, final average concentration and
                    // ISTD ratio. Captions are looked up under the TargetCompound relation name.
                    ColumnConfig columnConfig;
                    // ISTD m/z
                    columnConfig = new ColumnConfig("ChildISTDMZ");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // CPSRSD
                    columnConfig = new ColumnConfig("CPSRSD");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // ConcRSD
                    columnConfig = new ColumnConfig("ConcentrationRSD");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // Replicate
                    columnConfig = new ColumnConfig("Replicate");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // Stability
                    columnConfig = new ColumnConfig("Stability");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // QualifierRatio
                    columnConfig = new ColumnConfig("QualifierRatio");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // Area
                    columnConfig = new ColumnConfig("Area");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // Height
                    columnConfig = new ColumnConfig("Height");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // Final Avr Conc
                    columnConfig = new ColumnConfig("FinalAverageConcWrapper");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // ISTD Ratio
                    columnConfig = new ColumnConfig("ISTDRatio");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    BandConfigs.Add(bandConfig.Name, bandConfig);
                }
                {
                    // band
                    BandConfig bandConfig = new BandConfig(SchemaConsts.RelationTargetCompoundISTDCompoundID);

                    // Sets column configuration
                    bandConfig.SetDefault("WorktablePane",
                                          this,
                                          quantitationDataSet.Relations[SchemaConsts.RelationTargetCompoundISTDCompoundID].
                                              ChildTable,
                                          readConfig,
                                          null);

                    // The ISTD band gets the TargetCompound column set without ISTD ratio. Its
                    // captions are also read under the TargetCompound relation name, so both bands
                    // show the same headings for these columns.
                    ColumnConfig columnConfig;

                    // ISTD m/z
                    columnConfig = new ColumnConfig("ChildISTDMZ");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // CPSRSD
                    columnConfig = new ColumnConfig("CPSRSD");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // ConcRSD
                    columnConfig = new ColumnConfig("ConcentrationRSD");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // Replicate
                    columnConfig = new ColumnConfig("Replicate");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // Stability
                    columnConfig = new ColumnConfig("Stability");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // QualifierRatio
                    columnConfig = new ColumnConfig("QualifierRatio");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // Area
                    columnConfig = new ColumnConfig("Area");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // Height
                    columnConfig = new ColumnConfig("Height");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    // Final Avr Conc
                    columnConfig = new ColumnConfig("FinalAverageConcWrapper");
                    columnConfig.Caption = WorktableConfiguration.GetColumnCaption(SchemaConsts.RelationFkBatchTargetCompound, columnConfig.Name);
                    bandConfig.AddColumn(columnConfig.Name, columnConfig);

                    BandConfigs.Add(bandConfig.Name, bandConfig);
                }
                {
                    // band
                    BandConfig bandConfig = new BandConfig(SchemaConsts.RelationFkTargetCompoundPeak);

                    // Sets column configuration
                    bandConfig.SetDefault("WorktablePane",
                                          this,
                                          quantitationDataSet.Relations[
                                              SchemaConsts.RelationFkTargetCompoundPeak].ChildTable,
                                          readConfig,
                                          null);
                    // The Peak band keeps only the schema columns from SetDefault. After the using
                    // block, SetCaptionToConfig and ReadVisibleColumns run. Both look bands up by
                    // name in BandConfigs, so they must follow these four Add calls.
                    BandConfigs.Add(bandConfig.Name, bandConfig);
                }
            }

            // Sets the column captions to the configuration
            this.SetCaptionToConfig();

            // ReadVisibleColumns
            this.ReadVisibleColumns(readConfig);
        }
        #endregion

        /// <summary>
        /// Chooses a default visible-column list for each of the four bands from the current view.
        /// It either uses that list directly or, when readConfig is true, passes it to
        /// WorktableConfiguration.GetVisibleColumns as the fallback. The choice depends on flat
        /// versus nested view, the display mode (Concentration, Response, Summary or none of these)
        /// and the batch analysis mode string (ISTD, Quant or any other). Every band must already
        /// be in BandConfigs, because the indexer is used without checks.
        /// </summary>
        internal void ReadVisibleColumns(bool readConfig)
        {
            // The analysis mode arrives as a string. Below it is compared with the ToString names
            // of AnalysisMode values, so a mode that matches neither ISTD nor Quant falls into the
            // "other" branch.
            string mode = m_grid.DataNavigator.GetBatchAnalysisMode;
            bool isFlatTable = TableViewMode.Flat == m_grid.TableViewMode;
            bool isSingleCompoundMode = m_grid.SingleCompoundView;
            // The three display-mode flags each compare the same DisplayMode value, so at most one
            // is true. When none is true, the flat view falls back to the single-compound or
            // survey defaults.
            bool isFlatTableLinearMode = (DisplayMode.Concentration == m_grid.DisplayMode);
            bool isFlatTableBatchMode = (DisplayMode.Response == m_grid.DisplayMode);
            bool isFlatTableSummary = (DisplayMode.Summary == m_grid.DisplayMode);

            // Batch
            string[] visibleColumnNames, defaultNames;
            {
                BandConfig bandConfig = BandConfigs[SchemaConsts.BatchTableName];
                // The Batch band has the same seven default columns in either view. Saved lists
                // are read separately per view, because GetVisibleColumns is called with
                // isFlatTable and the single-compound flag.
                if (isFlatTable)
                {
                    defaultNames = new string[7]
                    {
                         "_Outlier_Summary_"
                       , Schema.Batch.Disabled
                       , Schema.Batch.DataFileName
                       , Schema.Batch.AcqDateTime
                       , SchemaConsts.BatchSampleType
                       , Schema.Batch.LevelName
                       , Schema.Batch.SampleName
                    };
                }
                else
                {
                    defaultNames = new string[7]
                    {
                         "_Outlier_Summary_"
                       , Schema.Batch.Disabled
                       , Schema.Batch.DataFileName
                       , Schema.Batch.AcqDateTime
                       , SchemaConsts.BatchSampleType
                       , Schema.Batch.LevelName
                       , Schema.Batch.SampleName
                    };
                }
                // With readConfig false the defaults are used as they are, so a caller passing
                // false gets the built-in layout whatever was saved.
                visibleColumnNames = (readConfig) ? WorktableConfiguration.GetVisibleColumns(bandConfig.Name, isFlatTable, isSingleCompoundMode, defaultNames) : defaultNames;
                bandConfig.SetVisibleColumnNames(visibleColumnNames);
            }
            { // TargetCompound
                BandConfig bandConfig = BandConfigs[SchemaConsts.RelationFkBatchTargetCompound];
                // In the flat view, TargetCompound columns are shown per compound, so the defaults
                // are short. Concentration and Response show the final concentration, plus its RSD
                // outside ISTD mode. Summary shows the averaged response, plus CPS RSD outside
                // ISTD mode. Example: flat view, Summary, mode Quant gives AverageRawCountOrCPS
                // and CPSRSD.
                if (isFlatTable)
                {
                    if (isFlatTableLinearMode)
                    {
                        // linear
                        if (mode == AnalysisMode.ISTD.ToString())
                        {   // Int Std
                            defaultNames = new string[] { 
                                "FinalAverageConcWrapper"
                            };
                        }
                        else
                        { // others
                            defaultNames = new string[]
                            {
                                "FinalAverageConcWrapper"
                              , "ConcentrationRSD"
                            };
                        }
                    }
                    else if (isFlatTableBatchMode)
                    {
                        // batch
                        if (mode == AnalysisMode.ISTD.ToString())
                        {   // Int Std
                            defaultNames = new string[] { 
                                "FinalAverageConcWrapper"
                            };
                        }
                        else
                        { // others
                            defaultNames = new string[]
                            {
                                "FinalAverageConcWrapper"
                              , "ConcentrationRSD"
                            };
                        }
                    }
                    else if (isFlatTableSummary)
                    {
                        // Summary
                        if (mode == AnalysisMode.ISTD.ToString())
                        {   // Int Std
                            defaultNames = new string[]
                            {
                                Schema.TargetCompound.AverageRawCountOrCPS,
                            };
                        }
                        else
                        { // others
                            defaultNames = new string[]
                            {
                                Schema.TargetCompound.AverageRawCountOrCPS,
                                "CPSRSD",
                            };
                        }
                    }
                    else
                    {
                        // With no display-mode flag set, single-compound view starts with no
                        // TargetCompound columns and survey view starts with concentration and its
                        // RSD.
                        if (isSingleCompoundMode)
                        {
                            // Single View mode
                            defaultNames = new string[0];
                        }
                        else
                        {
                            // Survey mode
                            defaultNames = new string[]
                            {
                                "FinalAverageConcWrapper",
                                "ConcentrationRSD"
                            };
                        }
                    }
                }
                else
                {
                    // The nested view's defaults grow with the mode. ISTD mode has eight columns,
                    // and Quant adds both RSD columns for ten. Any other mode string adds tune
                    // step and replicate as well, for twelve.
                    if (mode == AnalysisMode.ISTD.ToString())
                    {
                        defaultNames = new string[]
                        {
                            SchemaConsts.TargetCompoundCompoundName
                          , SchemaConsts.TargetCompoundMZ
                          , Schema.TargetCompound.ISTDMZ
                          , Schema.TargetCompound.AverageRawCountOrCPS
                          , "FinalAverageConcWrapper"
                          , Schema.TargetCompound.ConcentrationUnits
                          , Schema.TargetCompound.IntegrationTime
                          , "Stability"
                        };
                    }
                    else if (mode == AnalysisMode.Quant.ToString())
                    {
                        defaultNames = new string[]
                        {
                            SchemaConsts.TargetCompoundCompoundName
                          , SchemaConsts.TargetCompoundMZ
                          , Schema.TargetCompound.ISTDMZ
                          , Schema.TargetCompound.AverageRawCountOrCPS
                          , "CPSRSD"
                          , "FinalAverageConcWrapper"
                          , Schema.TargetCompound.ConcentrationUnits
                          , "ConcentrationRSD"
                          , Schema.TargetCompound.IntegrationTime
                          , "Stability"
                        };
                    }
                    else
                    {
                        defaultNames = new string[]
                        {
                            SchemaConsts.TargetCompoundCompoundName
                          , SchemaConsts.TargetCompoundMZ
                          , Schema.TargetCompound.ISTDMZ
                          , Schema.TargetCompound.TuneStep
                          , Schema.TargetCompound.AverageRawCountOrCPS
                          , "CPSRSD"
                          , "FinalAverageConcWrapper"
                          , Schema.TargetCompound.ConcentrationUnits
                          , "ConcentrationRSD"
                          , Schema.TargetCompound.IntegrationTime
                          , "Replicate"
                          , "Stability"
                        };
                    }
                }
                // Flat Response and Summary views never read saved settings, so their defaults
                // apply every time. Other views read the saved list keyed by isFlatTable and all
                // three display-mode flags. Example: nested view, readConfig true, mode ISTD
                // passes the eight ISTD defaults as the fallback.
                if (isFlatTableBatchMode || isFlatTableSummary)
                {
                    visibleColumnNames = defaultNames;
                }
                else
                {
                    visibleColumnNames = readConfig ? WorktableConfiguration.GetVisibleColumns(bandConfig.Name, isFlatTable, isFlatTableLinearMode, isFlatTableBatchMode, isFlatTableSummary, defaultNames) : defaultNames;
                }
                bandConfig.SetVisibleColumnNames(visibleColumnNames);
            }
            { // ISTD
                BandConfig bandConfig = BandConfigs[SchemaConsts.RelationTargetCompoundISTDCompoundID];
                // The ISTD band's flat defaults match TargetCompound in Response and Summary. In
                // Concentration mode and in survey view it shows the averaged response and CPS RSD
                // instead of concentration columns.
                if (isFlatTable)
                {
                    if (isFlatTableLinearMode)
                    {  
                        if (mode == AnalysisMode.ISTD.ToString())
                        {
                            defaultNames = new string[]
                            {
                                Schema.TargetCompound.AverageRawCountOrCPS
                            };
                        }
                        else
                        {    
                            defaultNames = new string[]
                            {
                                Schema.TargetCompound.AverageRawCountOrCPS
                              , "CPSRSD"
                            };
                        }
                    }
                    else if (isFlatTableBatchMode)
                    {
                        if (mode == AnalysisMode.ISTD.ToString())
                        {
                            // Int Std
                            defaultNames = new string[]
                            {
                                "FinalAverageConcWrapper" 
                            };
                        }
                        else
                        {
                            defaultNames = new string[]
                            {
                                "FinalAverageConcWrapper"
                              , "ConcentrationRSD"
                            };
                        }
                    }
                    else if (isFlatTableSummary)
                    {
                        if (mode == AnalysisMode.ISTD.ToString())
                        {
                            defaultNames = new string[]
                            {
                                Schema.TargetCompound.AverageRawCountOrCPS,
                            };
                        }
                        else
                        {
                            defaultNames = new string[]
                            {
                                Schema.TargetCompound.AverageRawCountOrCPS,
                                "CPSRSD",
                            };
                        }
                    }
                    else
                    {
                        if (isSingleCompoundMode)
                        {
                            // Single View mode
                            defaultNames = new string[0];
                        }
                        else
                        {
                            // Survey mode
                            defaultNames = new string[]
                            {
                                Schema.TargetCompound.AverageRawCountOrCPS
                              , "CPSRSD"
                            };
                        }
                    }
                }
                else
                {
                    // Nested ISTD-band defaults: ISTD mode shows nine columns, including tune step
                    // and both RSDs. Quant shows seven columns without the RSDs. Other modes show
                    // ten, adding replicate.
                    if (mode == AnalysisMode.ISTD.ToString())
                    {
                        defaultNames = new string[]
                        {
                            SchemaConsts.TargetCompoundCompoundName
                          , SchemaConsts.TargetCompoundMZ
                          , Schema.TargetCompound.ISTDMZ
                          , Schema.TargetCompound.TuneStep
                          , Schema.TargetCompound.AverageRawCountOrCPS
                          , "FinalAverageConcWrapper"
                          , "CPSRSD"
                          , "ConcentrationRSD"
                          , Schema.TargetCompound.IntegrationTime
                        };
                    }
                    else if (mode == AnalysisMode.Quant.ToString())
                    {
                        defaultNames = new string[]
                        {
                            SchemaConsts.TargetCompoundCompoundName
                          , SchemaConsts.TargetCompoundMZ
                          , Schema.TargetCompound.ISTDMZ
                          , Schema.TargetCompound.TuneStep
                          , Schema.TargetCompound.AverageRawCountOrCPS
                          , "FinalAverageConcWrapper"
                          , Schema.TargetCompound.IntegrationTime
                        };
                    }
                    else
                    {
                        defaultNames = new string[]
                        {
                            SchemaConsts.TargetCompoundCompoundName
                          , SchemaConsts.TargetCompoundMZ
                          , Schema.TargetCompound.ISTDMZ
                          , Schema.TargetCompound.TuneStep
                          , Schema.TargetCompound.AverageRawCountOrCPS
                          , "FinalAverageConcWrapper"
                          , "CPSRSD"
                          , "ConcentrationRSD"
                          , Schema.TargetCompound.IntegrationTime
                          , "Replicate"
                        };
                    }
                }

                // Same rule as the TargetCompound band: flat Response and Summary take the
                // defaults without reading saved settings.
                if (isFlatTableBatchMode || isFlatTableSummary)
                {
                    visibleColumnNames = defaultNames;
                }
                else
                {
                    visibleColumnNames = readConfig ? WorktableConfiguration.GetVisibleColumns(bandConfig.Name, isFlatTable, isFlatTableLinearMode, isFlatTableBatchMode, isFlatTableSummary, defaultNames) : defaultNames;
                }
                bandConfig.SetVisibleColumnNames(visibleColumnNames);
            }
            { // Peak
                // The nested Peak band starts with reject, CPS, detector mode and calculated
                // concentration. The flat view starts with an empty list in both compound views,
                // so any peak columns shown there come from saved settings.
                BandConfig bandConfig = BandConfigs[SchemaConsts.RelationFkTargetCompoundPeak];

                // To display each mode to display the column
                if (!isFlatTable)
                {
                    defaultNames = new string[]
                    {
                        Schema.Peak.Reject
                      , Schema.Peak.CPS
                      , Schema.Peak.DetectorMode
                      , Schema.Peak.CalculatedConcentration
                    };
                }
                else
                {
                    defaultNames = (isSingleCompoundMode) ? new string[] { } : new string[] { };
                }

                // Like the Batch band, the Peak lookup passes the single-compound flag rather than
                // the display-mode flags.
                visibleColumnNames = readConfig ? WorktableConfiguration.GetVisibleColumns(bandConfig.Name, isFlatTable, isSingleCompoundMode, defaultNames) : defaultNames;
                bandConfig.SetVisibleColumnNames(visibleColumnNames);
            }
        }

        /// <summary>
        /// Red flag image for outlier cells, owned by this instance. It is null once Dispose has
        /// run.
        /// </summary>
        internal Bitmap OutliersBitmap
        {
            get { return m_bmpOutliers; }
        }

        /// <summary>
        /// Error image for cells, owned by this instance. It is null once Dispose has run.
        /// </summary>
        internal Bitmap ErrorsBitmap
        {
            get { return m_bmpErrors; }
        }

        #region Clone

        /// <summary>
        /// The copy is bound to the same grid and gets its own bitmaps from the constructor before
        /// CopyFrom is applied, so disposing one instance leaves the other's images intact.
        /// </summary>
        public override GridConfigBase Clone()
        {
            WorktableConfig clone = new WorktableConfig(m_grid);
            clone.CopyFrom(this);
            return clone;
        }

        #endregion

        #region GetTableName - method - GetTableName
        /// <summary>
        /// The ISTD-compound-to-peak relation name resolves to the Peak table. Every other name
        /// goes to the base lookup.
        /// </summary>
        public override string GetTableName(DataSet dataset, string name)
        {
            if (Schema.Peak.RelationISTDCompoundPeak == name)
            {
                return SchemaConsts.PeakTableName;
            }
            return base.GetTableName(dataset, name);
        }
        #endregion

        #region ReadFromGrid
        /// <summary>
        /// Reads visibility and order back from the grid into BandConfigs, and leaves a grid
        /// without a Batch band unread. In the flat view every column sits in the Batch band, so
        /// each visible column is regrouped under the band named in its
        /// WorktablePropertyDescriptor, and the order is rebuilt from VisiblePosition. The grid
        /// must be a WorktableGridControl, or the cast throws.
        /// </summary>
        public override void ReadFromGrid(UltraGrid grid)
        {
            if (!grid.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
            {
                return;
            }

            // No saved order when entered with the Flat Table mode. Such needs new sort process
            if (((WorktableGridControl)grid).TableViewMode == TableViewMode.Flat)
            {
                // create Dictionary by Band
                Dictionary<string, List<UltraGridColumn>> bandColumnListDic = new Dictionary<string, List<UltraGridColumn>>();
                {
                    UltraGridBand band = grid.DisplayLayout.Bands[SchemaConsts.BatchTableName];
                    foreach (UltraGridColumn column in band.Columns)
                    {
                        if (!column.Hidden)
                        {
                            // Every visible flat-view column must carry a
                            // WorktablePropertyDescriptor, or the cast throws.
                            WorktablePropertyDescriptor pd = (WorktablePropertyDescriptor)column.PropertyDescriptor;
                            string bandName = pd.BandName;
                            if (!bandColumnListDic.ContainsKey(bandName))
                            {
                                bandColumnListDic.Add(bandName, new List<UltraGridColumn>());
                            }
                            bandColumnListDic[bandName].Add(column);
                        }
                    }
                }
                // Sort the visible column with the VisiblePosition order
                foreach (string bandName in bandColumnListDic.Keys)
                {
                    List<UltraGridColumn> columnList = bandColumnListDic[bandName];
                    // Sorting by VisiblePosition turns the on-screen order into the saved order.
                    // For example, columns at positions 4, 1 and 2 are stored in the order 1, 2,
                    // 4.
                    columnList.Sort(BandConfig.CompareColumnsWithVisiblePosition);

                    List<string> columnNameList = new List<string>();
                    for (int j = 0; j < columnList.Count; j++)
                    {
                        // The descriptor's ColumnName is stored, not the grid column's key.
                        columnNameList.Add(((WorktablePropertyDescriptor)columnList[j].PropertyDescriptor).ColumnName);
                    }
                    // Only bands with at least one visible column reach this loop. A band whose
                    // flat-view columns are all hidden keeps its previous visible list.
                    BandConfigs[bandName].SetVisibleColumnNames(columnNameList.ToArray());
                }
            }
            else
            {
                base.ReadFromGrid(grid);
            }
        }
        #endregion

        #region SaveToConfigFile
        /// <summary>
        /// Saves the configuration-related user settings to the  Configuration File.
        /// </summary>
        public void SaveToConfigFile()
        {
            //Reads the configuration for the current pane from the current grid
            ReadFromGrid(m_grid);

            // ReadFromGrid has just run, so BandConfigs hold what the grid currently shows. Each
            // band's list is then saved under the flag combination that ReadVisibleColumns passes
            // when reading TargetCompound and ISTD lists back.
            bool isFlatTable = TableViewMode.Flat == m_grid.TableViewMode;
            bool isFlatTableLinearMode = (DisplayMode.Concentration == m_grid.DisplayMode);
            bool isFlatTableBatchMode = (DisplayMode.Response == m_grid.DisplayMode);
            bool isFlatTableSummary = (DisplayMode.Summary == m_grid.DisplayMode);
            
            // Every band in BandConfigs is saved, including the lists of flat Response and Summary
            // views, which ReadVisibleColumns replaces with defaults.
            foreach (BandConfig band in BandConfigs.Values)
            {
                WorktableConfiguration.SetVisibleColumns(band.Name, isFlatTable, isFlatTableLinearMode, isFlatTableBatchMode, isFlatTableSummary, band.GetVisibleColumnNames());
            }
        }
        #endregion

        #region SaveColumnWidth

        /// <summary>
        /// Stores the width of every visible column in every visible band under its property name.
        /// Columns that share a property name across bands share one saved entry, and the last one
        /// written wins.
        /// </summary>
        internal void SaveColumnWidth()
        {
            if( ts.TraceVerbose )
            {
                Trace.WriteLine (@"Enter - SetColumnWidth", CatEnter);
            }
             
            // Hidden bands are skipped. In the nested view the ISTD band is hidden by
            // UpdateColumns, so it saves no widths.
            foreach ( UltraGridBand band in this.m_grid.DisplayLayout.Bands)
            {
                if( band.Hidden == true )
                {
                    continue;
                }
                 
                foreach ( UltraGridColumn column in band.Columns)
                {
                    if( column.Hidden != true)
                    {
                        // The flat view turns row layout off in UpdateColumns, so Width is the
                        // live value there. In row layout the drawn width comes from the cell size
                        // in RowLayoutColumnInfo.
                        int width = ( this.m_grid.TableViewMode == TableViewMode.Flat ) ? column.Width : column.RowLayoutColumnInfo.ActualCellSize.Width;
                        WorktableConfiguration.SetColumnWidth(GetPropertyName(column.PropertyDescriptor), width);
                    }
                }
            }
             
            if( ts.TraceVerbose )
            {
                Trace.WriteLine (@"Finish - SaveColumnWidth", CatFinish);
            }
        }
        #endregion

        #region UpdateColumnAttributes - method - UpdateColumnAttributes
        /// <summary>
        /// Attributes are applied once per column. The ColumnState flag set after the base call
        /// makes later calls return at once, and UpdateColumnFormat skips this check to force a
        /// reapply.
        /// </summary>
        public override void UpdateColumnAttributes(UltraGridColumn column)
        {
            if (ColumnState.AttributesUpdated(column))
            {
                return;
            }
            base.UpdateColumnAttributes(column);
            ColumnState.SetAttributesUpdated(column, true);
            SetWorktableAttributes(column);
        }
        #endregion - method - UpdateColumnAttributes

        /// <summary>
        /// Same steps as UpdateColumnAttributes without the early return, for callers that must
        /// restyle a column that has already been processed.
        /// </summary>
        internal void UpdateColumnFormat(UltraGridColumn column)
        {
            base.UpdateColumnAttributes(column);
            ColumnState.SetAttributesUpdated(column, true);
            SetWorktableAttributes(column);
        }

        #region SetWorktableAttributes - method - SetWorktableAttributes
        /// <summary>
        /// Adds worktable styling after the base attributes. Read-only columns with a value list or
        /// a DateTime type display formatted text. Dilution, level name, final concentration and
        /// stability cells are right-aligned. The ISTD concentration column gets an edit button
        /// that shows when the mouse enters.
        /// </summary>
        private void SetWorktableAttributes(UltraGridColumn column)
        {
            if( ts.TraceVerbose )
            {
                Trace.WriteLine (@"Enter - SetWorktableAttrributes", CatEnter);
            }
             
            if (!WorktableGridControl.IsColumnEditable(column))
            {
                // Only non-editable columns are switched, so editable value-list and date columns
                // keep the style the base class gave them.
                if ((column.ValueList != null) ||
                    (typeof(DateTime) == column.PropertyDescriptor.PropertyType))
                {
                    column.CellDisplayStyle = CellDisplayStyle.FormattedText;
                } 
            }
            if (column.PropertyDescriptor.Name == DilutionPropertyDescriptor.ColName)
            {
                column.CellAppearance.TextHAlign = HAlign.Right;
            }
            if (column.PropertyDescriptor.Name == Schema.Batch.LevelName)
            {
                column.CellAppearance.TextHAlign = HAlign.Right;
            }
            if (column.PropertyDescriptor.Name == ISTDConcentrationPropertyDescriptor.ColName)
            {
                column.Style = ColumnStyle.EditButton;
                column.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.OnMouseEnter;
            }
            // These two checks go through GetPropertyName, so flat-view columns are matched by
            // their descriptor's ColumnName. The checks above compare PropertyDescriptor.Name
            // directly.
            if (GetPropertyName(column) == "FinalAverageConcWrapper")
            {
                column.CellAppearance.TextHAlign = HAlign.Right;
            }
            if (GetPropertyName(column) == "Stability")
            {
                column.CellAppearance.TextHAlign = HAlign.Right;
            }

            if( ts.TraceVerbose )
            {
                Trace.WriteLine (@"Finish - SetWorktableAttributes", CatFinish);
            }
        }
        #endregion - method - SetWorktableAttributes

        /// <summary>
        /// Flat view: every column sits in the Batch band, which UpdateFlatTableColumns lays out
        /// without row layout. Nested view: the base class sets up the columns, then each band is
        /// tuned by its key and switched to row layout. Both paths end by rewriting the
        /// concentration captions and the outlier header, which need the column setup done before
        /// them.
        /// </summary>
        protected override void UpdateColumns(UltraGrid grid)
        {
            if (((WorktableGridControl)grid).TableViewMode == TableViewMode.Flat)
            {
                //No Relations for FlatTableView, so use the Batch band
                UltraGridBand dvBand = grid.DisplayLayout.Bands[SchemaConsts.BatchTableName];
                // With row layout off, the flat view's widths are read from column.Width in
                // SaveColumnWidth.
                dvBand.UseRowLayout = false;
                UpdateFlatTableColumns(dvBand);

                dvBand.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.SeparateElement;
            }
            else
            {
                base.UpdateColumns(grid);

                // Batch gets a separate row-selector header. TargetCompound gets a custom sort
                // comparer on the RSD, response and concentration columns. The ISTD band is always
                // hidden in this view. The Peak band is shown only when the batch analysis mode
                // equals AnalysisMode.Null's name, with row-index numbers and custom sorting;
                // otherwise it is hidden.
                foreach (UltraGridBand band in grid.DisplayLayout.Bands)
                {
                    if (band.Key == SchemaConsts.BatchTableName)
                    {
                        band.Override.RowSelectorHeaderStyle = RowSelectorHeaderStyle.SeparateElement;
                    }
                    else if (band.Key == SchemaConsts.RelationFkBatchTargetCompound)
                    {
                        // To set the Sort Comparison
                        if (band.Columns.Exists("ConcentrationRSD"))
                        {
                            // Each column is checked with Exists first, because the band holds
                            // only the columns its schema and extra definitions produced.
                            band.Columns["ConcentrationRSD"].SortComparer = ColumnSortComparer.Instance;
                        }
                        if (band.Columns.Exists("CPSRSD"))
                        {
                            band.Columns["CPSRSD"].SortComparer = ColumnSortComparer.Instance;
                        }
                        if (band.Columns.Exists(AverageRawCountOrCPSPropertyDescriptor.ColName))
                        {
                            band.Columns[AverageRawCountOrCPSPropertyDescriptor.ColName].SortComparer = ColumnSortComparer.Instance;
                        }
                        if (band.Columns.Exists("FinalAverageConcWrapper"))
                        {
                            band.Columns["FinalAverageConcWrapper"].SortComparer = ColumnSortComparer.Instance;
                        }
                    }
                    else if (band.Key == SchemaConsts.RelationTargetCompoundISTDCompoundID)
                    {
                        // Don't need to be shown
                        band.Hidden = true;
                    }
                    else if (band.Key == SchemaConsts.RelationFkTargetCompoundPeak)
                    {
                        //at Null/DataEmpty mode
                        if (m_grid.DataNavigator.GetBatchAnalysisMode == AnalysisMode.Null.ToString())
                        {
                            // Unhide
                            band.Hidden = false;
                            // New row selector state
                            band.Override.RowSelectorNumberStyle = RowSelectorNumberStyle.RowIndex;
                            // To set the Sort Comparison
                            if (band.Columns.Exists(PeakCalcConcPropertyDescriptor.ColName))
                            {
                                band.Columns[PeakCalcConcPropertyDescriptor.ColName].SortComparer = ColumnSortComparer.Instance;
                            }
                            if (band.Columns.Exists(PeakCPSPropertyDescriptor.ColName))
                            {
                                band.Columns[PeakCPSPropertyDescriptor.ColName].SortComparer = ColumnSortComparer.Instance;
                            }
                        }
                        else
                        {
                            // Hide the Peak Band
                            band.Hidden = true;
                        }
                    }
                    // Every band, hidden or not and whatever its key, is put in row layout, which
                    // is why SaveColumnWidth reads ActualCellSize in this view.
                    band.UseRowLayout = true;
                }
            }

            //Change title to the Concentration units names
            this.ConcUnitCaptionConverter();
            //Set the Outlier Column header
            this.SetOulierColumnHeader(grid);
        }

        #region Set Outlier ColumnHeader

        /// <summary>
        /// Turns the outlier summary column into an icon column. The caption is emptied, the
        /// black-and-white flag is centred in the header, cell images are centred and drawn with a
        /// shadow, and the minimum width is 28. A grid without the Batch band or without this
        /// column is left unchanged.
        /// </summary>
        internal void SetOulierColumnHeader(UltraGrid grid)
        {
            if( ts.TraceVerbose )
            {
                Trace.WriteLine (@"Enter - SetOutlierColumnHeader", CatEnter);
            }
             
            if (grid.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
            {
                UltraGridBand band = grid.DisplayLayout.Bands[SchemaConsts.BatchTableName];
                // Batch Band
                if (band.Columns.Exists("_Outlier_Summary_"))
                {
                    UltraGridColumn column = band.Columns["_Outlier_Summary_"];
                    column.MinWidth = 28;
                    column.Header.Caption = string.Empty;
                    column.Header.Appearance.Image = this.m_bmpFlagBW;
                    column.Header.Appearance.ImageHAlign = HAlign.Center;
                    column.CellAppearance.ImageHAlign = HAlign.Center;
                    column.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.ImageWithShadow;
                }
            }

            if( ts.TraceVerbose )
            {
                Trace.WriteLine (@"Finish - SetOutlierColumnHeader", CatFinish);
            }
        }
        #endregion - method - SetOulierColumnHeader

        /// <summary>
        /// Columns of the ISTD band look up value lists under the TargetCompound relation, so the
        /// two bands share lists such as the concentration-units drop-down from InitValueLists. A
        /// column without a worktable descriptor falls back to its band key. In the flat view the
        /// descriptor's BandName is what counts, since every column sits in the Batch band.
        /// </summary>
        protected override string GetBandKeyForValueListSearch(UltraGridColumn column)
        {
            WorktablePropertyDescriptor cp = column.PropertyDescriptor as WorktablePropertyDescriptor;
            string bandName = (cp != null) ? cp.BandName : column.Band.Key;

            if (bandName == SchemaConsts.RelationTargetCompoundISTDCompoundID)
                return SchemaConsts.RelationFkBatchTargetCompound;
            else
                return bandName;
        }

        /// <summary>
        /// Gives a column's name as used for saved widths and name checks: a flat-view descriptor
        /// answers with its ColumnName, other descriptors with the base name.
        /// </summary>
        internal string GetPropertyName(UltraGridColumn column)
        {
            return GetPropertyName(column.PropertyDescriptor);
        }

        protected override string GetPropertyName(PropertyDescriptor property)
        {
            if (property is FlatTablePropertyDescriptor)
            {
                return (((FlatTablePropertyDescriptor)property).ColumnName);
            }
            else
            {
                return base.GetPropertyName(property);
            }
        }

        #region UpdateFlatTableForColumns - method - UpdateFlatTableColumns
        /// <summary>
        /// Updates the visibility, caption, and position of the columns in the specified band.
        /// </summary>
        /// <param name="band"></param>
        private void UpdateFlatTableColumns(UltraGridBand band)
        {
            // Groups are rebuilt from scratch on each call. The band is shown with its own header
            // off and its group headers on.
            band.Groups.Clear();

            band.Hidden = false;
            band.HeaderVisible = false;
            band.GroupHeadersVisible = true;
            
            // To hide empty Groups
            Dictionary<string, bool> emptyIndicatorDic = new Dictionary<string, bool>();

            // First pass: each column with a descriptor gets its sorting and attributes, a
            // visibility decision, a caption, and a place in its group, which is created on first
            // use. emptyIndicatorDic records, per group, whether any column ended up visible; it
            // starts false when the group is created.
            foreach (UltraGridColumn column in band.Columns)
            {
                PropertyDescriptor property = column.PropertyDescriptor;
                if (property != null)
                {
                    // To set the Sort Comparison
                    column.SortComparer = ColumnSortComparer.Instance;

                    // The ColumnState flag keeps this from restyling a column more than once
                    // across calls; UpdateColumnFormat is the way to force it again.
                    UpdateColumnAttributes(column);

                    // Every column with a descriptor must carry a WorktablePropertyDescriptor, and
                    // BandConfigs must contain its BandName, or the cast or the indexer fails.
                    WorktablePropertyDescriptor worktableProperty = (WorktablePropertyDescriptor)property;
                    BandConfig config = BandConfigs[worktableProperty.BandName];

                    // Peak Reject columns are hidden at this stage. The replicate ordering below
                    // can show them again beside their related column when ShowIRRejectColumn is
                    // on.
                    if ((worktableProperty.BandName == SchemaConsts.RelationFkTargetCompoundPeak)
                        && (worktableProperty.ColumnName == Schema.Peak.Reject))
                    {
                        column.Hidden = true;
                    }
                    else if (config.IsColumnHidden(worktableProperty.ColumnName)
                        || !config.IsColumnVisible(worktableProperty.ColumnName))
                    {
                        // A column marked hidden in its originating band config, or missing from
                        // that band's visible list, stays hidden for every compound.
                        column.Hidden = true;
                    }
                    else if (SchemaConsts.BatchTableName != worktableProperty.BandName &&
                            (worktableProperty is FlatTablePropertyDescriptor))
                    {
                        // shows matched TuneStep Column
                        if (m_grid.SingleCompoundView)
                        {
                            // for Single View
                            column.Hidden =
                                !(((FlatTablePropertyDescriptor)worktableProperty).IsCompoundRelated(m_grid.DataNavigator.CompoundKey));
                        }
                        else
                        {
                            // for Survey View
                            column.Hidden = !(((FlatTablePropertyDescriptor)worktableProperty).MatchesTuneStep(
                                                                                                m_grid.DataNavigator.TuneStepFilter));
                        }
                    }
                    else
                    {
                        // Batch columns, and non-flat descriptor columns that passed the config
                        // checks, are always shown here. Compound columns, handled just above,
                        // show only for the navigator's current compound in single-compound view,
                        // or only for a matching tune step in survey view.
                        column.Hidden = false;
                    }

                    // Custom caption
                    if (((worktableProperty is FlatTablePropertyDescriptor) &&
                         (((FlatTablePropertyDescriptor)worktableProperty).IsReplicateCategory)))
                    {
                        // Replicate columns take a per-replicate caption from their descriptor
                        // instead of the caption shared in the band config.
                        column.Header.Caption =
                            ((FlatTablePropertyDescriptor)worktableProperty).RepColumnCaption;
                    }
                    else
                    {
                        column.Header.Caption = config.GetColumnCaption(worktableProperty.ColumnName);
                    }

                    if (!band.Groups.Exists(worktableProperty.GroupName))
                    {
                        // A group is keyed by the descriptor's GroupName and gets its caption
                        // once, from the first column that names it.
                        band.Groups.Add(worktableProperty.GroupName, worktableProperty.GroupCaption);

                        // Till this time, true/false is not set correctly.
                        emptyIndicatorDic.Add(worktableProperty.GroupName, false);
                    }
                    column.Group = band.Groups[worktableProperty.GroupName];

                    if (!column.Hidden)
                    {
                        // Not Empty Group
                        emptyIndicatorDic[worktableProperty.GroupName] = true;
                    }
                }
            }

            // hidden empty groups
            foreach (UltraGridGroup group in band.Groups)
            {
                // Second pass: a group with no visible column is hidden. The Batch group's header
                // is fixed according to LockSampleColumns.
                group.Hidden = !emptyIndicatorDic[group.Key];
                group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Group;
                if (SchemaConsts.BatchTableName == group.Key)
                {
                    group.Header.Fixed = m_grid.LockSampleColumns;
                }

                //To get the UltraGridColumn order in each related Group
                Dictionary<string, UltraGridColumn> columnDicInGroup = new Dictionary<string, UltraGridColumn>();
                // Builds each group's column order. A plain column maps one name to one column,
                // while replicate columns that share a ColumnName are gathered into a single list
                // under that name. bandName ends as the band of the last visible column seen, and
                // it selects the BandConfig that orders the names.
                List<string> columnList = new List<string>();
                string bandName = null;
                //The relative Replicate column dic by Column Name
                Dictionary<string, List<UltraGridColumn>> replicateColumnDicInGroup = new Dictionary<string, List<UltraGridColumn>>();

                foreach (UltraGridColumn column in group.Columns)
                {
                    if (!column.Hidden)
                    {
                        WorktablePropertyDescriptor property = (WorktablePropertyDescriptor)column.PropertyDescriptor;
                        string columnName = property.ColumnName;
                        bandName = property.BandName;

                        if (property is FlatTablePropertyDescriptor)
                        {
                            FlatTablePropertyDescriptor flatTableProp = (FlatTablePropertyDescriptor)property;
                            // shows the matched Replicate
                            if (flatTableProp.IsReplicateCategory)
                            {
                                // Make the Replicate Column Dic
                                if (!columnDicInGroup.ContainsKey(columnName))
                                {
                                    // Replicate copies share a ColumnName, so only the first
                                    // becomes that name's entry in columnDicInGroup and
                                    // columnList, while every copy goes into its replicate list.
                                    columnDicInGroup.Add(columnName, column);
                                    columnList.Add(columnName);
                                }
                                if (!replicateColumnDicInGroup.ContainsKey(columnName))
                                {
                                    replicateColumnDicInGroup.Add(columnName, new List<UltraGridColumn>());
                                }

                                replicateColumnDicInGroup[columnName].Add(column);

                                continue;
                            }
                        }
                        
                        // Plain column names must be unique among the visible columns of a group,
                        // because Add throws on a repeated key.
                        columnDicInGroup.Add(columnName, column);
                        columnList.Add(columnName);
                    }
                }

                // A group with no visible column leaves bandName null and is not reordered.
                if (bandName != null)
                {
                    // Names follow the band config's column order, so each group mirrors the order
                    // kept for the band the columns come from.
                    columnList.Sort((x, y) => BandConfigs[bandName].CompareColumnOrder(x, y));

                    // When the multi Replicate column does not exist in a Group
                    if (replicateColumnDicInGroup.Count == 0)
                    {
                        // Without replicates, each column's VisiblePosition becomes its index in
                        // the sorted list. For example, the sorted list [Conc, RSD] puts Conc at 0
                        // and RSD at 1.
                        for (int j = columnList.Count - 1; j >= 0; j--)
                        {
                            columnDicInGroup[columnList[j]].Header.VisiblePosition = j;
                        }
                    }
                    else
                    {
                        // With replicates, positions run on across names and, within a name,
                        // across that name's replicate columns sorted by key. For the first name
                        // only, each replicate's related Reject column, when shown, is placed just
                        // before it. Example: names [CPS, Conc] with replicates R1 and R2 and
                        // reject columns shown give reject R1 at 0, CPS R1 at 1, reject R2 at 2,
                        // CPS R2 at 3, Conc R1 at 4 and Conc R2 at 5.
                        int visiblePosition = 0;
                        for (int columnCnt = 0; columnCnt < columnList.Count; columnCnt++)
                        {
                            // generic code for replicate column sorting
                            replicateColumnDicInGroup[columnList[columnCnt]].Sort((col1, col2) => CompareUltraGridColumnOrder(col1, col2));

                            foreach (UltraGridColumn relativeColumn in replicateColumnDicInGroup[columnList[columnCnt]])
                            {
                                if (columnCnt == 0)
                                {
                                    FlatTablePropertyDescriptor flatProperty = (FlatTablePropertyDescriptor)relativeColumn.PropertyDescriptor;
                                    foreach (UltraGridColumn gridColumn in relativeColumn.Group.Columns)
                                    {
                                        if (flatProperty.IsRelatedRejectColumn(gridColumn))
                                        {
                                            // Reject visibility follows ShowIRRejectColumn. A
                                            // related column that stays hidden does not end the
                                            // search; the first shown one is positioned and ends
                                            // it.
                                            gridColumn.Hidden = !m_grid.ShowIRRejectColumn;
                                            if (!gridColumn.Hidden)
                                            {
                                                // The Reject column is located immediately before the related column.
                                                gridColumn.Header.VisiblePosition = visiblePosition++;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // Each replicate column takes the next position after any reject
                                // column just placed for it.
                                relativeColumn.Header.VisiblePosition = visiblePosition++;
                            }
                        }
                    }
                }
            }
            // To improve the group position
            if (!m_grid.SingleCompoundView)
            {
                // Groups are arranged by compound only in survey view. Single-compound view keeps
                // the order in which the groups were created.
                SortGroupsVisiblePosition(band);
            }

            // To color Groups
            GroupsColoring(band);
        }

        // Comparer for UltraGridColumn
        private int CompareUltraGridColumnOrder(UltraGridColumn c1, UltraGridColumn c2)
        {
            // Orders replicate columns by their grid key using string CompareTo, which is
            // culture-sensitive.
            return c1.Key.CompareTo(c2.Key);
        }

        /// <summary>
        /// Moves the compound groups into the navigator's filtered compound order. Compounds are
        /// visited from last to first, and each matching group is moved to position 1, so every
        /// later move lands ahead of the earlier ones while the group at position 0 stays first.
        /// Example: compounds A and B with groups A1 and B1: B1 goes to 1, then A1 goes to 1,
        /// giving [first group, A1, B1].
        /// </summary>
        private void SortGroupsVisiblePosition(UltraGridBand band)
        {
            CompoundKey[] compoundKeys = m_grid.DataNavigator.GetFilteredCompounds();
            for (int number = compoundKeys.Length - 1; number >= 0; number--)
            {
                List<UltraGridGroup> targetGroupList = new List<UltraGridGroup>();
                for (int j = 0; j < band.Groups.Count; j++)
                {
                    UltraGridColumn firstVisibleColumn = null;
                    UltraGridGroup group = band.Groups[j];
                    if (group.Columns.Count != 0)
                    {
                        firstVisibleColumn = group.Columns[0];
                        // A group is matched to a compound by its first column (index 0, hidden or
                        // not). Only flat descriptors are checked, so other groups are never moved
                        // here.
                        if (firstVisibleColumn.PropertyDescriptor is FlatTablePropertyDescriptor)
                        {
                            FlatTablePropertyDescriptor property = (FlatTablePropertyDescriptor)firstVisibleColumn.PropertyDescriptor;
                            if (property.IsCompoundRelated(compoundKeys[number]))
                            {
                                targetGroupList.Add(group);
                            }
                        }
                    }
                }
                // Within a compound, groups are visited in reverse so that the first in band order
                // ends up first.
                for (int j = targetGroupList.Count - 1; j >= 0; j--)
                {
                    targetGroupList[j].Header.VisiblePosition = 1;
                }
            }
        }

        /// <summary>
        /// Shades the groups of every other filtered compound. Indices 0, 2, 4 and so on pass the 1
        /// != number % 2 test, so with compounds A, B and C the groups of A and C get the light
        /// colour and B's keep the default. The Batch group is never shaded, nor is any group whose
        /// first column lacks a flat descriptor.
        /// </summary>
        private void GroupsColoring(UltraGridBand band)
        {
            Color lightGray = GridConfiguration.flatCellColor;

            // In survey view the groups have just been arranged in this same compound order, so
            // the shading alternates along the visible groups.
            CompoundKey[] compoundKeys = m_grid.DataNavigator.GetFilteredCompounds();
            for (int number = 0; number < compoundKeys.Length; number++)
            {
                if (1 != number % 2)
                {
                    foreach (UltraGridGroup group in band.Groups)
                    {
                        if (group.Columns.Count != 0)
                        {
                            UltraGridColumn firstVisibleColumn = group.Columns[0];
                            FlatTablePropertyDescriptor property = firstVisibleColumn.PropertyDescriptor as FlatTablePropertyDescriptor;
                            if ((property != null) && (!(property.GroupName == SchemaConsts.BatchTableName)) && (property.IsCompoundRelated(compoundKeys[number])))
                            {
                                group.CellAppearance.BackColor = lightGray;
                            }
                        }    
                    }
                }
            }
        }
        #endregion - method - UpdateFlatTableColumns
        #region ShowOutlierColumns

        /// <summary>
        /// For each flag filter that is enabled and available for the current batch, adds its
        /// column to the visible list of its relation's band unless it is already there, so the
        /// column for an active check ends up in the list. Filters whose relation has no band
        /// config are skipped. Only BandConfigs change here.
        /// </summary>
        internal void ShowOutlierColumns()
        {
            FlagFilterManager flagMan = this.m_grid.FlagFilterManager;
            PresentationState presState = this.m_grid.DataNavigator.PresentationState;
            for (int j = 0, count = flagMan.Count; j < count; j++)
            {
                IFlagFilter ff = flagMan[j];

                // Availability is tested against the presentation state's batch dataset and batch
                // id, so a filter that does not apply to the current batch adds nothing.
                if ((ff.Available(presState.Context.BatchDataSet, presState.BatchId)) && (ff.Enabled))
                {

                    string relationName = ff.RelationName;
                    string columnName = ff.ColumnName;

                    if (Contains(relationName))
                    {
                        BandConfig bandConfig = this[relationName];
                        if (!bandConfig.IsColumnVisible(columnName))
                        {
                            List<string> columnNames = new List<string>(bandConfig.GetVisibleColumnNames());
                            columnNames.Add(columnName);
                            bandConfig.SetVisibleColumnNames(columnNames);
                        }

                        // FlatTable is created from BatchTargetCompound, so the ISTD band needs the column as well
                        if (SchemaConsts.RelationFkBatchTargetCompound == ff.RelationName)
                        {
                            // The ISTD band is read without a Contains check, so it must exist
                            // whenever the TargetCompound band does, as SetDefault arranges.
                            bandConfig = this[SchemaConsts.RelationTargetCompoundISTDCompoundID];
                            if (!bandConfig.IsColumnVisible(columnName))
                            {
                                List<string> columnNames = new List<string>(bandConfig.GetVisibleColumnNames());
                                columnNames.Add(columnName);
                                bandConfig.SetVisibleColumnNames(columnNames);
                            }
                        }
                    }
                }
            }
        }
        #endregion - method - ShowOutlierColumns

        internal bool OpenOnce
        {
            set
            {
                m_openOnce = value;
            }
        }

        #region ApplyTo - method - ApplyTo
        /// <summary>
        /// After the base applies the layout, a data source that is a TableViewBase is told that
        /// the configuration has been applied. Other data sources get no notice.
        /// </summary>
        public override void ApplyTo(UltraGrid grid)
        {
            base.ApplyTo(grid);
            TableViewBase view = m_grid.DataSource as TableViewBase;
            if (view != null)
            {
                view.OnConfigApplied();
            }
        }
        #endregion - method - ApplyTo
        #region InitValueLists
        /// <summary>
        /// After the base lists, adds a drop-down list built from the ConcentrationUnits enum for
        /// the concentration-units column of the TargetCompound relation.
        /// GetBandKeyForValueListSearch lets the ISTD band use the same list.
        /// </summary>
        protected override void InitValueLists(ValueListSet valueLists)
        {
            base.InitValueLists(valueLists);
            // TargetCompound

            // Adds the dropdown list for the Concentration Units
            string relationName, propertyName;
            Type enumType;
            ColumnStyle columnStyle;

            {
                relationName = SchemaConsts.RelationFkBatchTargetCompound;
                propertyName = Schema.TargetCompound.ConcentrationUnits;
                enumType = typeof(ConcentrationUnits);
                columnStyle = ColumnStyle.DropDownList;
                SetupEnumValueList(valueLists, SchemaConsts.TargetCompoundTableName, relationName, propertyName, enumType, columnStyle);
            }
        }
        #endregion

        #region ConcUnitCaptionConverter
        ////Concentration Unit column
        internal void ConcUnitCaptionConverter()
        {
            // Appends each compound's concentration unit to its final-concentration column header
            // in the flat view. It is skipped in SelectedPeptides view and when there is no Batch
            // band. The base caption comes from the band config of the first wrapper column found;
            // for example, caption "Final Conc" with unit "ppb" becomes "Final Conc [ ppb ]". A
            // compound with an empty unit has its column width restored instead.
            List<UltraGridColumn> columnList = new List<UltraGridColumn>();
            string headerCaptionText = string.Empty;
            bool isReported = false;

            if (m_grid.TableViewMode == TableViewMode.SelectedPeptides)
                return;
            // if not exist batch band, return
            if (!m_grid.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
            {
                return;
            }

            foreach (UltraGridColumn column in m_grid.DisplayLayout.Bands[SchemaConsts.BatchTableName].Columns)
            {
                // The nested view's batch columns are the table's own (no worktable descriptor):
                // only the flat view has concentration columns to caption.
                WorktablePropertyDescriptor worktableProperty = column.PropertyDescriptor as WorktablePropertyDescriptor;
                if (worktableProperty != null)
                {
                    // isReported marks that the base caption has been taken; later wrapper columns
                    // are only collected.
                    if (worktableProperty.ColumnName == "FinalAverageConcWrapper")
                    {
                        if (isReported)
                        {
                            columnList.Add(column);
                        }
                        else
                        {
                            BandConfig bandConfig = BandConfigs[worktableProperty.BandName];
                            columnList.Add(column);
                            headerCaptionText = bandConfig["FinalAverageConcWrapper"].Caption;
                            isReported = true;
                        }
                    }
                }
            }
            // There is nothing to do when no wrapper column was found or its caption is empty.
            if (string.IsNullOrEmpty(headerCaptionText) || columnList.Count == 0 || !isReported)
            {
                return;
            }

            // Without filtered compounds there are no units to pair with columns.
            CompoundKey[] compoundKeys = m_grid.DataNavigator.GetFilteredCompounds();
            if (compoundKeys.Length == 0)
            {
                return;
            }

            try
            {
                // Each compound claims the first remaining column whose RowPathName equals the
                // path built from its key. The claimed column is removed, so a later compound
                // cannot match it again.
                foreach (CompoundKey compoundKey in compoundKeys)
                {
                    // Concentration Unit
                    string labelNameText = compoundKey.FQConcUnitForDisplay;
                    string rowPathName = FlatTableTargetCompoundRowPath.RowPathNameCreater(compoundKey);
                    bool isPassCondition = false;
                    UltraGridColumn exitGridColumn = null;

                    foreach (UltraGridColumn column in columnList)
                    {
                        FlatTablePropertyDescriptor property = column.PropertyDescriptor as FlatTablePropertyDescriptor;
                        if (property != null)
                        {
                            string reportRowPathName = property.RowPathName;
                            // When RowPath matches
                            if (reportRowPathName == rowPathName)
                            {
                                // When Concentration Unit is empty, restores the saved width
                                if (string.IsNullOrEmpty(labelNameText) || (labelNameText.Length == 0))
                                {
                                    // The width comes from the value saved under the column's
                                    // property name, as SaveColumnWidth writes it.
                                    column.Width = WorktableConfiguration.GetColumnWidth(GetPropertyName(column));
                                }
                                else
                                {
                                    StringBuilder buffer = new StringBuilder(headerCaptionText);
                                    buffer.AppendFormat(@" [ {0} ]", labelNameText);
                                    column.Header.Caption = buffer.ToString();
                                    // The column is auto-resized after the caption change so that
                                    // it fits the longer header.
                                    column.PerformAutoResize(PerformAutoSizeType.None, true);
                                }
                                isPassCondition = true;
                                exitGridColumn = column;
                                break;
                            }
                        }
                    }
                    // exit mapped column
                    if (isPassCondition && exitGridColumn != null)
                    {
                        if (columnList.Contains(exitGridColumn))
                        {
                            columnList.Remove(exitGridColumn);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (ts.TraceError)
                {
                    Trace.WriteLine(e.Message, CatError);
                }
            }
        }
        #endregion - method - ConcUnitCaptionConverter

        #region ColumnCaptionConverter
        /// <summary>
        /// Copies captions from BandConfigs onto the grid's existing outlier summary, averaged
        /// response and stability columns; missing bands and columns are skipped.
        /// SetOulierColumnHeader runs right after the outlier caption is set and empties it again,
        /// so that header keeps showing only the flag image.
        /// </summary>
        internal void ColumnCaptionConverter()
        {
            UltraGridBand band = null;
            UltraGridColumn column = null;
            BandConfig config = null;

            // Outlier Summary column
            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
            {
                band = m_grid.DisplayLayout.Bands[SchemaConsts.BatchTableName];

                // Outlier Summary
                if (band.Columns.Exists("_Outlier_Summary_"))
                {
                    column = band.Columns["_Outlier_Summary_"];
                    config = BandConfigs[SchemaConsts.BatchTableName];
                    column.Header.Caption = config["_Outlier_Summary_"].Caption;
                    SetOulierColumnHeader(m_grid);
                }
            }

            if (m_grid.DisplayLayout.Bands.Exists(SchemaConsts.RelationFkBatchTargetCompound))
            {
                band = m_grid.DisplayLayout.Bands[SchemaConsts.RelationFkBatchTargetCompound];

                // Average Raw Count Or CPS column
                if (band.Columns.Exists(Schema.TargetCompound.AverageRawCountOrCPS))
                {
                    column = band.Columns[Schema.TargetCompound.AverageRawCountOrCPS];
                    config = BandConfigs[SchemaConsts.RelationFkBatchTargetCompound];
                    column.Header.Caption = config[Schema.TargetCompound.AverageRawCountOrCPS].Caption;
                }

                // Stability column
                if (band.Columns.Exists("Stability"))
                {
                    column = band.Columns["Stability"];
                    config = BandConfigs[SchemaConsts.RelationFkBatchTargetCompound];
                    column.Header.Caption = config["Stability"].Caption;
                }
            }
        }
        #endregion - method - ColumnCaptionConverter

        #region SetCaptionToConfig
        /// <summary>
        /// Refreshes the mode-dependent captions in BandConfigs, not on grid columns;
        /// ColumnCaptionConverter pushes them to the grid. The outlier and stability captions
        /// depend on whether QC checking is on, and the response caption depends on the batch
        /// analysis mode.
        /// </summary>
        internal void SetCaptionToConfig()
        {
            _SetOutlierCaption();
            _SetResponseCaption();
            _SetStabilityCaption();
        }
        #endregion

        #region _SetOutlierCaption
        /// <summary>
        /// The Batch band config must already hold the outlier summary column added in SetDefault,
        /// since the indexer is used without checks.
        /// </summary>
        private void _SetOutlierCaption()
        {
            BandConfig config = BandConfigs[SchemaConsts.BatchTableName];
            config["_Outlier_Summary_"].Caption = GridConfiguration.GetOutlierCaption(m_grid.DataNavigator.PresentationState.QCCheckOn);
        }
        #endregion - method - _SetOutlierCaption

        #region _SetResponseCaption
        /// <summary>
        /// The same response caption is written to both the TargetCompound and ISTD bands, so their
        /// headings agree.
        /// </summary>
        private void _SetResponseCaption()
        {
            string caption = GridConfiguration.GetResponseCaption(m_grid.DataNavigator.GetBatchAnalysisMode);

            BandConfig config = BandConfigs[SchemaConsts.RelationFkBatchTargetCompound];
            config[Schema.TargetCompound.AverageRawCountOrCPS].Caption = caption;

            config = BandConfigs[SchemaConsts.RelationTargetCompoundISTDCompoundID];
            config[Schema.TargetCompound.AverageRawCountOrCPS].Caption = caption;
        }
        #endregion - method - _SetResponseCaption

        #region _SetStabilityCaption
        /// <summary>
        /// The stability caption is written to both the TargetCompound and ISTD bands, which
        /// SetDefault gives a Stability column.
        /// </summary>
        private void _SetStabilityCaption()
        {
            string caption = GridConfiguration.GetStabilityCaption(m_grid.DataNavigator.PresentationState.QCCheckOn);

            BandConfig config = BandConfigs[SchemaConsts.RelationFkBatchTargetCompound];
            config["Stability"].Caption = caption;

            config = BandConfigs[SchemaConsts.RelationTargetCompoundISTDCompoundID];
            config["Stability"].Caption = caption;
        }
        #endregion - method - _SetStabilityCaption

        #endregion - method - public method
    }
}
