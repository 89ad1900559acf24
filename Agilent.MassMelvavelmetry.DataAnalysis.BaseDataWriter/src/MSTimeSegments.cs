/*
 * Keeps the array of time segments for a run, together with an IRM status. Assigning TimeSegments
 * runs Validate first, which rejects a null or empty array and then validates each segment in
 * turn. A failing array therefore never replaces the stored one. The IRM status setter accepts
 * only three listed enum values.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Class that maintains multipl Timesegment objects
    /// </summary>
    [ComVisible(true)]
    [Guid("2262DEB9-FB77-458a-AC45-D0187D12D132")]
    [ProgId("BaseDataWriter.MSTimeSegments")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class MSTimeSegments
    {
        #region Constructors
        public MSTimeSegments()
        {
            //dummy implememtatin
        }
        #endregion
 
        #region Properties
        
        /// <summary>
        /// The getter returns null until a valid array has been assigned.
        /// </summary>
        public Timesegment[] TimeSegments
        {
            get
            {
                return m_timeSegments;
            }
            set
            {
                // Validation runs before the field is written, so an exception leaves the
                // previously stored array in place.
                Validate(value);
                m_timeSegments = value;
            }
        }

        public IRMStatus StatusForIRM
        {
            get
            {
                return m_irmStatus;
            }
            set
            {
                IRMStatus irmStatusValue = value;
                // Only the three listed statuses are stored; any other value, such as an integer
                // cast to IRMStatus, throws ArgumentException.
                switch (irmStatusValue)
                {
                    case IRMStatus.OnAfterRetentionTime:
                    case IRMStatus.OnBeforeRetentionTime:
                    case IRMStatus.Off:
                        m_irmStatus = value;
                        break;
                    default:
                        throw new System.ArgumentException(BaseUtilities.GetResourceString("InvalidIRMStatus", true));
                }
            }
        }

        #endregion
 
        #region Methods
        
        internal void Validate(Timesegment[] tsArray)
        {
            if (tsArray == null)
            {
                throw new System.ArgumentNullException(BaseUtilities.GetResourceString("InvalidTimeSegmentsArray", true));
            }
            // An empty array is reported with the same ArgumentNullException and message as a null
            // array.
            if (tsArray.Length <= 0)
            {
                throw new System.ArgumentNullException(BaseUtilities.GetResourceString("InvalidTimeSegmentsArray", true));
            }
            // Each segment must have its end time after its start time. The first bad segment
            // stops the loop, and a null element would throw when its Validate is called.
            foreach (Timesegment tsItem in tsArray)
            {
                tsItem.Validate();
            }
        }
        #endregion
        Timesegment[] m_timeSegments;
        IRMStatus m_irmStatus;
    }
}
