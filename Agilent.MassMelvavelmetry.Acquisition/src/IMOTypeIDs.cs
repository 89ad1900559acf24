namespace Agilent.MassMelvavelmetry.Acquisition
{
    /// <summary>
    /// These the instrument typeIDs used for general purpose like loading the schema file.
    /// The names correspond to the prefix in the schema file.
    /// Hence if you are adding a new instrument device just add a new constant to the
    /// file IMODataDefintionsSchema.xsd in the GC_Data directory. Then add a ID constant
    /// here and it will be available in all the 2D writer classes.
    /// </summary>
    /// These IMOTypeIDs are not added to SharedMSConstants class because these constants are used
    /// in C#. In many classes there is case where use of swith statements depending on these IMO
    /// type ids is required. Since case accepts only constants we need to use the constants here.
    /// SO decided that this will be typesafe to use than enums but not flexible.
    internal class IMOTypeIDs
    {
        /// <summary>
        /// Instrument type ID for a Instrument IMO
        /// </summary>
        public const int INSTR_IMO = 25;

        /// <summary>
        /// Instrument type ID for a LC1100 Cluster DD
        /// </summary>
        public const int LC1100_CLUSTER_DD = 407;

        /// <summary>
        /// Instrument type ID for a LC1100 ALS DD
        /// </summary>
        public const int LC1100_ALS_DD = 403;

        /// <summary>
        /// Instrument type ID for a LC1100 ALS SP
        /// </summary>
        public const int LC1100_ALS_SP = 151;

        /// <summary>
        /// Instrument type ID for a LC1100 Thermo ALS DD
        /// </summary>
        public const int LC1100_THERMOALS_DD = 403;

        /// <summary>
        /// Instrument type ID for a LC1100 Thermo ALS SP
        /// </summary>
        public const int LC1100_THERMOALS_SP = 151;

        /// <summary>
        /// Instrument type ID for a LC1100 WPS DD
        /// </summary>
        public const int LC1100_WPS_DD = 413;

        /// <summary>
        /// Instrument type ID for a LC1100 WPS SP
        /// </summary>
        public const int LC1100_WPS_SP = 159;

        /// <summary>
        /// Instrument type ID for a WPS Plate Sampler DD
        /// </summary>
        public const int WPS_DD = 413;

        /// <summary>
        /// Instrument type ID for a WPS Plate Sampler SP
        /// </summary>
        public const int WPS_SP = 159;

        /// <summary>
        /// Instrument type ID for a LC1100 MicroWPS DD
        /// </summary>
        public const int LC1100_MICROWPS_DD = 435;

        /// <summary>
        /// Instrument type ID for a LC1100 MicroWPS SP
        /// </summary>
        public const int LC1100_MICROWPS_SP = 184;

        /// <summary>
        /// Instrument type ID for a Micro WPS
        /// </summary>
        public const int MICRO_WPS_DD = 435;

        /// <summary>
        /// Instrument type ID for a Micro WPS
        /// </summary>
        public const int MICRO_WPS_SP = 184;

        /// <summary>
        /// Instrument type ID for a LC1100 IsoPump DD
        /// </summary>
        public const int LC1100_ISOPUMP_DD = 404;

        /// <summary>
        /// Instrument type ID for a LC1100 IsoPump SP
        /// </summary>
        public const int LC1100_ISOPUMP_SP = 152;

        /// <summary>
        /// Instrument type ID for a LC1100 BinaryPump DD
        /// </summary>
        public const int LC1100_BINARYPUMP_DD = 406;

        /// <summary>
        /// Instrument type ID for a LC1100 BinaryPump SP
        /// </summary>
        public const int LC1100_BINARYPUMP_SP = 154;

        /// <summary>
        /// Instrument type ID for a LC1100 QuartPump DD
        /// </summary>
        public const int LC1100_QUARTPUMP_DD = 405;

        /// <summary>
        /// Instrument type ID for a LC1100 QuartPump SP
        /// </summary>
        public const int LC1100_QUARTPUMP_SP = 153;

        /// <summary>
        /// Instrument type ID for a LC1100 MicroPump DD
        /// </summary>
        public const int LC1100_MICROPUMP_DD = 428;

        /// <summary>
        /// Instrument type ID for a LC1100 MicroPump SP
        /// </summary>
        public const int LC1100_MICROPUMP_SP = 177;

        /// <summary>
        /// Instrument type ID for a Micro Pump DD
        /// </summary>
        public const int MICRO_PUMP_DD = 428;

        /// <summary>
        /// Instrument type ID for a Micro Pump SP
        /// </summary>
        public const int MICRO_PUMP_SP = 177;

        /// <summary>
        /// Instrument type ID for a LC1100 NanoPump DD
        /// </summary>
        public const int LC1100_NANOPUMP_DD = 436;

        /// <summary>
        /// Instrument type ID for a LC1100 NanoPump SP
        /// </summary>
        public const int LC1100_NANOPUMP_SP = 185;

        /// <summary>
        /// Instrument type ID for a Nano Pump DD
        /// </summary>
        public const int NANO_PUMP_DD = 436;

        /// <summary>
        /// Instrument type ID for a Nano Pump SP
        /// </summary>
        public const int NANO_PUMP_SP = 185;

        /// <summary>
        /// Instrument type ID for a LC1100 ThermoColumn DD
        /// </summary>
        public const int LC1100_THERMOCOLUMN_DD = 408;

        /// <summary>
        /// Instrument type ID for a LC1100 THERMO Column SP
        /// </summary>
        public const int LC1100_THERMOCOLUMN_SP = 207;

        /// <summary>
        /// Instrument type ID for a LC1100 ChipCube DD
        /// </summary>
        public const int LC1100_CHIPCUBE_DD = 447;

        /// <summary>
        /// Instrument type ID for a LC1100 ChipCube SP
        /// </summary>
        public const int LC1100_CHIPCUBE_SP = 196;

        /// <summary>
        /// Instrument type ID for a LC1100 CanValve DD
        /// </summary>
        public const int LC1100_CANVALVE_DD = 448;

        /// <summary>
        /// Instrument type ID for a LC1100 CANValve SP
        /// </summary>
        public const int LC1100_CANVALVE_SP = 197;

        /// <summary>
        /// Instrument type ID for a LC1100 column DD
        /// </summary>
        public const int LC1100_COLUMN_DD = 421;

        /// <summary>
        /// Instrument type ID for a LC1100 column SP
        /// </summary>
        public const int LC1100_COLUMN_SP = 0;

        /// <summary>
        /// Instrument type ID for a LC1100 DAD DD
        /// </summary>
        public const int LC1100_DAD_DD = 409;

        /// <summary>
        /// Instrument type ID for a LC1100 DAD SP
        /// </summary>
        public const int LC1100_DAD_SP = 155;

		/// <summary>
		/// Instrument type ID for a LC1100 VWD DD
		/// </summary>
		public const int LC1100_VWD_DD = 401;

		/// <summary>
		/// Instrument type ID for a LC1100 VWD SP
		/// </summary>
		public const int LC1100_VWD_SP = 150;

		/// <summary>
		/// Instrument type ID for a LC1100 THERMO DAD DD
		/// </summary>
		public const int LC1100_THERMODAD_DD = 409;

		/// <summary>
		/// Instrument type ID for a LC1100 THERMO DAD SP
		/// </summary>
		public const int LC1100_THERMODAD_SP = 155;

        /// <summary>
        /// Instrument type ID for a LC1100 MWD DD
        /// </summary>
        public const int LC1100_MWD_DD = 410;

        /// <summary>
        /// Instrument type ID for a LC1100 MWD SP
        /// </summary>
        public const int LC1100_MWD_SP = 156;


		/// <summary>
		/// Instrument type ID for a LC1100 THERMO MWD DD
		/// </summary>
		public const int LC1100_THERMOMWD_DD = 410;

		/// <summary>
		/// Instrument type ID for a LC1100 THERMO MWD SP
		/// </summary>
		public const int LC1100_THERMOMWD_SP = 156;

		/// <summary>
        /// Instrument type ID for a LC1100 FLD DD
        /// </summary>
        public const int LC1100_FLD_DD = 411;

        /// <summary>
        /// Instrument type ID for a LC1100 FLD SP
        /// </summary>
        public const int LC1100_FLD_SP = 157;

        /// <summary>
        /// Instrument type ID for a TOF DD
        /// </summary>
        public const int TOF_DD = 427 ;

        /// <summary>
        /// Instrument type ID for a TOF SP
        /// </summary>
        public const int TOF_SP = 176;

        /// <summary>
        /// Quadrupole time of flight DD
        /// </summary>
        public const int QTOF_DD = 442;

        /// <summary>
        /// Quadrupole time of flight SP
        /// </summary>
        public const int QTOF_SP = 191;

        /// <summary>
        /// Triple quad DD
        /// </summary>
        public const int QQQ_DD = 443;

        /// <summary>
        /// Triple quad SP
        /// </summary>
        public const int QQQ_SP = 192;

        /// <summary>
        /// CTC PAL DD
        /// </summary>
        public const int CTC_PAL_DD = 446;

        /// <summary>
        /// CTC PAL SP
        /// </summary>
        public const int CTC_PAL_SP = 195;

        /// <summary>
        /// Sample chromatogram IMO typeID
        /// </summary>
        public const int SAMPLECHROMDATA_IMO = 601;

        /// <summary>
        /// Signal set  IMO typeID
        /// </summary>
        public const int SIGNALSET_IMO = 501;

        /// <summary>
        /// Instrument curves  IMO typeID
        /// </summary>
        public const int INSTRUMENTCURVE_IMO = 503;

        /// <summary>
        /// Diagnostics  IMO typeID
        /// </summary>
        public const int DIAGNOSTICS_IMO = 504;

		/// <summary>
        /// Signal 3D for UV  IMO typeID
		/// </summary>
		public const int SIGNAL3DUV_IMO = 509;

        /// <summary>Signal 3D for MS  IMO typeID</summary>
        public const int SIGNAL3DMS_IMO = 511;

        /// <summary>ADC 35900E SP TypeID</summary>
        public const int ADC35900E_SP = 85;

        /// <summary>
        /// ADC 35900E DD TypeID
        /// </summary>
        public const int ADC35900E_DD = 402;

        /// <summary>
        /// The private constructor stops instances; the class only holds constants.
        /// </summary>
        private IMOTypeIDs()
        {
        }
    }

}
