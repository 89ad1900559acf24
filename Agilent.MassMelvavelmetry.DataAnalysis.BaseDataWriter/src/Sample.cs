/*
 * Holds the descriptive and path information for one sample, exposed to COM clients as plain
 * properties. Only SampleId, DataFileNamePath and AcqMethodNamePath reject null or empty values on
 * assignment. The internal Validate checks just the two paths, which start empty and so fail until
 * they are set. SetValidDefaultSampleInfo fills the properties through their setters. It uses
 * single-space strings for the three checked ones, so every setter call passes and both paths then
 * satisfy Validate.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// This class defines properties associated with a sample.
    /// </summary>
    /// <remarks>
    /// It is recommended that <see cref="SetValidDefaultSampleInfo"/> 
    /// method be invoked to ensure valid default value initialization for each property.
    /// </remarks>
    [ProgId("BaseDataWriter.Sample")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("C27BB4B9-75B3-43c6-953F-AF9C3E8014A6")]
    [ComVisible(true)]
    public class Sample
    {
        #region constructors
        public Sample()
        {
            //dummy  
        }
        #endregion

        #region Datamembers

        /// <summary>
        /// Convert.ToString on a string returns the same text, so these hold literal defaults used
        /// only by SetValidDefaultSampleInfo. The single space is what lets the non-empty setters
        /// accept a placeholder.
        /// </summary>
        private string STR_SPACES = System.Convert.ToString(" ", System.Globalization.CultureInfo.InvariantCulture);
        private string STR_DEFAULT_BALTYPE = System.Convert.ToString("No Override", System.Globalization.CultureInfo.InvariantCulture);
        private string STR_DEFAULT_SAMPLETYPE = System.Convert.ToString("Sample", System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// Field defaults differ from the ones SetValidDefaultSampleInfo applies: here the
        /// injection volume and dilution factor are 0, while that method sets -1 and 1.
        /// </summary>
        private double m_InjectionVolume = System.Convert.ToDouble(0.0, System.Globalization.CultureInfo.InvariantCulture);
        private double m_DilutionFactor = System.Convert.ToDouble(0.0, System.Globalization.CultureInfo.InvariantCulture);
        private double m_WeightToVolume = System.Convert.ToDouble(0.0, System.Globalization.CultureInfo.InvariantCulture);
        private string m_SampleId = string.Empty;
        private string m_SampleName = string.Empty;
        private string m_SamplePosition = string.Empty;
        private string m_SampleType = string.Empty;
        private string m_DataFileNamePath = string.Empty;
        private string m_AcqMethodNamePath = string.Empty;
        private string m_DaMethodNamePath = string.Empty;
        private string m_CalibLevelName = string.Empty;
        private string m_Comments = string.Empty;
        private string m_UserName = string.Empty;
        /// <summary>
        /// No initializer, so AcqTime reads as DateTime.MinValue until it is assigned.
        /// </summary>
        private System.DateTime m_AcqTime;
        private bool m_LockedMode;
        /// <summary>
        /// A new sample starts as completed, the same value the default-setting method assigns.
        /// </summary>
        private bool m_SampleCompletedStatus = true;
        private string m_BarCode = string.Empty;
        private double m_EquilibrationTime = System.Convert.ToDouble(0.0, System.Globalization.CultureInfo.InvariantCulture);
        private string m_BalanceType = string.Empty;
        /// <summary>
        /// Starts null; the CustomAttributes setter ignores null, so once an array is assigned, the
        /// field cannot be reset to null through the property.
        /// </summary>
        private SampleCustomAttribute[] m_CustomAttributes;
        
        /// <summary>
        /// position of Vial in MetaRack.
        /// </summary>
        private string m_RackCode = string.Empty;
        /// <summary>
        /// from A1 to Z99 etc.
        /// </summary>
        private string m_RackPosition = string.Empty;
        /// <summary>
        /// barcode of microtiter plate/MetaMatrix.
        /// </summary>
        private string m_PlateCode = string.Empty;
        /// <summary>
        /// from A1 to Z99 or row, column. plus naming convention
        /// </summary>
        private string m_PlatePosition = string.Empty;

        #endregion

        #region Properties

        /// <summary>
        /// The rack and plate properties have no checks and accept null.
        /// </summary>
        public string RackCode { get { return m_RackCode; } set { m_RackCode = value; } }
        public string RackPosition { get { return m_RackPosition; } set { m_RackPosition = value; } }
        public string PlateCode { get { return m_PlateCode; } set { m_PlateCode = value; } }
        public string PlatePosition { get { return m_PlatePosition; } set { m_PlatePosition = value; } }
        
        public double InjectionVolume
        {
            get
            {
                return m_InjectionVolume;
            }
            set
            {
                m_InjectionVolume = value;
            }
        }

        public double DilutionFactor
        {
            get
            {
                return m_DilutionFactor;
            }
            set
            {
                m_DilutionFactor = value;
            }
        }

        public double WeightToVolume
        {
            get
            {
                return m_WeightToVolume;
            }
            set
            {
                m_WeightToVolume = value;
            }
        }

        /// <summary>
        /// Null and empty throw, but whitespace is accepted; for example, the single space used by
        /// the default method passes. Validate does not check this field, so an unset id stays
        /// empty.
        /// </summary>
        public string SampleId
        {
            get
            {
                return m_SampleId;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentNullException(BaseUtilities.GetResourceString("InvalidSampleID", true));
                }

                m_SampleId = value;
            }
        }

        public string SampleName
        {
            get
            {
                return m_SampleName;
            }
            set
            {
                m_SampleName = value;
            }
        }

        public string SamplePosition
        {
            get
            {
                return m_SamplePosition;
            }
            set
            {
                m_SamplePosition = value;
            }
        }

        public string SampleType
        {
            get
            {
                return m_SampleType;
            }
            set
            {
                m_SampleType = value;
            }
        }

        /// <summary>
        /// Same null-or-empty rule that Validate applies later. It is checked here too, so a bad
        /// path fails at assignment rather than only at validation.
        /// </summary>
        public string DataFileNamePath
        {
            get
            {
                return m_DataFileNamePath;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentNullException(BaseUtilities.GetResourceString("InvalidDataFileName", true));
                }
                m_DataFileNamePath = value;
            }
        }

        public string AcqMethodNamePath
        {
            get
            {
                return m_AcqMethodNamePath;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentNullException(BaseUtilities.GetResourceString("InvalidAcqMethodName", true));
                }
                m_AcqMethodNamePath = value;
            }
        }

        /// <summary>
        /// Unlike the acquisition method path, this path has no check and may be set to null or
        /// empty.
        /// </summary>
        public string DaMethodNamePath
        {
            get
            {
                return m_DaMethodNamePath;
            }
            set
            {
                m_DaMethodNamePath = value;
            }
        }

        public string CalibLevelName
        {
            get
            {
                return m_CalibLevelName;
            }
            set
            {
                m_CalibLevelName = value;
            }
        }

        public string Comments
        {
            get
            {
                return m_Comments;
            }
            set
            {
                m_Comments = value;
            }
        }

        public string UserName
        {
            get
            {
                return m_UserName;
            }
            set
            {
                m_UserName = value;
            }
        }

        public System.DateTime AcqTime
        {
            get
            {
                return m_AcqTime;
            }
            set
            {
                m_AcqTime = value;
            }
        }

        public bool LockedMode
        {
            get
            {
                return m_LockedMode;
            }
            set
            {
                m_LockedMode = value;
            }
        }

        public bool SampleCompletedStatus
        {
            get
            {
                return m_SampleCompletedStatus;
            }
            set
            {
                m_SampleCompletedStatus = value;
            }
        }

        public string BarCode
        {
            get
            {
                return m_BarCode;
            }
            set
            {
                m_BarCode = value;
            }
        }

        public double EquilibrationTime
        {
            get
            {
                return m_EquilibrationTime;
            }
            set
            {
                m_EquilibrationTime = value;
            }
        }

        public string BalanceType
        {
            get
            {
                return m_BalanceType;
            }
            set
            {
                m_BalanceType = value;
            }
        }

        /// <summary>
        /// A null assignment is silently ignored and leaves the current array in place. Elements
        /// are not inspected.
        /// </summary>
        public SampleCustomAttribute[] CustomAttributes
        {
            get
            {
                return m_CustomAttributes;
            }
            set
            {
                if (value != null)
                {
                    m_CustomAttributes = value;
                }
            }
        }




        #endregion

        #region Methods
        /// <summary>
        /// This method sets valid default values to all the properties of the class
        /// </summary>
        public void SetValidDefaultSampleInfo()
        {
            // Set valid default values
            InjectionVolume = System.Convert.ToDouble(-1.0, System.Globalization.CultureInfo.InvariantCulture);
            // Each value goes through its property setter, so the checked properties receive
            // non-empty placeholders: SampleId, DataFileNamePath and AcqMethodNamePath each get
            // one space.
            DilutionFactor = System.Convert.ToDouble(1.0, System.Globalization.CultureInfo.InvariantCulture);
            WeightToVolume = System.Convert.ToDouble(0.0, System.Globalization.CultureInfo.InvariantCulture);
            SampleId = STR_SPACES;
            SampleName = string.Empty;
            SamplePosition = string.Empty;
            SampleType = STR_DEFAULT_SAMPLETYPE;
            DataFileNamePath = STR_SPACES;
            AcqMethodNamePath = STR_SPACES;
            DaMethodNamePath = string.Empty;
            CalibLevelName = string.Empty;
            Comments = string.Empty;
            UserName = string.Empty;
            BarCode = string.Empty;
            EquilibrationTime = System.Convert.ToDouble(0.0, System.Globalization.CultureInfo.InvariantCulture);
            BalanceType = STR_DEFAULT_BALTYPE;
            LockedMode = false;
            SampleCompletedStatus = true;
            // Convert.ToDateTime of a DateTime returns it unchanged, so this stores the current
            // local time.
            AcqTime = System.Convert.ToDateTime(DateTime.Now, System.Globalization.CultureInfo.InvariantCulture);
            RackPosition = string.Empty;
            RackCode = string.Empty;
            PlatePosition = string.Empty;
            // CustomAttributes is not touched by this method, so any array assigned earlier
            // survives it.
            PlateCode = string.Empty;
        }

        /// <summary>
        /// This method validates the members of this class.
        /// </summary>
        internal void Validate()
        {
            // The setters already block null and empty, so this only fails when the setter was
            // never called and the field still holds its empty initial value.
            if (string.IsNullOrEmpty(m_DataFileNamePath))
            {
                throw new System.ArgumentNullException(BaseUtilities.GetResourceString("InvalidDataFileName", true));
            }
            if (string.IsNullOrEmpty(m_AcqMethodNamePath))
            {
                throw new System.ArgumentNullException(BaseUtilities.GetResourceString("InvalidAcqMethodName", true));
            }
        }
        #endregion
    }
}
