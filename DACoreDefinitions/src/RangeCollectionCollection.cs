/*
 * Keeps an ordered list of RangeCollection objects with the same change tracking as
 * RangeCollection. Add, Insert, Remove and the indexer setter set m_HasChanged under lock(this).
 * HasChanged also reports any child whose HasChanged is true, and MakeConsistent clears its own
 * flag and those of the children. OnValidate, which CollectionBase runs before inserts, sets and
 * removes made through List, admits only objects whose exact type is RangeCollection.
 */
using System;
using System.Collections;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    [Serializable]
    public class RangeCollectionCollection : System.Collections.CollectionBase, IConsistency
    {
        

        #region IConsistency Members
        /// <summary>
        /// Suspend aspects of consistency checking during a batch of changes
        /// </summary>
        public bool CheckingSuspended
        {
            // Always false, and assigned values are ignored.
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
                lock (this)
                {
                    if (this.m_HasChanged)
                    {
                        return true;
                    }
                    for (int ind = 0; ind < this.List.Count; ind++)
                    {
                        // Children are read with as, so an entry that is not a RangeCollection is
                        // skipped rather than throwing.
                        RangeCollection rangeCollection = this.List[ind] as RangeCollection;

                        if (rangeCollection != null && rangeCollection.HasChanged)
                        {
                            return true;
                        }
                    }
                    // Reached only when nothing reported a change, so this returns false.
                    return this.m_HasChanged;
                }
            }
        }
        private readonly int m_version;

        /// <summary>
        /// Set by Add, Insert, Remove and the indexer setter; cleared by MakeConsistent.
        /// </summary>
        private bool m_HasChanged = false;

        /// <summary>
        /// MakeConsistent Method
        /// </summary>
        public virtual void MakeConsistent()
        {
            // Children are made consistent as well, so HasChanged is false after this call.
            lock (this)
            {
                // Held under the lock so no mutator can set the flag between clearing it and
                // walking the children; each child clears its own flag and those of its ranges.
                m_HasChanged = false;
                for (int ind = 0; ind < this.List.Count; ind++)
                {
                    IConsistency child = this.List[ind] as IConsistency;
                    if (child != null)
                    {
                        child.MakeConsistent();
                    }
                }
            }
        }

        /// <summary>
        /// Mark As Changed Method
        /// </summary>
        protected void MarkAsChanged()
        {
            m_HasChanged = true;
        }
        #endregion

        #region Indexer

        /// <summary>
        /// RangeCollection this[int index]
        /// </summary>
        public RangeCollection this[int index]
        {
            get
            {
                lock (this)
                {
                    // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the
                    // underlying list.
                    return (RangeCollection)List[index];
                }

            }
            set
            {
                lock (this)
                {
                    List[index] = value;
                    this.m_HasChanged = true;
                }
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// Add Method
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int Add(RangeCollection value)
        {
            int retVal;
            lock (this)
            {
                this.m_HasChanged = true;
                // List.Add runs OnValidate first, so a wrong type throws before the item is
                // stored.
                retVal = List.Add (value);
            }
            return retVal;
        }

        /// <summary>
        /// IndexOf Method
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int IndexOf(RangeCollection value)
        {
            int retVal;
            lock (this)
            {
                retVal = List.IndexOf (value);
            }
            return retVal;
        }

        /// <summary>
        /// Insert Method
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public void Insert(int index, RangeCollection value)
        {
            lock (this)
            {
                List.Insert (index, value);
                this.m_HasChanged=true;
            }
        }

        /// <summary>
        /// Remove Method
        /// </summary>
        /// <param name="value"></param>
        public void Remove(RangeCollection value)
        {
            lock (this)
            {
                // CollectionBase validates the value and throws ArgumentException when it is not
                // present.
                List.Remove (value);
                this.m_HasChanged = true;
            }
        }

        /// <summary>
        /// Contains Method
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Contains(RangeCollection value)
        {
            bool retVal;
            lock (this)
            {
                retVal = List.Contains (value);
            }
            return retVal;
        }

        #region On Validate

        /// <summary>
        /// OnValidate Method
        /// </summary>
        /// <param name="value"></param>
        protected override void OnValidate( Object value )
        {
            // Compares the exact runtime type, so a class derived from RangeCollection is rejected
            // too; a null value throws NullReferenceException at GetType.
            if (value.GetType() != typeof(RangeCollection)) 
            { 
                 throw new System.ArgumentException(Resources.Value_Must_Be_Of_Type_RangeCollection, Resources.Value); 
            }
        }
        #endregion

        /// <summary>
        /// CopyTo Method
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        public void CopyTo(RangeCollection[] array, int index)
        {
            lock (this)
            {
                // Uses the same checks in the same order as RangeCollection.CopyTo: null, negative
                // index, rank, then room for Count items starting at index.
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
                    array[i + index] = (RangeCollection)InternalList[i];
                }
            }
        }
        #endregion
    }
}
