/*
 * Keeps an in-memory table that maps full-quant outlier categories (OutlierColumns values) to
 * their display captions and to their enabled flags, loaded from WorktableConfiguration.
 * GetInstance creates one shared converter, and its constructor fills that table at once.
 * Caption-based calls (GetOutlierEnabeld, SetOutlierEnabled, GetQuantitaionDataSetColumn) first
 * resolve the caption to a category through GetOutlierColumnsFrom. Enabled changes stay in the
 * cache until ApplyOutlierEnabled writes them back to the configuration. Disposing clears the
 * shared reference, so the next GetInstance reloads everything.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.FQSchema;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// A lazily created shared instance; callers get it from GetInstance rather than a public
    /// constructor.
    /// </summary>
    internal class OutlierConverter : IDisposable
    {
        #region Constant
        private const string CatBase = "OutlierConverter";
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatWarning = "[WARNING] " + CatBase;
        /// <summary>
        /// The shared instance and its flag are static, so they are shared by every caller in the
        /// process; both are set by the constructor and cleared by Dispose.
        /// </summary>
        private static OutlierConverter outlierConverter;
        private static bool instance_flag = false;
        #endregion Constant

        #region Field
        /// <summary>
        /// One Item per enum value that the configuration marks as an FQ outlier, in enum order;
        /// lookups scan it linearly and return the first match.
        /// </summary>
        private List<Item> m_table;
        /// <summary>
        /// Cached enabled flag per registered category; SetOutlierEnabled changes only this cache,
        /// not the configuration.
        /// </summary>
        private Dictionary<OutlierColumns, bool> m_outlierEnebled;
        #endregion Field

        #region Constructer
        /// <summary>
        /// Publishes itself as the shared instance before loading the table, so the instance is
        /// registered even while RegistTable reads the configuration.
        /// </summary>
        private OutlierConverter()
        {
            outlierConverter = this;
            instance_flag = true;

            RegistTable();
        }
        #endregion Constructer

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the shared instance of the converter.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged
        /// resources, false to release unmanaged resources only. </param>
        protected virtual void Dispose(bool disposing)
        {
            // Clearing the static reference and flag on any instance makes the next GetInstance
            // build a new converter that reloads captions and flags.
            if (disposing && null != outlierConverter)
            {
                outlierConverter = null;
                instance_flag = false;
            }
        }

        #region Method

        #region Static Method
        /// <summary>
        /// Creates the converter only when the flag is false; otherwise every call returns the same
        /// object.
        /// </summary>
        internal static OutlierConverter GetInstance()
        {
            if (!instance_flag)
            {
                outlierConverter = new OutlierConverter();
            }

            return outlierConverter;
        }
        #endregion Static Method

        /// <summary>
        /// Walks every OutlierColumns value and keeps only those WorktableConfiguration.IsFQOutlier
        /// accepts, reading each caption and initial enabled flag from the configuration.
        /// </summary>
        private void RegistTable()
        {
            m_table = new List<Item>();
            m_outlierEnebled = new Dictionary<OutlierColumns, bool>();

            Item item;
            foreach (OutlierColumns colmn in Enum.GetValues(typeof(OutlierColumns)))
            { 
                if(WorktableConfiguration.IsFQOutlier(colmn))
                {
                    item = new Item(colmn);
                    if(!m_table.Contains(item))
                    {
                        m_table.Add(item);
                    }

                    if (!m_outlierEnebled.ContainsKey(colmn))
                    {
                        m_outlierEnebled.Add(colmn, WorktableConfiguration.GetOutlierEnabled(colmn.ToString()));
                    }
                }
            }
        }

        /// <summary>
        /// Returns false both for a caption that matches no registered category and for a category
        /// with no cached flag, so callers cannot tell unknown from disabled.
        /// </summary>
        internal bool GetOutlierEnabeld(string caption)
        {
            OutlierColumns category;
            try
            {
                category = GetOutlierColumnsFrom(caption);
            }
            catch (Exception)
            {
                return false;
            }

            if (!m_outlierEnebled.ContainsKey(category))
            {
                return false;
            }

            return m_outlierEnebled[category];
        }

        /// <summary>
        /// Parses newValue with Boolean.Parse, so only text such as "True" or "false" is accepted;
        /// a null value, unparsable text or an unknown caption returns without any change.
        /// </summary>
        internal void SetOutlierEnabled(string caption, object newValue, Dictionary<string, bool> dict)
        {
            bool enabled;
            try
            {
                enabled = Boolean.Parse(newValue.ToString());
            }
            catch (Exception)
            {
                return;
            }

            OutlierColumns category;
            try
            {
                category = GetOutlierColumnsFrom(caption);                
            }
            catch (Exception)
            {
                return;
            }

            if (!m_outlierEnebled.ContainsKey(category))
            {
                return;
            }

            m_outlierEnebled[category] = enabled;

            // Records the change for the caller under the enum name; Dictionary.Add throws if that
            // category is already in dict, for example when the same caption is set twice into one
            // dictionary.
            dict.Add(category.ToString(), enabled);
        }

        /// <summary>
        /// Throws OutlierConvertException when no registered item has this caption; callers that
        /// must not fail wrap the call in try/catch.
        /// </summary>
        internal OutlierColumns GetOutlierColumnsFrom(string caption)
        {
            foreach (Item item in m_table)
            {
                if (item.Caption == caption)
                {
                    return item.Category;
                }
            }

            throw new OutlierConvertException("NOT found OutlierColumns from the caption");
        }

        /// <summary>
        /// Unlike the reverse lookup, this returns an empty string for an unregistered category
        /// instead of throwing.
        /// </summary>
        internal string GetCaptionFrom(OutlierColumns category)
        {
            foreach (Item item in m_table)
            {
                if (item.Category == category)
                {
                    return item.Caption;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Pushes every cached flag back to WorktableConfiguration, keyed by the enum name.
        /// </summary>
        internal void ApplyOutlierEnabled()
        {
            if (null == m_outlierEnebled)
            {
                return;
            }

            OutlierColumns[] columns = new OutlierColumns[m_outlierEnebled.Keys.Count];
            // Copies the keys into an array so the loop does not enumerate the dictionary itself
            // while the configuration calls run.
            m_outlierEnebled.Keys.CopyTo(columns, 0);
            foreach (OutlierColumns column in columns)
            {
                WorktableConfiguration.SetOutlierEnabled(column.ToString(), m_outlierEnebled[column]);
            }
        }

        /// <summary>
        /// Gets the quantitation data set column.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="outlierCol">The outlier column.</param>
        /// <returns>The column name, or an empty string if there is none.</returns>
        internal string GetQuantitaionDataSetColumn(string caption, string outlierCol)
        {
            String quantCol = String.Empty;
            // An unknown caption throws OutlierConvertException here, since this lookup is not
            // wrapped.
            OutlierColumns outlierColumn = GetOutlierColumnsFrom(caption);
            bool IsMin = outlierCol == FQOutlier.MinimumValue;
            bool IsMax = outlierCol == FQOutlier.MaximumValue;
            bool IsRef = outlierCol == FQOutlier.Reference;

            // Only certain category and column pairs map; for example, the CountRSD caption with
            // FQOutlier.Reference gives TargetCompound.CountRSDThresholdValue, while CurveFitR
            // with FQOutlier.MaximumValue falls through and returns an empty string.
            switch (outlierColumn)
            {
                case OutlierColumns.CurveFitR:
                    if (IsMin)
                        quantCol = TargetCompound.MinimumCurveFitR;
                    break;
                case OutlierColumns.CountRSD:
                    if (IsMax)
                        quantCol = TargetCompound.MaximumCountRSD;
                    else if (IsRef)
                        quantCol = TargetCompound.CountRSDThresholdValue;
                    break;
                case OutlierColumns.IstdRecoveryPercent:
                    if (IsMin)
                        quantCol = TargetCompound.MinimumISTDRecoveryPercent;
                    else if (IsMax)
                        quantCol = TargetCompound.MaximumISTDRecoveryPercent;
                    break;
                case OutlierColumns.BlankConcCheck:
                    if (IsMax)
                        quantCol = TargetCompound.MaximumBlankConcCheck;
                    else if (IsRef)
                        quantCol = TargetCompound.BlankConcCheckLevel;
                    break;
                case OutlierColumns.QCLevel1:
                    if (IsMax)
                        quantCol = TargetCompound.MaximumQCLevel1;
                    else if (IsMin)
                        quantCol = TargetCompound.MinimumQCLevel1;
                    break;
                case OutlierColumns.QCLevel2:
                    if (IsMax)
                        quantCol = TargetCompound.MaximumQCLevel2;
                    else if (IsMin)
                        quantCol = TargetCompound.MinimumQCLevel2;
                    break;
                case OutlierColumns.QCLevel3:
                    if (IsMax)
                        quantCol = TargetCompound.MaximumQCLevel3;
                    else if (IsMin)
                        quantCol = TargetCompound.MinimumQCLevel3;
                    break;
                default:
                    break;
            }

            return quantCol;
        }

        #region Private Class
        /// <summary>
        /// Pairs a category with its caption, read once from the configuration when the item is
        /// built.
        /// </summary>
        private class Item
        {
            private OutlierColumns m_category;
            private string m_caption;

            internal Item(OutlierColumns category)
            {
                m_category = category;
                m_caption = WorktableConfiguration.GetOutlierCaption(category.ToString());
            }

            internal OutlierColumns Category
            {
                get { return m_category; }
            }

            internal string Caption
            {
                get { return m_caption; }
            }
        }
        #endregion Private Class

        #endregion Method
    }
}
