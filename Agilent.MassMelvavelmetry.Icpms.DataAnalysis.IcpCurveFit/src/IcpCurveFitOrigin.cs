using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Specifies behavior at concentration = 0.
    /// </summary>
    [DisplayTextResourceAssembly(
        "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.CurveFitStrings")] 
    public enum IcpCurveFitOrigin
    {                
        /// <summary>
        /// Ignore the blank when curve fitting.
        /// Graph may not pass through origin, and errors can be large at very low concentrations.
        /// </summary>
        [DisplayTextResource("originIgnore")]        
        originIgnore,           
            
        /// <summary>
        /// Force graph through zero. This is a valid option for ICP-MS quantitation because it 
        /// commonly has extremely low backgrounds, but you can choose not to force the graph 
        /// through zero if you are using a different curve equation.
        /// </summary>
        /// <remarks>
        /// Zero is added to the list of calibration data points in place of the blank.
        /// This is equivalent to signal blank subtraction
        /// if you also perform blank subtraction. 
        /// When the fitted graph is exactly linear, the coefficent of determination (R2) is
        /// expected to always be greater than or equal to zero 
        /// (Neter J. et al (1996) Applied Linear Statistical Models; 
        /// Draper N.R. and Smith H. (1998) Applied Regression Analysis).
        /// With log fit, be careful when forcing the graph to go through the origin, because the untransformed 
        /// equation for the best fit curve may not follow all of the data points for the calibration standards.
        /// Quadratic fit with weighting of SD-Squared cannot be forced through zero.
        /// </remarks>
        [DisplayTextResource("originForce")]        
        originForce,
             
        /// <summary>
        /// Blank is included in curve fit only if it is greater than zero. 
        /// Only the blank corrected response and concentration are graphed.
        /// The graph will typically not pass through the origin if any data point has
        /// a signal less than the blank signal.
        /// </summary>
        [DisplayTextResource("originBlankOffset")]        
        originBlankOffset,
        // The full quant table's spellings (IcpFullQuantTable).
        [DisplayTextResource("Exclude_Blank")] Exclude_Blank,
        [DisplayTextResource("IncludeBlank")] IncludeBlank,
        [DisplayTextResource("Exclude_Zero_Concentration")] Exclude_Zero_Concentration,
    }
}
