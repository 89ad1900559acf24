/*
 * Wraps each selectable QC sample setting (a category, a reference sample, a prep blank sample, a
 * yes/no filter flag, main and filter measured values, and lower and upper reference values) as an
 * item for a combo box. Every class implements IComboItem in the same way: ToString gives the text
 * shown, ItemValue gives the string that is stored, and QCSampleColumn names the QCSchema.QCSample
 * column the chosen value belongs to. Equals and GetHashCode are keyed on one wrapped value. That
 * value is set only in the constructor, so an item's identity never changes. The two
 * reference-value items choose their column from a main/filter flag given at construction.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Combo for display the QCCategory.
    /// </summary>
    /// <remarks>Implements <code> IComboItem </code> interface.</remarks>
    internal class CategoryComboItem : IComboItem
    {
        /// <summary>
        /// Assigned only in the constructor, so the hash code taken from it stays stable while the
        /// item sits in a list or hashed collection.
        /// </summary>
        private QCCategory m_category;

        internal CategoryComboItem(QCCategory category)
        {
            m_category = category;
        }

        public QCCategory QCCategory
        {
            get { return m_category; }
        }

        public override string ToString()
        {
            // Display text is localized, while ItemValue uses the raw enum name; the two can
            // differ for the same item.
            return EnumUtils.LocalizeEnumString(m_category);
        }

        #region IComboItem Members
        public override bool Equals(object obj)
        {
            // The is test comes before the cast, so a null or a different item type returns false
            // instead of throwing.
            return obj is CategoryComboItem && (((CategoryComboItem)obj).QCCategory == m_category);
        }

        public override int GetHashCode()
        {
            // Hashes the same field that Equals compares, so equal items always give equal hash
            // codes.
            return m_category.GetHashCode();
        }

        public string ItemValue
        {
            // Enum ToString gives the member name rather than localized text, so the stored value
            // does not depend on the UI language.
            get { return this.m_category.ToString(); }
        }

        public string QCSampleColumn
        {
            // The column that a selected category is written to.
            get { return QCSchema.QCSample.Category; }
        }
        #endregion
    }

    
    /// <summary>
    /// Combo to display reference sample.
    /// </summary>
    internal class RefSampleComboItem : IComboItem
    {
        private short m_groupID;
        private short m_qcSampleID;
        /// <summary>
        /// The short name serves as display text, stored value and equality key; the sample ID is
        /// only exposed through ReferenceSampleID.
        /// </summary>
        private string m_shortName;

        internal RefSampleComboItem(short groupID, short qcSampleID, 
            string shortName)
        {
            m_groupID = groupID;
            m_qcSampleID = qcSampleID;
            m_shortName = shortName;
        }

        public string RefSampleName
        {
            get { return m_shortName; }
        }

        public short ReferenceSampleID
        {
            get { return m_qcSampleID; }
        }

        public override string ToString()
        {
            return m_shortName;
        }
        #region IComboItem Members

        public override bool Equals(object obj)
        {
            // Compares only short names with ordinal string equality. Two items with the same name
            // but different sample IDs count as equal, and a name differing only in case does not
            // match.
            return obj is RefSampleComboItem && (((RefSampleComboItem)obj).RefSampleName == m_shortName);
        }

        public override int GetHashCode()
        {
            // Keyed on the name to agree with Equals; a null short name from the constructor makes
            // this call throw NullReferenceException.
            return m_shortName.GetHashCode();
        }

        public string ItemValue
        {
            // The stored value is the name, not the numeric ID, so whatever reads this column gets
            // the sample's short name.
            get { return m_shortName; }
        }

        public string QCSampleColumn
        {
            // Routes the selected name to the reference sample column.
            get { return QCSchema.QCSample.ReferenceSampleID; }
        }
        #endregion
    }


    /// <summary>
    /// Combo to display method blank
    /// </summary>
    internal class PBSampleComboItem : IComboItem
    {
        private short m_groupID;
        private short m_qcSampleID;
        private string m_shortName;

        internal PBSampleComboItem(short groupID, short qcSampleID, 
            string shortName)
        {
            m_groupID = groupID;
            m_qcSampleID = qcSampleID;
            m_shortName = shortName;
        }

        public string PBSampleName
        {
            get { return m_shortName; }
        }

        public short PBSampleID
        {
            get { return m_qcSampleID; }
        }
        public override string ToString()
        {
            return m_shortName;
        }
        #region IComboItem Members

        public override bool Equals(object obj)
        {
            // Same name-only rule as reference samples: equal short names mean equal items,
            // whatever the prep blank IDs are.
            return obj is PBSampleComboItem && (((PBSampleComboItem)obj).PBSampleName == m_shortName);
        }

        public override int GetHashCode()
        {
            return m_shortName.GetHashCode();
        }

        public string ItemValue
        {
            // Stores the short name, not PBSampleID.
            get { return m_shortName; }
        }

        public string QCSampleColumn
        {
            // Routes the selection to the prep blank column, which keeps it apart from
            // RefSampleComboItem even though the two classes hold the same data.
            get { return QCSchema.QCSample.PrepBlankSampleID; }
        }
        #endregion
    }


    /// <summary>
    /// Combo to display YesNo.
    /// </summary>
    internal class FilterYesNoComboItem : IComboItem
    {
        private YesNo m_yn;

        internal FilterYesNoComboItem(YesNo yn)
        {
            m_yn = yn;
        }

        public YesNo YesNo
        {
            get { return m_yn; }
        }

        public override string ToString()
        {
            // Reads through the property, which returns the same field; the text is localized as
            // for the other enum items.
            return EnumUtils.LocalizeEnumString(this.YesNo);
        }
        #region IComboItem Members

        public override bool Equals(object obj)
        {
            return obj is FilterYesNoComboItem && (((FilterYesNoComboItem)obj).YesNo == m_yn);
        }

        public override int GetHashCode()
        {
            return m_yn.GetHashCode();
        }

        public string ItemValue
        {
            // Stores the YesNo member name for the filter-check column.
            get { return this.m_yn.ToString(); }
        }

        public string QCSampleColumn
        {
            get { return QCSchema.QCSample.FilterCheckOn; }
        }
        #endregion
    }


    /// <summary>
    /// Combo to display MeasValue.
    /// </summary>
    internal class FilterMeasListComboItem : IComboItem
    {
        private MeasValue m_measValue;
        internal FilterMeasListComboItem(MeasValue measValue)
        {
            m_measValue = measValue;
        }

        public MeasValue MeasValue
        {
            get { return m_measValue; }
        }

        public override string ToString()
        {
            // Find localized display string for MeasValue
            return EnumUtils.LocalizeEnumString(m_measValue);
        }
        #region IComboItem Members
        public override bool Equals(object obj)
        {
            // A FilterMeasListComboItem never equals a MainMeasListComboItem holding the same
            // MeasValue, because the type test fails.
            return obj is FilterMeasListComboItem && 
                    (((FilterMeasListComboItem)obj).MeasValue == m_measValue);
        }

        public override int GetHashCode()
        {
            return m_measValue.GetHashCode();
        }

        public string ItemValue
        {
            // Raw enum name, independent of the localized display text.
            get { return this.m_measValue.ToString(); }
        }

        public string QCSampleColumn
        {
            // This class differs from MainMeasListComboItem only in the type used by Equals and in
            // this column.
            get { return QCSchema.QCSample.FilterMeasuredValue; }
        }
        #endregion
    }

    /// <summary>
    /// Combo to display MeasValue.
    /// </summary>
    internal class MainMeasListComboItem : IComboItem
    {
        private MeasValue m_measValue;
        internal MainMeasListComboItem(MeasValue measValue)
        {
            m_measValue = measValue;
        }

        public MeasValue MeasValue
        {
            get { return m_measValue; }
        }

        public override string ToString()
        {
            // Find localized display string for MeasValue
            return EnumUtils.LocalizeEnumString(m_measValue);
        }
        #region IComboItem Members
        public override bool Equals(object obj)
        {
            // Matches only other main items, so lists of main and filter items stay distinct even
            // when they share values.
            return obj is MainMeasListComboItem && 
                (((MainMeasListComboItem)obj).MeasValue == m_measValue);
        }

        public override int GetHashCode()
        {
            return m_measValue.GetHashCode();
        }

        public string ItemValue
        {
            get { return this.m_measValue.ToString(); }
        }

        public string QCSampleColumn
        {
            // Main measured-value column; the filter counterpart is FilterMeasuredValue.
            get { return QCSchema.QCSample.MainMeasuredValue; }
        }
        #endregion
    }


    /// <summary>
    /// Combo to display lower RefValue.
    /// </summary>
    internal class LowRefValueComboItem : IComboItem
    {
        private RefValue m_refValue;
        /// <summary>
        /// Chooses between the main and filter lower reference columns; it is not part of equality.
        /// </summary>
        private bool m_isFilter;
        internal LowRefValueComboItem(RefValue refValue, bool isFilter)
        {
            m_refValue = refValue;
            m_isFilter = isFilter;
        }

        public RefValue RefValue
        {
            get { return m_refValue; }
        }

        public override string ToString()
        {
            return EnumUtils.LocalizeEnumString(m_refValue);
        }
        #region IComboItem Members
        public override bool Equals(object obj)
        {
            // Ignores m_isFilter, so a main item and a filter item with the same RefValue compare
            // equal and hash alike.
            return obj is LowRefValueComboItem && 
                (((LowRefValueComboItem)obj).RefValue == m_refValue);
        }

        public override int GetHashCode()
        {
            return m_refValue.GetHashCode();
        }

        public string ItemValue
        {
            get { return this.m_refValue.ToString(); }
        }

        public string QCSampleColumn
        {
            get
            {
                // For example, new LowRefValueComboItem(v, false) reports MainLowerReferenceValue,
                // and with true it reports FilterLowerReferenceValue.
                if (!m_isFilter)
                {
                    return QCSchema.QCSample.MainLowerReferenceValue;
                }
                else
                {
                    return QCSchema.QCSample.FilterLowerReferenceValue;
                }
            }
        }
        #endregion
    }


    /// <summary>
    /// Combo to display upper RefValue.
    /// </summary>
    internal class UpperRefValueComboItem : IComboItem
    {
        private RefValue m_refValue;
        /// <summary>
        /// Chooses between the main and filter upper reference columns; it is not compared in
        /// Equals.
        /// </summary>
        private bool m_isFilter;
        internal UpperRefValueComboItem(RefValue refValue, bool isFilter)
        {
            m_refValue = refValue;
            m_isFilter = isFilter;
        }
                
        public RefValue RefValue
        {
            get { return m_refValue; }
        }

        public override string ToString()
        {
            return EnumUtils.LocalizeEnumString(m_refValue);
        }
        #region IComboItem Members
        public override bool Equals(object obj)
        {
            // As with the lower item, m_isFilter is ignored, and a lower item never equals an
            // upper item with the same RefValue.
            return obj is UpperRefValueComboItem && 
                (((UpperRefValueComboItem)obj).RefValue == m_refValue);
        }

        public override int GetHashCode()
        {
            return m_refValue.GetHashCode();
        }

        public string ItemValue
        {
            // The enum member name is stored whichever column is chosen below.
            get { return this.m_refValue.ToString(); }
        }

        public string QCSampleColumn
        {
            get
            {
                // When isFilter was false at construction this reports MainUpperReferenceValue,
                // otherwise FilterUpperReferenceValue.
                if (!m_isFilter)
                {
                    return QCSchema.QCSample.MainUpperReferenceValue;
                }
                else
                {
                    return QCSchema.QCSample.FilterUpperReferenceValue;
                }
            }
        }
        #endregion
    }
}
