using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>A mass spectrum: abundance against m/z.</summary>
    [Serializable]
    public class MassSpectrum : SpectrumBase, IMassSpectrum
    {
        private IMSActualsInfo m_msActualsInfo;
        private double m_threshold;
        private List<double> m_selectionIons = new List<double>();

        public IMassSpecDescription Description
        {
            get { return DescriptionObject as IMassSpecDescription; }
        }

        public bool IsProfile
        {
            get { return Description != null && Description.MSDetails != null && Description.MSDetails.MSStorageMode == MSStorageMode.Profile; }
        }

        public IMSActualsInfo MSActualsInfo { get { return m_msActualsInfo; } set { m_msActualsInfo = value; } }
        public double Threshold { get { return m_threshold; } set { m_threshold = value; } }
        public List<double> SelectionIons { get { return m_selectionIons; } set { m_selectionIons = value; } }

        /// <summary>The first candidate with the same scan type, polarity and storage mode; null if none.</summary>
        public IMassSpectrum CompatibleSpectrum(IMassSpectrum[] candidates)
        {
            if (candidates == null)
            {
                return null;
            }
            foreach (IMassSpectrum candidate in candidates)
            {
                if (candidate != null && IsCompatible(candidate))
                {
                    return candidate;
                }
            }
            return null;
        }

        public void AssertIsCompatible(IMassSpectrum candidate)
        {
            if (candidate == null || !IsCompatible(candidate))
            {
                throw new ArgumentException("The spectra are not compatible.");
            }
        }

        private bool IsCompatible(IMassSpectrum candidate)
        {
            IMSDetails own = Description == null ? null : Description.MSDetails;
            IMSDetails other = candidate.Description == null ? null : candidate.Description.MSDetails;
            if (own == null || other == null)
            {
                return own == other;
            }
            bool scanTypesMatch = own.MSScanType == other.MSScanType || (own.MSScanType & other.MSScanType) != 0;
            return scanTypesMatch && PolarityMatches(own.IonPolarity, other.IonPolarity) &&
                   own.MSStorageMode == other.MSStorageMode;
        }

        private static bool PolarityMatches(IonPolarity a, IonPolarity b)
        {
            return a == b || a == IonPolarity.Mixed || b == IonPolarity.Mixed;
        }

        protected override FXDataBase CloneObject()
        {
            MassSpectrum copy = (MassSpectrum)base.CloneObject();
            copy.m_selectionIons = m_selectionIons == null ? null : new List<double>(m_selectionIons);
            return copy;
        }

        IMassSpectrum IMassSpectrum.Clone()
        {
            return (IMassSpectrum)CloneObject();
        }
    }
}
