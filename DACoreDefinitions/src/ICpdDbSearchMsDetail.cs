/*
 * One MS detail of a search hit: observed and calculated m/z and height, read-only differences and
 * height percentages, attribute definitions, and units and precision per value type.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface ICpdDbSearchMsDetail : IConsistency, IChangeNotify, IConvertibleValueContainer, ICloneable
    {
        double CalculatedHeight { get; set;}
        double CalculatedHeightPercent { get;}
        double CalculatedMz { get; set; }
        double Difference { get;}
        double Height { get; set;}
        double HeightPercent { get;}
        int ID { get; set; }
        double Mz { get; set;} 
        double RelativeDifference { get;}

        ICpdDbSearchMsDetail Clone();

        IResultAttributeDefinitions ListAttributeDefinitions {get;}
        IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType);
    }
}
