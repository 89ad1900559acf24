/*
 * Calculator result exposed as a DataSet with item attribute definitions; it can be cloned and
 * converted between units.
 */
using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface ICalculatorResults : IResult, IConvertibleValueContainer, ICloneable
    {
        DataSet DataSet { get; }

        ICalculatorResults Clone();

        IResultAttributeDefinitions ItemAttributeDefinitions { get;}

    }
}
