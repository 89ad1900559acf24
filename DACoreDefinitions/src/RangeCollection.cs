/*
 * Holds an ordered list of IRange items together with one collection-level units-and-precision
 * record, m_up, that the ranges are kept in step with. The unit and value-type setters push a new
 * value down to every range only while the collection is empty or the record is Unspecified, and
 * otherwise refuse a change. A real unit change therefore goes through ConvertUnits, which
 * converts each range's values, then the collection unit, then re-reads display precision from
 * PrecisionLibrary. Mutators set m_HasChanged under lock(this); HasChanged also reports any
 * changed range until MakeConsistent clears the whole tree.
 */
using System;
using System.Xml;
using System.Text;
using System.Collections;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    [Serializable]
    public class RangeCollection : System.Collections.CollectionBase, IConsistency, System.ICloneable, IConvertibleValueContainer
    {
        /// <summary>
        /// Initializes a new instance of the RangeCollection class.
        /// </summary>
        public RangeCollection()
        {
        }
        /// <summary>
        /// Equals method
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool Equals(object other)
        {
            // Any object that is not a RangeCollection becomes null through the as cast below, so
            // Equals(RangeCollection) returns false for it.
            if (other == null)
            {
                return false;
            }
            RangeCollection d = other as RangeCollection;
            return Equals(d);
        }

        /// <summary>
        /// Equals Method
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(RangeCollection other)
        {
            if (other == null)
            {
                return false;
            }
            // Items are compared position by position below, so the same ranges in a different
            // order are unequal; counts are checked first so the loop can index both lists.
            if (List.Count != other.List.Count)
            {
                return false;
            }
            // Only the unit and value type of the collection-level record are compared; two
            // collections whose precision type or digits differ can still be equal.
            if ((m_up.DataUnit != other.m_up.DataUnit) || (m_up.DataValueType != other.m_up.DataValueType))
            {
                return false;
            }
            for (int i = 0; i < List.Count; i++)
            {
                // Per-item equality is whatever IRange.Equals decides.
                if (!((IRange)List[i]).Equals((IRange)other.List[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// GetHashCode Method
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
			
					
		#region IConsistency Members
        /// <summary>
        /// Suspend aspects of consistency checking during a batch of changes
        /// </summary>
        public bool CheckingSuspended
        {
            // Always reports false and the setter discards its value, so checking cannot be
            // suspended on this collection.
            get
            {
                return false;
            }
            set
            {
                //nothing
            }
        }

        /// <summary>
        /// HasChanged
        /// </summary>
        public virtual bool HasChanged
        {
            get
            {
                // Takes the same lock as the mutators, so the flag and the list are read together.
                lock (this)
                {
                    if (this.m_HasChanged)
                    {
                        return true;
                    }
                    for (int ind = 0; ind < this.List.Count; ind++)
                    {
                        IRange range = this.List[ind] as IRange;

                        // A range counts as changed only through its IConsistency view; each
                        // stored range must implement IConsistency or this cast throws
                        // InvalidCastException.
                        if (((IConsistency)range).HasChanged)
                        {
                            return true;
                        }
                    }
                    // Reaching here means neither the own flag nor any range reported a change, so
                    // this returns false.
                    return this.m_HasChanged;
                }
            }
        }
        private readonly int m_version;

        /// <summary>
        /// Set by Add, Insert, Remove, the indexer setter, Sort, Reverse and the four unit and
        /// precision property setters; cleared by MakeConsistent.
        /// </summary>
        private bool m_HasChanged = false;

        /// <summary>
        /// MakeConsistent Method
        /// </summary>
        public virtual void MakeConsistent()
        {
            // The ranges are made consistent as well, so HasChanged is false after this call.
            m_HasChanged = false;
            // Each range must implement IConsistency, as in HasChanged; clearing every range is
            // what lets HasChanged return false afterwards.
            for (int ind = 0; ind < this.List.Count; ind++)
            {
                ((IConsistency)this.List[ind]).MakeConsistent();
            }
        }

        /// <summary>
        /// Mark As Changed Method
        /// </summary>
        protected void MarkAsChanged()
        {
            // Lets derived classes flag a change they make outside the members shown here.
            m_HasChanged = true;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// ICloneable.Clone
        /// </summary>
        /// <returns></returns>
        object System.ICloneable.Clone()
        {
            // Both clone entry points share MakeClone; this explicit ICloneable version returns
            // the same range-by-range copy typed as object.
            return this.MakeClone();
        }

        /// <summary>
        /// RangeCollection.Clone
        /// </summary>
        /// <returns></returns>
        public RangeCollection Clone()
        {
            return this.MakeClone();
        }

        /// <summary>
        /// Builds a new collection whose record starts as a copy of this one's and whose items are
        /// each range's own Clone, added in the same order.
        /// </summary>
        private RangeCollection MakeClone()
        {
            RangeCollection newRC = new RangeCollection();
            newRC.m_up.CopyFrom(this.m_up);
            // up is the same object as newRC.m_up, so after a CopyFrom below, the next comparison
            // uses the values just copied.
            IUnitsAndPrecision up = newRC.m_up;

            foreach (IRange range in this)
            {
                IRange newRange = range.Clone();
                IUnitsAndPrecision rangeUp = range;

                // update m_up if it is different with the UP in IRange
                if (up.PrecisionType != rangeUp.PrecisionType || up.PrecisionDigits != rangeUp.PrecisionDigits)
                {
                    newRC.m_up.CopyFrom(range);
                }

                // Add goes through OnValidate and sets the clone's m_HasChanged, so a clone
                // holding at least one range reports HasChanged true until MakeConsistent is
                // called.
                newRC.Add(newRange);
            }
            return newRC;
        }

        #endregion

        #region Methods

        /// <summary>
        /// IUnitsAndPrecision
        /// </summary>
        public IUnitsAndPrecision UnitsAndPrecision
        {
            get
            {
                // Returns a new UnitsAndPrecision built from m_up on each call rather than m_up
                // itself; use the setters or InitializeUnitsAndPrecision to change the collection.
                return new UnitsAndPrecision(this.m_up);
            }
        }

        /// <summary>
        /// ValueStringUsingDefaultUnits
        /// </summary>
        /// <param name="maxValues"></param>
        /// <returns></returns>
        public string ValueString(int maxValues, bool withUnits)
        {
            return GetValueString(maxValues, withUnits, false);
        }

        /// <summary>
        /// ExtendedValueStringUsingDefaultUnits
        /// </summary>
        /// <param name="maxValues"></param>
        /// <returns></returns>
        public string ExtendedValueString(int maxValues, bool withUnits)
        {
            // Same as ValueString, but asks each range for its ExtendedValueString.
            return GetValueString(maxValues, withUnits, true);
        }

        /// <summary>
        /// GetValueString
        /// </summary>
        /// <param name="maxValues"></param>
        /// <param name="extendPrecision"></param>
        /// <returns></returns>
        private string GetValueString(int maxValues, bool withUnits, bool extendedPrecision)
        {
            CultureInfo ci = CultureInfo.CurrentCulture;
            // The current culture's ListSeparator must be a single character, or Convert.ToChar
            // throws FormatException.
            char argSeparator = Convert.ToChar(ci.TextInfo.ListSeparator, CultureInfo.CurrentUICulture);

            // An empty collection yields an empty string, with no units even when withUnits is
            // true.
            if (this.Count == 0)
            {
                return string.Empty;
            }

            IRange range = null;
            string unitStr = string.Empty;
            StringBuilder sb = new StringBuilder();

            if (Count > 0)
            {
                if (withUnits)
                {
                    // Units are taken from the first range only and printed once, at the end, for
                    // the whole list.
                    range = this[0];
                    unitStr = BaseUtilities.GetEnumString(range.DataUnit,
                        range.DataValueType, 
                        DataAnalysis.StringType.Symbol, 
                        DataAnalysis.StringCasing.AsDefined,
                        true);
                }
            }

            int valuesFormatted = 0;
            for (int fCount = 0; fCount < Count; ++fCount)
            {
                // jj receives from the range how many values its token counts for, and that count
                // drives the maxValues limit.
                int jj = 0;

                range = this[fCount];
                string token = string.Empty;

                if (extendedPrecision)
                {
                    token = range.ExtendedValueString(false, out jj);
                }
                else
                {
                    token = range.ValueString(false, out jj);
                }

                // A maxValues of 0 means no limit; otherwise a range is written only if its count
                // fits in what is left. Example: maxValues 3 with two ranges counting 2 each
                // writes the first token, then 2 + 2 = 4 exceeds 3, so " ..." is appended and the
                // loop stops.
                if ((maxValues == 0) || ((valuesFormatted + jj) <= maxValues))
                {
                    if (valuesFormatted == 0)
                    {
                        sb.AppendFormat ("{0}", token);
                    }
                    else
                    {
                        // Later tokens are joined by the culture separator plus a space, giving
                        // "a, b" when the separator is a comma.
                        sb.Append (argSeparator);
                        sb.AppendFormat (" {0}", token);
                    }
                }
                else
                {
                    // This is the truncation marker. If even the first range does not fit, the
                    // result is just " ..." and no units follow, because valuesFormatted stays 0.
                    sb.Append (" ...");
                    break;
                }

                valuesFormatted += jj;
            }

            // Units are added only after at least one value was written.
            if (valuesFormatted > 0)
            {
                if (withUnits)
                {
                    sb.AppendFormat (" {0}", unitStr);
                }
            }

            return sb.ToString();
        }
        #endregion

        #region Indexer

        /// <summary>
        /// IRange this[int index]
        /// </summary>
        public IRange this[int index]
        {
            get
            {
                lock (this)
                {

                    return (IRange)List[index];
                }

            }
            set
            {
                lock (this)
                {
                    // Setting through List runs OnValidate first, so a non-IRange throws before
                    // m_HasChanged is set.
                    List[index] = value;
                    this.m_HasChanged = true;
                }

            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sort Method
        /// </summary>
        /// <param name="direction"></param>
        public void Sort(SortDirection direction)
        {
            // Sorts InnerList directly, so no CollectionBase hooks run. RangeComparer puts empty
            // ranges first and then orders by Start; Descending reverses that ascending result,
            // which puts empty ranges last. ArrayList.Sort is not stable, so ranges with equal
            // Start may change relative order.
            lock (this)
            {
                // sort by asceding order on 
                RangeComparer scp = new RangeComparer();
                ArrayList InternalList = InnerList;
                InternalList.Sort(scp);
                if (direction == SortDirection.Descending)
                {
                    InternalList.Reverse();
                }
                this.m_HasChanged = true;
            }
        }

        /// <summary>
        /// Reverse Method
        /// </summary>
        public void Reverse()
        {
            lock (this)
            {
                ArrayList InternalList = InnerList;
                // Reverses the item order in place through InnerList, so no validation hooks run.
                InternalList.Reverse();
                this.m_HasChanged = true;
            }
        }

        /// <summary>
        /// Add Method
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Add(IRange value)
        {
            int retVal;
            lock (this)
            {
                this.m_HasChanged = true;
                // List.Add runs OnValidate, so null or a non-IRange throws ArgumentException; the
                // return value is the new item's index.
                retVal = List.Add(value);
            }
            return retVal;
        }

        /// <summary>
        /// IndexOf Method
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int IndexOf(IRange value)
        {
            int retVal;
            lock (this)
            {
                // Returns -1 when the range is not present.
                retVal = List.IndexOf(value);
            }
            return retVal;
        }

        /// <summary>
        /// Insert Method
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void Insert(int index, IRange value)
        {
            lock (this)
            {
                // Validated through OnValidate; an index equal to Count appends at the end.
                List.Insert(index, value);
                this.m_HasChanged = true;
            }
        }

        /// <summary>
        /// Remove Method
        /// </summary>
        /// <param name="value"></param>
        public void Remove(IRange value)
        {
            lock (this)
            {
                // CollectionBase validates the value and throws ArgumentException when it is not
                // in the list.
                List.Remove(value);
                this.m_HasChanged = true;
            }
        }

        /// <summary>
        /// Contains Method
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Contains(IRange value)
        {
            bool retVal;
            lock (this)
            {
                retVal = List.Contains(value);
            }
            return retVal;
        }

        #region On Validate

        /// <summary>
        /// OnValidate Method
        /// </summary>
        /// <param name="value"></param>
        protected override void OnValidate(Object value)
        {
            // CollectionBase calls this before each insert, set and remove made through List;
            // null, or any object that is not an IRange, is rejected with ArgumentException.
            IRange range = value as IRange;
            if (range == null)
            {
                throw new System.ArgumentException(Resources.Value_Must_Be_Of_Type_IRange, Resources.Value);
            }
            else
            {
                DataUnit dUnit = range.DataUnit;
                DataUnit unit2 = m_up.DataUnit;
                DataValueType valType = range.DataValueType;
                DataValueType valType2 = m_up.DataValueType;
            }
        }
        #endregion

        /// <summary>
        /// CopyTo Method
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        public void CopyTo(IRange[] array, int index)
        {
            // Checks run in this order: null, negative index, rank, then room. Example: a 5-slot
            // array at index 3 has 2 free slots, so a 3-item collection throws ArgumentException.
            // Items are copied in list order starting at array[index].
            lock (this)
            {
                ArrayList InternalList = InnerList;
                if (array == null)
                {
                    throw new ArgumentNullException();
                }
                if (index < 0)
                {
                    throw new ArgumentOutOfRangeException(Resources.Index_Must_Be_Greater_Than_EqualTo_Zero);
                }
                if (array.Rank != 1)
                {
                    throw new ArgumentException(Resources.Array_Must_Be_Single_Dimensional);
                }
                if ((array.Length - index) < InternalList.Count)
                {
                    throw new ArgumentException(Resources.Insufficient_Space_In_Destination_Array);
                }
                for (int i = 0; i < InternalList.Count; i++)
                {
                    array[i + index] = (IRange)InternalList[i];
                }
            }
        }

        /// <summary>
        /// IsEmpty Method
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // True only for a count of 0; the unit and value-type setters use this to accept any
            // value on an empty collection.
            if (List.Count == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// SetEmpty Method
        /// </summary>
        public void SetEmpty()
        {
            // Clears through List, so the CollectionBase clear hooks run; m_up and m_HasChanged
            // keep their values.
            List.Clear();
        }
        #endregion

        #region Private class RangeComparer

        /// <summary>
        /// Orders IRange objects for Sort: an empty range sorts before a non-empty one, two empty
        /// ranges are equal, and non-empty ranges compare by Start only.
        /// </summary>
        private class RangeComparer : System.Collections.IComparer
        {
            public int Compare(
                object x,
                object y)
            {
                IRange o1 = x as IRange;
                IRange o2 = y as IRange;

                // Objects that are not IRange compare equal to anything.
                if (o1 == null || o2 == null)
                {
                    return 0;
                }


                if ((o1.IsEmpty() == true) && (o2.IsEmpty() == true))
                {
                    return 0;
                }
                if ((o1.IsEmpty() == true) && (o2.IsEmpty() == false))
                {
                    return -1;
                }
                if ((o1.IsEmpty() == false) && (o2.IsEmpty() == true))
                {
                    return 1;
                }

                if (o1.Start < o2.Start)
                {
                    return -1;
                }
                if (o1.Start > o2.Start)
                {
                    return 1;
                }

                // Equal Start values compare equal regardless of the ranges' other fields.
                return 0;
            }

        } // .sub class RangeComparer

        #endregion

        #region Private data

        /// <summary>
        /// Collection-level unit, value type and display precision; the setters below keep the
        /// ranges in step with it, and ConvertUnits and UpdatePrecision rewrite it.
        /// </summary>
        private IUnitsAndPrecision m_up = new UnitsAndPrecision();

        #endregion

        #region class InitializeUnitsAndPrecision Members

        /// <summary>
        /// InitializeUnitsAndPrecision Method
        /// </summary>
        /// <param name="dUnit"></param>
        /// <param name="dvType"></param>
        /// <param name="precisionType"></param>
        /// <param name="precisionDigits"></param>
        public void InitializeUnitsAndPrecision(
            DataUnit dUnit,
            DataValueType dvType,
            DisplayPrecisionType precisionType,
            long precisionDigits)
        {
            // Order matters: if the unit or value-type step throws, the later steps are not
            // applied. Unlike the public property setters, this method leaves m_HasChanged
            // unchanged.
            this.SetDataUnit(dUnit);
            this.SetDataValueType(dvType);
            this.SetPrecisionType(precisionType);
            this.SetPrecisionDigits(precisionDigits);
        }

        /// <summary>
        /// Writes the digits to the record and to every range unconditionally, with no unit or type
        /// check.
        /// </summary>
        private void SetPrecisionDigits(long newDigits)
        {
            m_up.PrecisionDigits = newDigits;

            for (int ind = 0; ind < this.List.Count; ind++)
            {
                IRange range = (IRange)this.List[ind];
                range.PrecisionDigits = newDigits;
            }
        }

        /// <summary>
        /// PrecisionDigits
        /// </summary>
        public long PrecisionDigits
        {
            get
            {
                return this.m_up.PrecisionDigits;
            }
            set
            {
                this.SetPrecisionDigits(value);
                this.m_HasChanged = true;
            }
        }

        private void SetPrecisionType(DisplayPrecisionType newType)
        {
            m_up.PrecisionType = newType;

            for (int ind = 0; ind < this.List.Count; ind++)
            {
                IRange range = (IRange)this.List[ind];
                range.PrecisionType = newType;
            }

        }

        /// <summary>
        /// PrecisionType
        /// </summary>
        public DisplayPrecisionType PrecisionType
        {
            get
            {
                return this.m_up.PrecisionType;
            }
            set
            {
                this.SetPrecisionType(value);
                this.m_HasChanged = true;
            }
        }

        private void SetDataUnit(DataUnit newUnit)
        {

            // There are three cases. An empty collection takes any unit for the record only. A
            // record still Unspecified takes the unit and pushes it to every range. Otherwise a
            // different unit throws InvalidOperationException, because changing units needs the
            // value conversion done by ConvertUnits.
            if (this.IsEmpty() == true)
            {
                m_up.DataUnit = newUnit;
            }
            else if (m_up.DataUnit == DataUnit.Unspecified)
            {
                m_up.DataUnit = newUnit;
                for (int ind = 0; ind < this.List.Count; ind++)
                {
                    IRange range = (IRange)this.List[ind];
                    range.DataUnit = newUnit;
                }
            }
            else if (newUnit != m_up.DataUnit)
            {
                string errorString = "Error -- Use ConvertUnits() to change the units of the RangeCollection!";

                throw new System.InvalidOperationException(errorString);
            }
            else
            {
                // When the unit matches the record, nothing is written, but every range must
                // already carry that unit or the call throws; setting DataUnit therefore also
                // checks that the ranges agree.
                for (int ind = 0; ind < this.List.Count; ind++)
                {
                    IRange range = (IRange)this.List[ind];
                    if (range.DataUnit != newUnit)
                    {
                        string errorString = "Error -- Use ConvertUnits() to change the units of the RangeCollection!";

                        throw new System.InvalidOperationException(errorString);
                    }
                }
            }
        }

        /// <summary>
        /// DataUnit
        /// </summary>
        public DataUnit DataUnit
        {
            get
            {
                return this.m_up.DataUnit;
            }
            set
            {
                this.SetDataUnit(value);
                this.m_HasChanged = true;
            }
        }

        private void SetDataValueType(DataValueType newDVType)
        {
            // Mirrors SetDataUnit for the value type: an empty collection sets the record only, an
            // Unspecified record adopts the type and pushes it to the ranges, a different type
            // throws, and the same type verifies every range.
            if (this.IsEmpty() == true)
            {
                m_up.DataValueType = newDVType;
            }
            else if (m_up.DataValueType == DataValueType.Unspecified)
            {
                m_up.DataValueType = newDVType;
                for (int ind = 0; ind < this.List.Count; ind++)
                {
                    IRange range = (IRange)this.List[ind];
                    range.DataValueType = newDVType;
                }
            }
            else if (newDVType != m_up.DataValueType)
            {
                string errorString = "Error -- Cannot change the DataValueType to be different from the RangeCollection!";

                throw new System.InvalidOperationException(errorString);
            }
            else
            {
                for (int ind = 0; ind < this.List.Count; ind++)
                {
                    IRange range = (IRange)this.List[ind];
                    if (range.DataValueType != newDVType)
                    {
                        string errorString = "Error -- DataValueType for the RangeCollection is different from the ranges in the collection!";

                        throw new System.InvalidOperationException(errorString);
                    }
                }
            }
        }

        /// <summary>
        /// DataValueType
        /// </summary>
        public DataValueType DataValueType
        {
            get
            {
                return this.m_up.DataValueType;
            }
            set
            {
                this.SetDataValueType(value);
                this.m_HasChanged = true;
            }
        }

        /// <summary>
        /// WriteXml Method
        /// </summary>
        /// <param name="writer"></param>
        public void WriteXml(XmlWriter writer)
        {
            // Writes a RangeCollection element with a DataUnit child, holding the enum name from
            // ToString, and then each range's own XML in list order; only the unit is written at
            // the collection level.
            writer.WriteStartElement("RangeCollection");
            writer.WriteElementString("DataUnit", m_up.DataUnit.ToString());
            for (int ind = 0; ind < this.Count; ind++)
            {
                IRange range = this[ind];
                range.WriteXml(writer);
            }
            writer.WriteEndElement(); // end RangeCollection
        }
        #endregion

        #region IConvertibleContainer Members

        /// <summary>
        /// Convvert member for range collection
        /// </summary>
        /// <param name="units"></param>
        /// <param name="converter"></param>
        /// <returns></returns>
        public bool ConvertUnits(IPSetUnits units, IUnitsConverter converter)
        {
            // Runs three steps in this order: convert each range's values and unit to the unit
            // that units assigns its value type, set the collection unit the same way, then
            // refresh precision for the ranges and the collection. Precision comes last because
            // PrecisionLibrary is looked up with the new unit. Returns true if any step changed
            // something.
            bool ModifyUnitsChanged = false;
            bool rangeChanged = false;
            bool collChanged = false;


            for (int ii = 0; ii < this.Count; ++ii)
            {
                IRange range = this[ii];

                // Every range is visited even after one has changed, because the result is only
                // ORed into rangeChanged.
                if (this.ConvertUnitsOfARange(units, range, converter) == true)
                {
                    rangeChanged = true;
                }
            }

            collChanged = this.ConvertUnitsOfCollection(units);
            bool precisionChanged = UpdatePrecision();
            ModifyUnitsChanged = collChanged || rangeChanged || precisionChanged;
            return ModifyUnitsChanged;
        }


        /// <summary>
        /// This function changes the precision of the IUP rangelist object and individual IRange objects
        /// This function is called by convert unit function or external component. The later one is called when
        /// user change the range precision in UI.
        /// </summary>
        /// <returns></returns>
        public bool UpdatePrecision()
        {
            // Gives each range, and then the collection record, the precision type and digits that
            // PrecisionLibrary assigns to its value type and unit; values are untouched. A range
            // with an Unspecified type or unit throws ArgumentException.
            bool ModifyUnitsChanged = false;
            for (int ii = 0; ii < this.Count; ++ii)
            {
                IRange range = this[ii];

                if (this.ConvertPrecisionOfARange(range) == true)
                {
                    ModifyUnitsChanged = true;
                }
            }
            // Computed before the check below, so the collection record is updated even when a
            // range has already changed.
            bool tmpChanged = ConvertPrecisionOfCollection();
            if (ModifyUnitsChanged)
                return true;
            return tmpChanged;
        }


        private bool ConvertPrecisionOfCollection()
        {
            // An Unspecified type or unit is allowed only on an empty collection; in that case the
            // record is left alone and false is returned.
            if (this.DataValueType == DataValueType.Unspecified && this.Count > 0)
            {
                throw new System.ArgumentException(Resources.DataValueType_Is_Unspecified);
            }
            if (this.DataUnit == DataUnit.Unspecified && this.Count > 0)
            {
                throw new System.ArgumentException(Resources.DataUnit_Is_Unspecified);
            }
            bool ModifyUnitsChanged = false;
            if (this.DataValueType != DataValueType.Unspecified && this.DataUnit != DataUnit.Unspecified)
            {
                // Precision depends only on the value type and unit pair, so after a unit
                // conversion the digits for the new unit replace the old ones.
                IPrecisionInfo tmpPrecInfo = PrecisionLibrary.GetPrecision(this.DataValueType, this.DataUnit);
                DisplayPrecisionType neededPrecisionType = tmpPrecInfo.PrecisionType;
                long neededPrecisionDigits = tmpPrecInfo.Digits;

                if (neededPrecisionType != m_up.PrecisionType)
                {
                    ModifyUnitsChanged = true;
                    // Only m_up is written here; the ranges are updated separately by
                    // ConvertPrecisionOfARange.
                    m_up.PrecisionType = neededPrecisionType;
                }
                if (neededPrecisionDigits != m_up.PrecisionDigits)
                {
                    ModifyUnitsChanged = true;
                    m_up.PrecisionDigits = neededPrecisionDigits;
                }
            }
            return ModifyUnitsChanged;
        }
        /// <summary>
        /// Changes units, doesn't change values. Changes the collection.
        /// </summary>
        private bool ConvertUnitsOfCollection(IPSetUnits units)
        {
            // Defaults to the current unit, so an empty collection with an Unspecified value type
            // keeps its unit and returns false.
            DataUnit newDUnit = m_up.DataUnit;
            if (units == null)
            {
                throw new ArgumentNullException("Input param is Null!");
            }
            if (this.DataValueType == DataValueType.Unspecified && this.Count > 0)
            {
                throw new System.ArgumentException(Resources.DataValueType_Is_Unspecified);
            }
            if (this.DataUnit == DataUnit.Unspecified && this.Count > 0)
            {
                throw new System.ArgumentException(Resources.DataUnit_Is_Unspecified);
            }

            if (this.DataValueType != DataValueType.Unspecified)
            {
                // The target unit comes from units for the collection's value type; only m_up
                // changes here, since the ranges were converted beforehand.
                newDUnit = units.GetUnits(this.DataValueType);
            }

            if (m_up.DataUnit != newDUnit)
            {
                m_up.DataUnit = newDUnit;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Changes units, changes the range values as well.
        /// </summary>
        private bool ConvertUnitsOfARange(IPSetUnits units, IRange range,
                                        IUnitsConverter converter)
        {
            if (units == null || range == null || converter == null)
            {
                throw new ArgumentNullException("Input param is Null!");
            }
            DataUnit currDUnit = range.DataUnit;
            DataValueType DVType = range.DataValueType;
            // Both type and unit must be specified, because the target unit is chosen by type and
            // Convert needs a source unit.
            if (DVType == DataValueType.Unspecified)
            {
                throw new System.ArgumentException(Resources.DataValueType_Is_Unspecified);
            }
            if (currDUnit == DataUnit.Unspecified)
            {
                throw new System.ArgumentException(Resources.DataUnit_Is_Unspecified);
            }

            // The target unit is whatever units assigns to the range's value type.
            DataUnit newDUnit = units.GetUnits(DVType);

            bool ModifyUnitsChanged = false;
            if (currDUnit != newDUnit)
            {
                ModifyUnitsChanged = true;
                // Values are converted only for a non-empty range, but the unit is switched in
                // either case. The unit is set after Convert, so the converter sees the range
                // still in its old unit.
                if (!range.IsEmpty())
                    converter.Convert(currDUnit, newDUnit, range);
                range.DataUnit = newDUnit;
            }
            return ModifyUnitsChanged;
        }

        /// <summary>
        /// Changes Precision, doesn't changes the values.
        /// </summary>
        private bool ConvertPrecisionOfARange(IRange range)
        {
            if (range == null)
            {
                throw new ArgumentNullException("Input param is Null!");
            }
            DataValueType DVType = range.DataValueType;
            DataUnit Dunit = range.DataUnit;
            if (DVType == DataValueType.Unspecified)
            {
                throw new System.ArgumentException(Resources.DataValueType_Is_Unspecified);
            }
            if (Dunit == DataUnit.Unspecified)
            {
                throw new System.ArgumentException(Resources.DataUnit_Is_Unspecified);
            }
            // The current precision is read first so that only the parts that differ are written
            // and reported.
            DisplayPrecisionType currPrecisionType = range.PrecisionType;
            long currPrecisionDigits = range.PrecisionDigits;

            bool ModifyUnitsChanged = false;
            IPrecisionInfo tmpPrecInfo = PrecisionLibrary.GetPrecision(DVType, Dunit);
            DisplayPrecisionType neededPrecisionType = tmpPrecInfo.PrecisionType;
            long neededPrecisionDigits = tmpPrecInfo.Digits;

            if (neededPrecisionType != currPrecisionType)
            {
                ModifyUnitsChanged = true;
                range.PrecisionType = neededPrecisionType;
            }
            if (neededPrecisionDigits != currPrecisionDigits)
            {
                ModifyUnitsChanged = true;
                range.PrecisionDigits = neededPrecisionDigits;
            }
            return ModifyUnitsChanged;
        }
        #endregion
    }
}
