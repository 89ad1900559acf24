/*
 * Peak finding inputs: a list of parameter sets, lookup of one set by Type, and peak filter
 * parameters.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IFindPeaksParameters
    {
        IParameterSet ParameterSetByType(Type desiredType);

        List<IParameterSet> ParameterSets { get; set;}

        IPSetPeakFilter PeakFilterParameters { get; set;}
    }
}
