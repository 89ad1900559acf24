namespace Agilent.MassMelvavelmetry.Icpms
{
    /// <summary>
    /// Constants Class
    /// </summary>
    public class IcpmsConstants
    {
        // Mass Range
        public const int MassRange_Min = 2;				// Minimum of ICP-MS Mode (HMI) 
        public const int MassRange_Max = 260;			// Maximum of ICP-MS Mode (HMI) 
        public const double MassDelta = 0.05;							// max modification factor for mass values

        // Datapoints per mass: always 20
        public const int DataPoints = 20;

        // Mass Extraction Window
        public const float MassExtractionWindow_Left = -0.45f;	// left mass extraction width 
        /// <summary>
        /// The window spans the nominal mass -0.45 to +0.5. For example, mass 56 extracts 55.55 to
        /// 56.5, which leaves a 0.05 gap before the next mass's window starts at 56.55.
        /// </summary>
        public const float MassExtractionWindow_Right = 0.5f;	// right mass extraction width 

        // Tune && Time Program steps
        public const int TuneStep_Max = 6;
        public const int TimeProgramStep_Max = 10;
        /// <summary>
        /// Equal to TimeProgramStep_Max (10).
        /// </summary>
        public const int TotalStep_Max = 10; 

        // batch patterns
        public const int Replicate_Max = 100;

        /// <summary>
        /// Private so the class cannot be instantiated; it only holds constants.
        /// </summary>
        private IcpmsConstants()
        {
        }

        // Peak Pattern Value 
        public enum PeakPattern : short
        {
            TRA = 1,        // TRA Pattern 
            /// <summary>
            /// Derived from TRA, so FullQuant is 3 points and SemiQuant is 6. Maximum is a literal
            /// 20 and equals DataPoints.
            /// </summary>
            FullQuant = (TRA * 3),      // FullQuant Pattern 
            SemiQuant = (TRA * 6),      // SemiQuant Pattern 
            Maximum = 20,      // Maximum Method  
        }
        public const int PeakPatternPoints_TRA = (int)PeakPattern.TRA;			// Points of Peak Pattern TRA 
        public const int PeakPatternPoints_FullQuant = (int)PeakPattern.FullQuant; // Points of Peak Pattern Full 
        public const int PeakPatternPoints_SemiQuant = (int)PeakPattern.SemiQuant; // Points of Peak Pattern Semi 
        public const int PeakPatternPoints_Max = (int)PeakPattern.Maximum;		// Max Points of Peak Pattern  

        // CompountID
        public const int CompoundID_Range = 3000;		// compound_id range for each mode 
        /// <summary>
        /// Offsets are 0, 3000, 6000 and 9000. Each mode's ids must stay below CompoundID_Range, or
        /// they run into the next mode's block.
        /// </summary>
        public const int CompoundID_Offset_FullQuant = 0;		// Full     mode 
        public const int CompoundID_Offset_SemiQuant = (CompoundID_Range);		// Semi     mode 
        public const int CompoundID_Offset_IR = (CompoundID_Range * 2);	// Isotope  mode 
        public const int CompoundID_Offset_ID = (CompoundID_Range * 3);	// ID       mode 

        // Atomic Number
        public const int AtomicNumber_Min = 1;
        public const int AtomicNumber_Max = 103;

        // Stabilization Time 
        public const int StabilizationTime_Max = 999;
        public const int StabilizationTime_Min = 5;
    }
}
