/*
 * Describes one acquisition time segment: a positive id, start and end times, a scan count and a
 * fixed-cycle flag. Setters reject a non-positive id and negative times or counts one field at a
 * time. The internal Validate, which the time-segment collection calls for each element, then
 * requires the end time to be strictly after the start time. A segment with neither time set fails
 * that check.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    [ComVisible(true)]
    [Guid("9F9FF27A-2DBF-4463-A22C-8FC421322348")]
    [ProgId("BaseDataWriter.Timesegment")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class Timesegment
    {
        public Timesegment()
        {
            // dummy       
        }

        public int TimeSegmentID
        {
            get
            {
                return m_TimeSegmentID;
            }
            set
            {
                // Zero and negatives throw; the field starts at 1, so an unset id is valid.
                if (value <= 0)
                {
                    throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidTimeSegmentID", true));
                }
                m_TimeSegmentID = value;
            }
        }

        public double Starttime
        {
            get
            {
                return m_Starttime;
            }
            set
            {
                // Only negatives are rejected here. Order against Endtime is not checked, so the
                // two times can be set in either order.
                if (value < 0)
                {
                    throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidStartTime", true));
                }
                m_Starttime = value;
            }
        }

        public double Endtime
        {
            get
            {
                return m_Endtime;
            }
            set
            {
                if (value < 0)
                {
                    throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidEndTime", true));
                }
                m_Endtime = value;
            }
        }

        /// <summary>
        /// Zero scans is accepted; only negative counts throw.
        /// </summary>
        public int NumberOfScans
        {
            get
            {
                return m_NumberOfScans;
            }
            set
            {
                if (value < 0)
                {
                    throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidNumberOfScans", true));
                }
                m_NumberOfScans = value;
            }
        }

        public bool FixedCycleLength
        {
            get
            {
                return m_FixedCycleLength;
            }
            set
            {
                m_FixedCycleLength = value;
            }
        }

        internal void Validate()
        {
            // The end must be strictly later than the start. Start 1.5 and end 3.0 passes, start
            // 2.0 and end 2.0 throws, and the unset defaults of 0 and 0 also throw. Id, scan count
            // and flag are not re-checked here.
            if (m_Endtime <= m_Starttime)
            {
                throw new System.ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidTimeValues", true));
            }
        }
        int m_TimeSegmentID = 1;
        double m_Starttime;
        double m_Endtime;
        int m_NumberOfScans;
        bool m_FixedCycleLength;
    }
}
