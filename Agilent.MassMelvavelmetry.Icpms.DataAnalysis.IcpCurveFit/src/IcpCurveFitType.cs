using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Relationship between response and analyte concentration.
    /// No support (yet) for other relationships such as log-log.
    /// </summary>    
    [DisplayTextResourceAssembly(
        "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.CurveFitStrings")] 
    public enum IcpCurveFitType
    {
        ///<summary>
        /// Linear relationship between response and analyte concentration.
        ///</summary>
        [DisplayTextResource("fitLinear")]        
        fitLinear,
        
        ///<summary>
        /// Quadratic (second order) relationship between response and analyte concentration.
        /// Constrained-slope alogorithm is used when applicable, e. g. when signal at 
        /// zero analyte concentration is forced to be zero.
        ///</summary>
        [DisplayTextResource("fitQuadratic")]        
        fitQuadratic,
        
                    
        ///<summary>
        /// Do not graph or calculate unknown concentrations using this data point.
        /// Use Exclude for a clear outlier that is definitely not part of the calibration curve.
        /// </summary>
        /// <remarks>
        /// This option is much better than deleting the data point because it also exlcudes the data
        /// from quality control calculations. It is better than Ignore(only display)
        /// because excluded calibration points are
        /// excluded from the quantitative analysis in addition to not being displayed.
        /// </remarks>
        [DisplayTextResource("fitExclude")]        
        fitExclude,

        [DisplayTextResource("fitQuadraticDS")]
        QuadraticDS,
        [DisplayTextResource("fitIS")] IS,
        // The full quant table's spellings (IcpFullQuantTable).
        [DisplayTextResource("Linear_Without_Zero")] Linear_Without_Zero,
        [DisplayTextResource("Linear_With_Zero")] Linear_With_Zero,
        [DisplayTextResource("NonZero")] NonZero,
    }
}
