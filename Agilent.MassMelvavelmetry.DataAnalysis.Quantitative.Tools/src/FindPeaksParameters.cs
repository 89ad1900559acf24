using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools
{
    /// <summary>
    /// Parameters of the chromatogram peak finder: the peak filter and any further parameter
    /// sets added to it.
    /// </summary>
    public class FindPeaksMsMsChromParameters : IFindPeaksParameters
    {
        private List<IParameterSet> parameterSets = new List<IParameterSet>();
        private IPSetPeakFilter peakFilterParameters;

        public List<IParameterSet> ParameterSets
        {
            get { return parameterSets; }
            set { parameterSets = value; }
        }

        public IPSetPeakFilter PeakFilterParameters
        {
            get { return peakFilterParameters; }
            set { peakFilterParameters = value; }
        }

        /// <summary>
        /// The first of the peak filter and the added parameter sets that is of the type; null
        /// when there is none.
        /// </summary>
        public virtual IParameterSet ParameterSetByType(Type desiredType)
        {
            if (peakFilterParameters != null && desiredType.IsInstanceOfType(peakFilterParameters))
            {
                return peakFilterParameters;
            }
            if (parameterSets != null)
            {
                foreach (IParameterSet pset in parameterSets)
                {
                    if (desiredType.IsInstanceOfType(pset))
                    {
                        return pset;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Parameters of the spectrum peak finder. The peak filter's maximum peak count is applied
    /// only when TOF parameters are given.
    /// </summary>
    public class FindPeaksMSParameters : FindPeaksMsMsChromParameters
    {
        private IPSetTofPeakFinder tofParameters;

        public IPSetTofPeakFinder TOFParameters
        {
            get { return tofParameters; }
            set { tofParameters = value; }
        }

        public override IParameterSet ParameterSetByType(Type desiredType)
        {
            if (tofParameters != null && desiredType.IsInstanceOfType(tofParameters))
            {
                return tofParameters;
            }
            return base.ParameterSetByType(desiredType);
        }
    }
}
