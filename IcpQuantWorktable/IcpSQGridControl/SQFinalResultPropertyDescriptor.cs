/*
 * Supplies a read-only virtual grid column for a target compound's final SQ concentration.
 * GetValue maps a DataRowView to its target compound row and hands it to GetConc; rows that are
 * not compound rows, and any DataException, give DBNull. GetConc resolves in order: over-range
 * rows show the over-range caption, rows flagged as internal standards show the not-available
 * caption, and a null result shows empty. Otherwise the SQFinalResult text is parsed, keeping a
 * leading "<" marker when one is present.
 */
using System;
using System.Data;
using Agilent.MassMelvavelmetry.Icpms;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpSQGridControl
{
    internal class SQFinalResultPropertyDescriptor : WorktablePropertyDescriptor
    {
        // The name of this virtual column
        internal const string ColName = "SQFinalResultWrapper";

        // To retrieve the column setting
        private SQGridControl m_grid;

        internal SQFinalResultPropertyDescriptor( SQGridControl grid )
            : base( ColName, null )
        {
            m_grid = grid;
        }

        public override string BandName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }

        public override string ColumnName
        {
            get
            {
                return ColName;
            }
        }

        public override string GroupName
        {
            get
            {
                return SchemaConsts.RelationFkBatchTargetCompound;
            }
        }

        public override string GroupCaption
        {
            get
            {
                return GridConfiguration.GetColumnGroupCaption(SchemaConsts.RelationFkBatchTargetCompound);
            }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(System.Data.DataRowView); }
        }

        public override object GetValue(object component)
        {
            object value = null;
            try
            {
                DataRowView rowView = component as DataRowView;
                QuantitationDataSet.TargetCompoundRow tgtCmpd = rowView == null ? null : rowView.Row as QuantitationDataSet.TargetCompoundRow;
                if (tgtCmpd == null)
                {
                    value = DBNull.Value;
                }
                else
                {
                    value = GetConc(tgtCmpd);
                }
            }
            catch (DataException)
            {
                value = DBNull.Value;
            }
            return value;
        }

        public override bool IsReadOnly
        {
            get { return true; }
        }

        public override Type PropertyType
        {
            get { return typeof(double); }
        }

        public override void ResetValue(object component)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetValue(object component, object value)
        {
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }


        #region Conc
        internal static object GetConc(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // The order matters. The over-range test comes before the ISTD flag, and both are
            // checked before SQFinalResult is read, so a flagged row shows its caption even when a
            // result is stored.
            if (DataNavigator.IsORValue(compoundRow))
            {
                return GridConfiguration.OverRangeCaption;
            }
            else if (!compoundRow.IsSQISTDFlagNull() && compoundRow.SQISTDFlag)
            {
                return GridConfiguration.NotAvailableCaption;
            }
            else if (compoundRow.IsSQFinalResultNull())
            {
                return System.DBNull.Value;
            }
            //split the value of sqfinalresult when the value contain "<"
            //because the value is like "0.00<10.00" in batchtable
            string stringVal = compoundRow.SQFinalResult;
            // Tracing the example above: the split gives {"0.00", "10.00"}, only "10.00" is
            // parsed, and the cell shows "<" followed by 10 formatted with
            // CommonUtilities.SignificantNumber.
            string[] finalResuAry = stringVal.Split('<');
            bool containTag = false;
            string valueStr = stringVal;
            // Text with more than one "<" splits into more than two parts and is kept whole, so it
            // fails to parse and ends as DBNull.
            if (stringVal.Contains("<") && finalResuAry.Length == 2)
            {
                valueStr = finalResuAry[1];
                containTag = true;
            }
            double concentration;

            // Parsing uses only the current culture, unlike GetBkgCPS, which tries the invariant
            // culture first.
            if (Double.TryParse(valueStr, out concentration))
			{
                if (!containTag)
                {
                     // Without a marker the value is returned as a double, matching the declared
                     // PropertyType; with a marker it becomes a string.
                     return concentration;
                }
                else
                {
                     return "<" + concentration.ToString(CommonUtilities.SignificantNumber);
                }
			}
			// Unparseable text gives DBNull here, not the raw string that GetBkgCPS returns.
			return System.DBNull.Value;
        }
        #endregion
    }
}
