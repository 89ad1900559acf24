/*
 * Splits a list of sample-type names into general types and QC types for a registration event. A
 * name counts as general when it matches a SampleType enum member's name, and as QC otherwise.
 * Both groups are sorted once in the constructor, and each property returns a fresh array.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class RegistSampleTypeChangedEventArgs : EventArgs
    {
        string[] m_sampleTypes;
        List<string> m_generalSamples;
        List<string> m_qcSamples;

        public RegistSampleTypeChangedEventArgs(string[] sampleTypes)
        {
            m_sampleTypes = sampleTypes;

            m_generalSamples = new List<string>();
            m_qcSamples = new List<string>();

            List<string> generalSampleTypes = new List<string>();

            // These are the enum member names used as the general-type test.
            foreach (SampleType st in Enum.GetValues(typeof(SampleType)))
            {
                generalSampleTypes.Add(st.ToString());
            }

            foreach (string s in sampleTypes)
            {
                // The match is exact and case-sensitive, so a name differing only in case lands in
                // the QC list; duplicates are kept in whichever list they fall into.
                if (generalSampleTypes.Contains(s))
                {
                    m_generalSamples.Add(s);
                }
                else
                {
                    m_qcSamples.Add(s);
                }
            }

            // Both lists use the default string comparer, while SampleTypes keeps the caller's
            // original order and array.
            m_generalSamples.Sort();
            m_qcSamples.Sort();
        }

        public string[] SampleTypes
        {
            get
            {
                return m_sampleTypes;
            }
        }

        public string[] GeneralSampleTypes
        {
            get
            {
                return m_generalSamples.ToArray();
            }
        }

        public string[] QCSampleTypes
        {
            get
            {
                return m_qcSamples.ToArray();
            }
        }
    }
}
