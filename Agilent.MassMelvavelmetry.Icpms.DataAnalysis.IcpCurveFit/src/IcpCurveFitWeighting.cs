using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{               
    /// <summary>
    /// Specifies how to give higher weight to some calibration data points 
    /// relative to others. Higher weighting means greater impact on the best fit.
    /// </summary>
    [DisplayTextResourceAssembly(
        "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.CurveFitStrings")]     
    public enum IcpCurveFitWeighting
    {
        ///<summary>
        /// Weight data equally, no matter where they plot on the graph.
        ///</summary>
        [DisplayTextResource("weightEqual")]        
        weightEqual,

        ///<summary>
        /// Give more weight to low concentration points. Weighting equals one over concentration.
        /// This also can improve curve fitting for randomly distributed errors.
        ///</summary>
        [DisplayTextResource("weightOneOverX")]        
        weightOneOverX,
            
        ///<summary>
        /// Give more weight to low response points. Weighting equals one over response.
        /// This can improve curve fitting for signal-dependent errors.
        ///</summary>
        [DisplayTextResource("weightOneOverY")]        
        weightOneOverY,
        
        ///<summary>
        /// Specify a weighting for each calibration data point. 
        /// Weighting factors are entered in analyte list's Weight column.
        ///</summary>
        [DisplayTextResource("weightOneOverSDSquared")]        
        weightOneOverSDSquared,

        /// <summary>
        /// Weight equals the inverse of the concentration squared.
        /// </summary>
        [DisplayTextResource("weightOneOverXSquared")]
        weightOneOverXSquared,
        // The full quant table's spellings (IcpFullQuantTable).
        [DisplayTextResource("NoWeighting")] NoWeighting,
        [DisplayTextResource("IntensityZeroError")] IntensityZeroError,
        [DisplayTextResource("OneOverX")] OneOverX,
        [DisplayTextResource("OneOverXSquare")] OneOverXSquare,
        [DisplayTextResource("OneOverY")] OneOverY,
    }
}
