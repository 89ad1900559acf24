using System;
using System.IO;
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// This class consists of all function for validating supporting class
    /// and some helper function needed in rest of code.
    ///
    /// </summary>
    static class CUF
    {
        /// <summary>
        /// Validate function for Exclude ParameterSet
        /// used for used for checking whether given exclude parameter set is valid.
        /// </summary>
        /// <param name="excludeParamSet"> object of type IPSetExcludeMass</param>
        private static void Validate(IPSetExcludeMass excludeParamSet)
        {
            // A null exclude set counts as valid; only a present set that fails its own check is
            // rejected.
            if (excludeParamSet != null)
            {
                if (!excludeParamSet.Validate())
                {
                    throw new System.ArgumentException(Resources.ExcludeParamSet_Not_Valid);
                }
            }
        }
        /// <summary>
        /// Validate function for Extract ParameterSet
        /// used for checking whether given extract paramset is valid.
        /// <param name="extractParamSet">object of type IPSetExtractChrom</param>
        /// </summary>
        public static void Validate(IPSetExtractChrom extractParamSet)
        {
            // The checks run in order, so the first failure decides which exception is thrown:
            // null, then failed self-check, then unspecified scan type, then no ion polarity.
            if (extractParamSet == null)
            {
                throw new ArgumentNullException(Resources.PSetExtractChrom_Object);
            }
            if (extractParamSet.Validate() == false)
            {
                throw new InvalidDataException(Resources.PSetExtractChrom_Object_Not_Valid);
            }
            if (extractParamSet.MSScanTypeFilter == MSScanType.Unspecified)
            {
                throw new  InvalidDataException(BUF.FormatMessageString("ScanType_Unspecified"));
            }
            if (IonPolarity.None==extractParamSet.IonPolarityFilter)
            {
                throw new  InvalidDataException(BUF.FormatMessageString("Ionpolarity_Unassigned"));
            }
        }
    }
    /// <summary>
    /// This class is responsible for any kind of conversion from 
    /// default data units to required unit and precision and vice versa.
    /// It uses ParameterSet based input to perform such operations.
    /// It also uses AcquisitionMetaData object for delay calculations.
    /// </summary>
    class UnitConverterMgr : DisposableBase
    {
        #region Member variable declaration
        /// <summary>
        /// PSetUnits variable stores the Params Eg: Chrom Unit, Spec Unit and Chrom XUnit.
        /// </summary>
        private IPSetUnits m_PSetUnits;

        /// <summary>
        /// This pset stores default Unit Params for chromatograms.
        /// We use these units internally. 
        /// 
        /// We cannot use the public class PSetUnits because we need initialization 
        /// of chrom unit to UnitTime, not UnitKey (as in the public class).
        /// </summary>
        private IPSetUnits m_DefaultChromPSetUnits;

        /// <summary>
        /// used for storing file meta data which has Acquisition meta Information
        /// We need this data to calculate Delay
        /// </summary>
        private IAcqMetaData m_AcqMetaDataRef;
        /// <summary>
        /// reference to device meta data. To get delay for each device. 
        /// </summary>
        private System.Data.DataTable m_DeviceTableRef;
        // This variable is used to check whether delay initialized or not
        private bool m_IsDelayInitialized;
        /// <summary>
        /// Delay and use flag for the MS device. They are set through SetMSDeviceDelayInfo rather
        /// than read from the device table.
        /// </summary>
        private double m_MSDeviceDelay;
        private bool m_UseMSDeviceDelay;
        #endregion

        #region Constructor and destructor
        public UnitConverterMgr()
        {
            // Both unit sets start from PSetUnits defaults. Only the internal one is forced to
            // minutes for chromatogram x values.
            m_PSetUnits = new PSetUnits();
            m_DefaultChromPSetUnits = new PSetUnits();
            m_DefaultChromPSetUnits.ChromXValueUnitType = CGC.DEFAULT_CHROM_X_DATAUNIT;
        }

        /// <summary>
        /// Close runs before base cleanup. Exceptions are traced and then rethrown, not swallowed.
        /// </summary>
        protected override void Cleanup()
        {
            try
            {
                Close();
                m_PSetUnits = null;
                base.Cleanup();
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// This function stops any progress going on and closes all file handles.
        /// </summary>
        public void Close()
        {
            // Close clears the metadata, device table and delay state but keeps the unit settings,
            // so the converter can be set up again. Only Cleanup drops m_PSetUnits.
            m_AcqMetaDataRef = null;
            m_DeviceTableRef = null;
            m_IsDelayInitialized = false;
            m_MSDeviceDelay = 0;
            m_UseMSDeviceDelay = false;
        }

        /// <summary>
        /// This function is used to initialized wth the default pset unit params type. 
        /// "Chrom and Spec unit types"
        /// </summary>
        /// <param name="psetUnits">reference the pset containing Unit Parameters</param>
        public void SetUnitValue(IPSetUnits psetUnits)
        {
            // Entry and exit are traced only when the CoreDataAccess switch is at Verbose level.
            System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            try
            {
                if (psetUnits == null)
                {
                    throw new System.ArgumentNullException(Resources.SetUnitValue, Resources.PSetUnit_Parameter_Cannot_Be_Null);
                }
                // A clone is kept, so later changes to the caller's pset do not alter conversions.
                m_PSetUnits = psetUnits.Clone();
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }
        /// <summary>
        /// Returns data units information which this object has that it will use for conversions.
        /// </summary>
        public IPSetUnits PSetDataUnits
        {
            // This returns the live internal clone, not a copy.
            get
            {
                return m_PSetUnits;
            }
        }

        /// <summary>
        /// This function gets the DisplayPrecisionType and precision.
        /// </summary>
        /// <param name="unit">DataUnit whose precision infomation we required</param>
        /// <param name="dvType">DataValueType whose precision infomation we required</param>
        /// <param name="digits">reference to digits</param>
        /// <param name="displayPrecisionType">ref to displayPrecisionType</param>
        public void GetUnitsPrecisionAndType( DataUnit unit,
                                              DataValueType dvType, 
                                              out int digits, 
                                              out DisplayPrecisionType displayPrecisionType)
        {
            System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            try
            {
                // An Unknown unit or value type is not an error here: it yields Absolute precision
                // with 0 digits.
                displayPrecisionType = DisplayPrecisionType.Absolute;
                digits = 0;
                if ((unit != DataUnit.Unknown) && (dvType != DataValueType.Unknown))
                {
                    IPrecisionInfo precInfo = PrecisionLibrary.GetPrecision(dvType, unit);
                    if (precInfo != null)
                    {
                        displayPrecisionType = precInfo.PrecisionType;
                        digits = (int)precInfo.Digits;
                    }
                    else
                    {
                        // Precision that is missing for a known unit and type throws.
                        throw new ArgumentNullException(Resources.Precision_Not_Found);
                    }
                }
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

        /// <summary>
        /// This function Sets the Range Data unit and precision.
        /// </summary>
        /// <param name="sRange">ref to the RangeCollection</param>
        /// <param name="unit">unit</param>
        /// <param name="dvType">dvType</param>
        public void SetUnitsPrecisionAndType(ref RangeCollection sRange,
                                             DataUnit unit,
                                             DataValueType dvType)
        {
            System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            try
            {
                DisplayPrecisionType displayPrecType;
                int digits = 0;

                // Unlike the single-range version, precision is looked up even for a null
                // collection, so a missing precision throws before the null check.
                IPrecisionInfo precInfo = PrecisionLibrary.GetPrecision(dvType, unit);
                if (precInfo != null)
                {
                    displayPrecType = precInfo.PrecisionType;
                    digits = (int)precInfo.Digits;
                }
                else
                {
                    throw new ArgumentNullException(Resources.Precision_Not_Found);
                }
                // A null collection is left alone after a successful lookup.
                if (sRange != null)
                {
                    sRange.InitializeUnitsAndPrecision(unit, dvType, displayPrecType, digits);
                }
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

        /// <summary>
        /// This function Sets the Range Data unit and precision.
        /// </summary>
        /// <param name="range">ref to the Range</param>
        /// <param name="unit">unit</param>
        /// <param name="dvType">dvType</param>
        public void SetUnitsPrecisionAndType(ref IRange range,
                                             DataUnit unit,
                                             DataValueType dvType)
        {
            System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            try
            {
                DisplayPrecisionType displayPrecType;
                int digits = 0;
                // A null range throws InvalidOperationException, not ArgumentNullException.
                if (range != null)
                {
                    IPrecisionInfo precInfo = PrecisionLibrary.GetPrecision(dvType, unit);
                    if (precInfo != null)
                    {
                        displayPrecType = precInfo.PrecisionType;
                        digits = (int)precInfo.Digits;
                    }
                    else
                    {
                        throw new ArgumentNullException(Resources.Precision_Not_Found);
                    }
                    // The range's values are not converted; only their unit, value type and
                    // precision are relabelled.
                    range.DataUnit = unit;
                    range.DataValueType = dvType;
                    range.PrecisionDigits = digits;
                    range.PrecisionType = displayPrecType;
                }
                else
                {
                    throw new InvalidOperationException(Resources.Range_Cannot_Be_Null);
                }
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
        }

        /// <summary>
        /// This function converts extracted range data into the specified units and precision.
        /// </summary>
        /// <param name="valueContainter">valueContainter reference used for
        ///  getting the value container of the data</param>
        public bool ConvertExtractedObject(IConvertibleValueContainer valueContainter)
        {
            System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Start);
            bool isConversionDone = false;
            try
            {
                // Both the unit settings and the acquisition metadata must be present. The
                // metadata is also passed as the unit converter, so it is expected to implement
                // IUnitsConverter.
                if (m_PSetUnits == null)
                {
                    throw new InvalidOperationException(Resources.PSetUnits_Expected_To_Be_Not_Null);
                }
                if (m_AcqMetaDataRef == null)
                {
                    throw new InvalidOperationException(Resources.AcqMetaData_Is_Null);
                }
                isConversionDone = valueContainter.ConvertUnits(m_PSetUnits,
                                                     m_AcqMetaDataRef);
            }
            catch (Exception ex)
            {
                BUF.DumpTrace(ex);
                throw;
            }
            finally
            {
                System.Diagnostics.Trace.WriteLineIf(CGC.TS.TraceVerbose, Tm.Finish);
            }
            return isConversionDone;
        }

        /// <summary>
        /// This function converts RangeCollection unit to default chrom unit of minutes.
        /// </summary>
        public void ConvertToDefChromUnits(ref RangeCollection ranges)
        {
            // The null check on ranges comes before the metadata check, so a null collection
            // succeeds even with no metadata.
            if (null == ranges)
            {
                // Nothing to do for null values
                return;
            }
            if (this.m_AcqMetaDataRef == null)
            {
                throw new InvalidOperationException(Resources.AcqMetaData_Is_Null);
            }
            // Non-empty ranges must already be in minutes or in the configured chromatogram x
            // unit; any other unit throws.
            if (!ranges.IsEmpty())
            {
                // Ranges already in minutes are returned untouched, so values are never converted
                // twice.
                if (ranges.DataUnit == CGC.DEFAULT_CHROM_X_DATAUNIT)
                {
                    // Nothing to do
                    return;
                }
                if (ranges.DataUnit != m_PSetUnits.ChromXValueUnitType)
                {
                    throw new ArgumentException(Resources.Data_Access_Units_And_Range_Units_Do_Not_Match);
                }
            }
            // Else, is empty or in different units than requested - just set value and precision
            ranges.ConvertUnits(m_DefaultChromPSetUnits, m_AcqMetaDataRef);
        }

        /// <summary>
        /// This function converts IRange unit to default chrom unit of minutes.
        /// </summary>
        public void ConvertToDefChromUnits(ref IRange range)
        {
            if (null == range)
            {
                return;
            }
            if (this.m_AcqMetaDataRef == null)
            {
                throw new InvalidOperationException(Resources.AcqMetaData_Is_Null);
            }
            // The same unit rules apply as for collections: already in minutes returns early, and
            // a unit other than the configured one throws.
            if (!range.IsEmpty())
            {
                if (range.DataUnit == CGC.DEFAULT_CHROM_X_DATAUNIT)
                {
                    // Nothing to do
                    return;
                }
                if (range.DataUnit != m_PSetUnits.ChromXValueUnitType)
                {
                    throw new ArgumentException(Resources.Data_Access_Units_And_Range_Units_Do_Not_Match);
                }
            }

            // Else, is empty or in different units than requested - just set value and precision

            m_AcqMetaDataRef.Convert(m_PSetUnits.ChromXValueUnitType,
                                    DataUnit.Minute,
                                    range);
            range.DataUnit = DataUnit.Minute;
            range.DataValueType = CGC.DEFAULT_CHROM_X_DATAVALUETYPE;
        }

        /// <summary>
        /// This function converts inputValues to default chrom unit.
        /// </summary>
        public double ConvertToDefChromUnits(double inputValue)
        {
            // The input is assumed to be in the configured chromatogram x unit. No unit check is
            // possible on a bare number.
            double convVal = 0;
            if (this.m_AcqMetaDataRef == null)
            {
                throw new InvalidOperationException(Resources.AcqMetaData_Is_Null);
            }
            convVal = m_AcqMetaDataRef.Convert(m_PSetUnits.ChromXValueUnitType,
                                    DataUnit.Minute,
                                    inputValue);
            return convVal;
        }

        /// <summary>
        /// This function converts individual peak units to default chrom unit of minutes.
        /// </summary>
        public void ConvertToDefChromUnits(ref IChromPeak peak, DataUnit dataunit)
        {
            if (null == peak)
            {
                return;
            }
            if (this.m_AcqMetaDataRef == null)
            {
                throw new InvalidOperationException(Resources.AcqMetaData_Is_Null);
            }
            // The caller states the peak's unit. Peaks already in minutes are skipped to avoid
            // converting twice.
            if (dataunit == DataUnit.Minute)
            {
                // Nothing to do
                return;
            }

            // The peak is assumed to implement IConvertibleValueContainer; otherwise cvc is null
            // and the call fails.
            IConvertibleValueContainer cvc = peak as IConvertibleValueContainer;
            cvc.ConvertUnits(this.m_DefaultChromPSetUnits, this.m_AcqMetaDataRef);
        }

        /// <summary>
        /// Setting this replaces the metadata used for conversions but leaves the device table and
        /// delay state as they are.
        /// </summary>
        public IAcqMetaData AcquisitionMetaData
        {
            get
            {
                return m_AcqMetaDataRef;
            }
            set
            {
                m_AcqMetaDataRef = value;
            }
        }
        /// <summary>
        /// Gets / Sets whether it is initialized or not
        /// </summary>
        public bool DelayInitialized
        {
            // Delay adjustment is skipped entirely until this is set true. Close resets it to
            // false.
            get
            {
                return m_IsDelayInitialized;
            }
            set
            {
                m_IsDelayInitialized = value;
            }
        }
        /// <summary>
        /// Set the acquisition meta data and devices table to access delay information
        /// </summary>
        /// <param name="acqMetaData"></param>
        /// <param name="devicesTable"></param>
        internal void SetAcquisitionMetaDataDeviceTable(IAcqMetaData acqMetaData,
                                                        System.Data.DataTable devicesTable)
        {
            // The references are stored as given and not copied, so later edits to the table are
            // seen by delay lookups.
            this.m_AcqMetaDataRef = acqMetaData;
            this.m_DeviceTableRef = devicesTable;
        }
        internal void SetMSDeviceDelayInfo(double delay, bool bused)
        {
            this.m_MSDeviceDelay = delay;
            this.m_UseMSDeviceDelay = bused;
        }
        /// <summary>
        /// Returns whether the MS delay is in use and gives the delay value through dDelay.
        /// </summary>
        internal bool GetMSDeviceDelayInfo(out double dDelay)
        {
            dDelay = this.m_MSDeviceDelay;
            return this.m_UseMSDeviceDelay;
        }

        /// <summary>
        /// This function computes delay and adjust the delay.
        /// Range is in Minutes
        /// </summary>
        internal double AdjustDelay(bool bMSDevice, string deviceDisplayName,
                                    ref IRange range, out bool bUsed)
        {
            // All four AdjustDelay overloads follow the same pattern. If delay is not initialized,
            // they return 0 with bUsed false. MS devices take the stored MS delay. Other devices
            // look up their row in the device table by display name.
            double delay = 0.0;
            bUsed = false;
            if (this.m_IsDelayInitialized == false)
            {
                return 0;
            }
            if (bMSDevice)
            {
                delay = this.m_MSDeviceDelay;
                bUsed = this.m_UseMSDeviceDelay;
            }
            else
            {
                GetDelayInformation(deviceDisplayName, out delay, out bUsed);
            }
            if (bUsed)
            {
                // The range is shifted only when the delay is in use. The delay is returned either
                // way, so callers can tell a configured but unused delay from no delay.
                DelayCalculator.Adjust(delay, 0, range);
            }
            return delay;
        }

        /// <summary>
        /// This function computes delay and adjust the delay. RangeCollection in Minutes
        /// </summary>
        internal double AdjustDelay(bool bMSDevice, string deviceDisplayName,
                                    ref RangeCollection ranges, out bool bUsed)
        {
            double delay = 0.0;
            bUsed = false;
            if (this.m_IsDelayInitialized == false)
            {
                return 0;
            }
            if (bMSDevice)
            {
                delay = this.m_MSDeviceDelay;
                bUsed = this.m_UseMSDeviceDelay;
            }
            else
            {
                // Get device info and calculate delay
                GetDelayInformation(deviceDisplayName, out delay, out bUsed);
            }
            if (bUsed)
            {
                DelayCalculator.Adjust(delay, 0, ranges);
            }
            return delay;
        }

        /// <summary>
        /// This function computes delay and adjusts the given value by it.
        /// </summary>
        internal double AdjustDelay(bool bMSDevice, string deviceDisplayName,
                                    ref double dValue, out bool bUsed)
        {
            double delay = 0.0;
            bUsed = false;
            if (this.m_IsDelayInitialized == false)
            {
                return 0;
            }
            if (bMSDevice)
            {
                delay = this.m_MSDeviceDelay;
                bUsed = this.m_UseMSDeviceDelay;
            }
            else
            {
                GetDelayInformation(deviceDisplayName, out delay, out bUsed);
            }
            if (bUsed)
            {
                // For example, a delay of 0.5 with a value of 2.0 min is passed to Adjust as
                // Adjust(0.5, 0, 2.0), and the result replaces dValue.
                dValue = DelayCalculator.Adjust(delay, 0, dValue);
            }
            return delay;
        }

        /// <summary>
        /// This function computes delay and adjust the delay.
        /// </summary>
        internal double AdjustDelay(bool bMSDevice, string deviceDisplayName,
                                    ref IChromPeak peak, out bool bUsed)
        {
            double delay = 0.0;
            bUsed = false;
            if (this.m_IsDelayInitialized == false)
            {
                return 0;
            }
            if (bMSDevice)
            {
                delay = this.m_MSDeviceDelay;
                bUsed = this.m_UseMSDeviceDelay;
            }
            else
            {
                GetDelayInformation(deviceDisplayName, out delay, out bUsed);
            }
            if (bUsed)
            {
                // A null peak is skipped silently, but the delay is still returned with bUsed
                // true.
                if (peak != null)
                {
                    peak.AdjustPeakDelay(delay, 0);
                }
            }
            return delay;
        }

        /// <summary>
        /// This function computes delay and returns it.
        /// </summary>
        private void GetDelayInformation(string deviceDisplayName,
                                        out double delay, out bool bUsed)
        {
            delay = 0;
            bUsed = false;
            // Get device info and calculate delay
            if (m_DeviceTableRef == null)
            {
                // A missing device table or an empty display name throws only here, that is, only
                // for non-MS devices once delay is initialized.
                throw new ArgumentNullException(Resources.Device_Table_Ref);
            }
            if (String.IsNullOrEmpty(deviceDisplayName))
            {
                throw new ArgumentNullException(Resources.Device_Display_Name);
            }
            System.Text.StringBuilder strqry = new System.Text.StringBuilder();
            strqry.Append("DisplayName");
            strqry.Append(" = '");
            // Single quotes in the name are doubled so the DataTable filter string stays well
            // formed. For example, O'Neil becomes 'O''Neil'.
            strqry.Append(deviceDisplayName.Replace("'", "''"));
            strqry.Append("'");
            System.Data.DataRow[] searchRows = this.m_DeviceTableRef.Select(strqry.ToString());
            if (searchRows.Length > 0)
            {
                // If several rows share the display name, only the first match is used.
                System.Data.DataRow row = searchRows[0];
                // UserDelay and UserDelayUsed are read with the invariant culture. A DBNull or
                // missing column throws here.
                delay = Convert.ToDouble(row["UserDelay"],
                                            System.Globalization.CultureInfo.InvariantCulture);
                bUsed = Convert.ToBoolean(row["UserDelayUsed"],
                                            System.Globalization.CultureInfo.InvariantCulture);
                // table has units of time in minutes
            }
            else
            {
                // A device not found in the table is treated as having no delay.
                delay = 0;
                bUsed = false;
            }
        }

        /// <summary>
        /// This function converts inputValue to default units along with any needed adjusting of delays.
        /// </summary>
        /// <param name="bMSDevice">true if an MS device</param>
        /// <param name="deviceDisplayName">Display name of the device</param>
        public double ConvertToDefChromUnitsAndAdjustDelay(bool bMSDevice, string deviceDisplayName,
                                double inputValue)
        {
            double convVal = 0;
            // Unit conversion happens before delay adjustment because the delay values are in
            // minutes. Example: 30 s becomes 0.5 min, and then the device delay is applied.
            convVal = ConvertToDefChromUnits(inputValue);
            bool bUsed = false;
            AdjustDelay(bMSDevice, deviceDisplayName, ref convVal, out bUsed);
            return convVal;
        }

    }
}
