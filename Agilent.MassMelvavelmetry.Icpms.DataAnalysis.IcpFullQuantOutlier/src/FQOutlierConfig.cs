using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FQSchema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Grid;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
   {
   /// <summary> Configuration for the outlier table grid </summary>
   internal class FQOutlierConfig : GridConfigBase
      {

      #region -- Diagnostic Trace Categories --
      //=======================================

      /// <summary> Base Trace Category </summary>
      private const string CatBase   = "FQOutlierConfig";
      /// <summary>Trace category for entering a method</summary>
      private const string CatEnter  = "[ENTER] " + CatBase;
      /// <summary>Trace category for finish in a method</summary>
      private const string CatFinish = "[FINISH] " + CatBase;
      /// <summary>Trace category for error in a method</summary>
      private const string CatError = "[ERROR] " + CatBase;
      /// <summary>Trace category for verbose in a method</summary>
      private const string CatVerbose = "[VERBOSE] " + CatBase;

      #endregion Diagnostic Trace Categories


      /// <summary> The grid that created us. </summary>
      private FQOutlierTableGridControl m_grid;

      /// <summary> The flag image for the Select Outlier column. </summary>
      private System.Drawing.Bitmap     m_bmpFlagSO;


      /// <summary> Creates the configuration for the given grid. </summary>
      internal FQOutlierConfig(FQOutlierTableGridControl grid)
         {
         m_grid      = grid;
         // The shared resource bitmap is cloned so that MakeTransparent and the Dispose call below
         // act on this instance's own copy.
         m_bmpFlagSO = Properties.Resources.SelectOutlier.Clone() as System.Drawing.Bitmap;
         // Magenta pixels in the flag image become transparent, so only the flag shows on the
         // header.
         m_bmpFlagSO.MakeTransparent(System.Drawing.Color.Magenta);
         }


      #region -- Disposal methods --
      //=======================================

      /// <summary>Dispose of the object and release its resources.</summary>
      protected override void Dispose(
         bool disposing)
         {
         if (disposing && m_bmpFlagSO != null)
            {
            m_bmpFlagSO.Dispose();
            m_bmpFlagSO = null;
            }
         base.Dispose(disposing);
         }

      #endregion Disposal methods


      #region -- Configuration Methods --
      //=======================================

      /// <summary> 
      /// Creates a copy of the object. 
      /// </summary>     
      public override GridConfigBase Clone()
         {
         // The clone is bound to the same grid; CopyFrom then carries over the band settings.
         FQOutlierConfig clonedObj = new FQOutlierConfig(m_grid);
         clonedObj.CopyFrom(this);
         return clonedObj;
         }

      /// <summary>
      /// Set the default configuration settings.
      /// </summary>
      /// <param name="readConfig">If true, read the configuration settings
      /// from the user's configuration file. Otherwise, use the hardcoded
      /// defaults.</param>
      public override void SetDefault(
         bool readConfig)
         {
         // Existing band configs are cleared first, so the Add below does not hit a duplicate key
         // when defaults are reset.
         Clear();

         using (FQOutlierDataSet outlierds = new FQOutlierDataSet())
            {
            BandConfig band = new BandConfig(FQOutlier.FQOutlierTableName);

            // The data set is used only to supply the table schema, and is disposed once the band
            // has been built from it.
            band.SetDefault("MethodTablePane", this, outlierds.Tables[FQOutlier.FQOutlierTableName], readConfig, null);

            this.BandConfigs.Add(band.Name, band);
            }

         // Visible columns are applied after the band is added, because ReadVisibleColumns looks
         // the band up by table name.
         ReadVisibleColumns(readConfig);
         }


      /// <summary>
      /// Reset visible columns: default list or read from the user configuration file 
      /// </summary>
      /// <param name="readConfig">read visible column list from configuration file or use default list</param>
      internal void ReadVisibleColumns(
         bool readConfig)
         {
         BandConfig band = this.BandConfigs[FQOutlier.FQOutlierTableName];
         // With readConfig false, the hardcoded list gives the default visible columns for range
         // outlier editing.
         string[] visibleColumns = readConfig ? MethodTableConfiguration.GetVisibleColumns(band.Name, MethodEditTaskMode.RangeOutlier) : 
            new string[] {FQOutlier.OutlierEnabled, 
                          FQOutlier.OutlierType, 
                          FQOutlier.MinimumValue, 
                          FQOutlier.MaximumValue, 
                          FQOutlier.Reference, };

         band.SetVisibleColumnNames(visibleColumns);
         
         }
      #endregion -- Configuration Methods --


      #region -- Column Methods --
      //=======================================
      
      /// <summary>
      /// Update columns 
      /// </summary>
      protected override void UpdateColumns(
         Infragistics.Win.UltraWinGrid.UltraGrid grid)
         {
         // The band is taken from the grid held by this config, not from the grid argument.
         UltraGridBand band = m_grid.DisplayLayout.Bands[FQOutlier.FQOutlierTableName];

         _UpDateColumns(band);

         // Set the select outlier column's image for the header.
         if (band.Columns.Exists(FQOutlier.OutlierEnabled))
            {
            UltraGridColumn column = band.Columns[FQOutlier.OutlierEnabled];
            column.Header.Appearance.Image       = m_bmpFlagSO;
            column.Header.Appearance.ImageHAlign = HAlign.Center;
            }
         }


      private void _UpDateColumns(
         UltraGridBand band)
         {
         #region -- ----------------------- --
         Trace.WriteLineIf(ts.TraceVerbose, "Enter - _UpdateColumns", CatEnter);
         #endregion

         // Groups are rebuilt from scratch on every update, so stale groups and their visibility
         // do not carry over.
         band.Groups.Clear();

         band.Hidden = false;
         // Only group headers and column headers show; the band-level header is hidden.
         band.HeaderVisible = false; // Hide level 1 headers (prop type)
         band.GroupHeadersVisible = true;
         Dictionary<string, bool> groupVisible = new Dictionary<string, bool>();

         // Create groups and update the captions of the columns
         foreach (UltraGridColumn column in band.Columns)
            {
            PropertyDescriptor pd = column.PropertyDescriptor;
            // Columns without a property descriptor are skipped and keep their current group,
            // caption and visibility.
            if (pd != null)
               {
               // save an object reference for better performance
               column.SortComparer = ColumnSortComparer.Instance;
               UpdateColumnAttributes(column);

               // Every bound column is assumed to carry an OutlierPropertyDescriptorBase; any
               // other descriptor type makes this cast throw and stops the whole column update.
               OutlierPropertyDescriptorBase mpd = (OutlierPropertyDescriptorBase) pd;
               BandConfig configBand = this.BandConfigs[mpd.BandName];

               // A column shows only if the config neither marks it hidden nor leaves it out of
               // the visible list.
               if (configBand.IsColumnHidden(mpd.ColumnName) || !configBand.IsColumnVisible(mpd.ColumnName))
                  {
                  column.Hidden = true;
                  }
               else
                  {
                  column.Hidden = false;
                  }

               column.Header.Caption = configBand.GetColumnCaption(mpd.ColumnName);

               if (!band.Groups.Exists(mpd.GroupName))
                  {
                  band.Groups.Add(mpd.GroupName, mpd.GroupCaption);
                  // A group starts as hidden and becomes visible once any column in it is visible.
                  groupVisible.Add(mpd.GroupName, false);
                  }

               column.Group = band.Groups[mpd.GroupName];

               if (!column.Hidden)
                  {
                  groupVisible[mpd.GroupName] = true;
                  }
               }
            }

         // Update the groups
         foreach (UltraGridGroup group in band.Groups)
            {
            // A group whose columns are all hidden is hidden too, so no empty header shows; every
            // key is present because each group was added in the loop above together with its
            // entry.
            group.Hidden = !groupVisible[group.Key];

            group.Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;

            Dictionary<string, UltraGridColumn> columnByName = new Dictionary<string, UltraGridColumn>();
            List<string> visibleColumnNameList = new List<string>();
            string bandName = null;

            foreach (UltraGridColumn column in group.Columns)
               {
               if (!column.Hidden)
                  {
                  OutlierPropertyDescriptorBase mpd = (OutlierPropertyDescriptorBase) column.PropertyDescriptor;
                  string columnName = mpd.ColumnName;

                  bandName = mpd.BandName;

                  columnByName.Add(columnName, column);
                  visibleColumnNameList.Add(columnName);
                  }
               }

            // bandName stays null when every column in the group is hidden, and then no ordering
            // is done for that group.
            if (bandName != null)
               {
               // Sort visible names by config order
               visibleColumnNameList.Sort(this.BandConfigs[bandName].CompareColumnOrder);

               // adjust column position 
               for (int index = visibleColumnNameList.Count - 1; index >= 0; index--)
                  {
                  columnByName[visibleColumnNameList[index]].Header.VisiblePosition = index;
                  }
               }
            } // for each group

         // adjust group position

         foreach (UltraGridGroup group in band.Groups)
            {
            if (group.Key == OutlierEnabledPropertyDescriptor.GroupKey)
               {
               // Fixed group order: outlier type first (0), the enable flag second (1), the
               // table's own group third (2); other groups keep the position the grid gives them.
               group.Header.VisiblePosition = 1;
               }
            else if (group.Key == FQOutlier.FQOutlierTableName)
               {
               group.Header.VisiblePosition = 2;
               }
            else if (group.Key == OutlierTypePropertyDescriptor.GroupKey)
               {
               group.Header.VisiblePosition = 0;
               }
            }

         #region -- ------------------------ --
         Trace.WriteLineIf(ts.TraceVerbose, "Finish - _UpdateColumns", CatFinish);
         #endregion
         }

      #endregion -- Column Methods --


      #region -- ValueList Methods --

      /// <summary>
      /// Initialize the value lists. Read the grid columns to determine
      /// which value lists are necessary and what values are already available.
      /// </summary>
      protected override void InitValueLists(
         ValueListSet valueLists)
         {
         base.InitValueLists(valueLists);

         bool hasRef = valueLists.Contains(FQOutlier.FQOutlierTableName, FQOutlier.Reference);

         // The reference list is built only when the base setup did not already supply it.
         if (!hasRef)
            {
            SetupReferenceValueList(valueLists);
            }
         }


      private void SetupReferenceValueList(
         ValueListSet valueLists)
         {
         #region -- ----------------------- --
         Trace.WriteLineIf(ts.TraceVerbose, "Enter - SetupReferenceValueList", CatEnter);
         #endregion

         // Checked again so the method can also be called on its own without adding a second list.
         if (!valueLists.Contains(FQOutlier.FQOutlierTableName, FQOutlier.Reference))
            {
            valueLists.Add(FQOutlier.FQOutlierTableName, FQOutlier.Reference, 
               new ValueList());

            valueLists.SetColumnStyle(FQOutlier.FQOutlierTableName, 
                                      FQOutlier.Reference, 
                                      ColumnStyle.DropDownList);
            }

         ValueList valueList = valueLists.GetValueList(FQOutlier.FQOutlierTableName, FQOutlier.Reference);

         // The items are cleared so repeated setup leaves exactly one entry in the list.
         valueList.ValueListItems.Clear();

         ValueListItem valueListItem = new ValueListItem();

         // The only choice offered is ReferenceComboItem.Always, shown with the "none" reference
         // caption.
         valueListItem.DataValue = ReferenceComboItem.Always;
         valueListItem.DisplayText = Properties.Resources.Caption_NoneRef;
         valueList.ValueListItems.Add(valueListItem);


         #region -- ------------------------ --
         Trace.WriteLineIf(ts.TraceVerbose, "Finish - SetupReferenceValueList", CatFinish);
         #endregion
         }

      #endregion -- ValueList Methods --
      }
   }
