/*
 * Copies raw acquisition data into IFXArrayStore objects, fills IMSDetails from a scan record, and
 * builds IAlgorithmInfo objects. Both FillRawDataInfo overloads clone the incoming x and y arrays
 * before passing them on, so the store and the caller do not share those two arrays. Both do
 * nothing when there are no points, and they throw on a null store only when there is data to set.
 * SetMSDetails copies the fields of the scan record and relies on UnitConverterMgr to stamp m/z
 * units and precision onto the m/z-of-interest ranges.
 */
using System;
using System.Collections.Generic;
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Contains static uitility functions for working with 
    /// Data Access objects.
    /// </summary>
    static class DataObjectsUtility
    {
        /// <summary>
        /// Sets 2-D data information.
        /// </summary>
        public static void FillRawDataInfo(bool isICPDataFile,
                                            ref IFXArrayStore fxArrayStore, 
                                            double[] xArrayInput,
                                            float[] yArrayInput,
                                            float[] accumTimeArray,
                                            float[] stdDevArray,
                                            IonDetectorMode[] detectorModeArray)
        {
            // The point count comes from the x array alone; a null x gives 0, so the method
            // returns without checking or touching the store.
            int dataPointsCount = 0;
            if (null != xArrayInput)
            {
                dataPointsCount = xArrayInput.Length;
            }
            if (dataPointsCount > 0)
            {
                // Clone arrays for 2-D data
                double[] xArrayCopyLocal = (double[])xArrayInput.Clone();
                // The y array is cloned as given; only the x length sets the point count passed to
                // the store.
                float[] yArrayCopyLocal = (float[])yArrayInput.Clone();
                // The measured range takes the first and last x values; for example, x = {100.0,
                // 100.5, 101.0} gives 100.0 to 101.0, and a single point gives equal ends.
                IMinMaxRange measuredXRange = new MinMaxRange(xArrayCopyLocal[0], xArrayCopyLocal[dataPointsCount - 1]);
                if (null != fxArrayStore)
                {
                    // Non-ICP files use the plain two-array SetData. ICP files go through the
                    // IIcpFxArrayStore cast.
                    if (!isICPDataFile)
                    {
                        fxArrayStore.SetData(xArrayCopyLocal,
                                            yArrayCopyLocal,
                                            dataPointsCount,
                                            measuredXRange);
                    }
                    else
                    {
                        // ICP files need to have accum and stdDev data set (machine A.08.03 onwards)
                        IIcpFxArrayStore icpFxArrayStore = fxArrayStore as IIcpFxArrayStore;
                        // The accumulation time, standard deviation and detector mode arrays are
                        // passed as received and are not cloned here.
                        icpFxArrayStore.SetData(xArrayCopyLocal,
                                            yArrayCopyLocal,
                                            accumTimeArray,
                                            stdDevArray,
                                            detectorModeArray,
                                            dataPointsCount,
                                            measuredXRange);
                    }
                }
                else
                {
                    // This throw is reached only when x has at least one point.
                    throw new ArgumentNullException(Resources.FxData_Cannot_Be_Null);
                }
            }
        }

        /// <summary>
        /// Sets 2-D (or MS spectrum data).
        /// </summary>
        public static void FillRawDataInfo(bool isUVSpectrum,
                                           XSamplingType xSamplingType, 
                                           ref IFXArrayStore fxArrayStore,
                                           double[] xArrayInput,
                                           float[] yArrayInput,
                                           IMinMaxRange measuredRange,
                                           int totalDataPoints)
        {
            // This overload trusts the caller's totalDataPoints rather than the array length; a
            // count of zero or less skips all work.
            if (totalDataPoints > 0)
            {
                // We protect the given data from containing modifying data, so we create
                // a copy and give that to fxArrayStore object.
                // Clone x-array and y-array for 2-D data
                double[] xArrayCopyLocal = (double[])xArrayInput.Clone();
                float[] yArrayCopyLocal = (float[])yArrayInput.Clone();
                // Set data
                if (null != fxArrayStore)
                {
                    // Data that is not a UV spectrum always gets the explicit x array with the
                    // point count.
                    if (!isUVSpectrum)
                    {
                        // This is not spectrum
                        fxArrayStore.SetData(xArrayCopyLocal, 
                                             yArrayCopyLocal,
                                             totalDataPoints,
                                             measuredRange);
                    }
                    else
                    {
                        // This is spectrum
                        if (xSamplingType == XSamplingType.XIncremental)
                        {
                            // For incremental sampling only the first two x values are passed,
                            // with the y array and no point count, so x must hold at least two
                            // values here or indexing fails.
                            fxArrayStore.SetData( xArrayCopyLocal[0],
                                                  xArrayCopyLocal[1],
                                                  yArrayCopyLocal,
                                                  measuredRange);
                        }
                        else
                        {
                            // A non-incremental spectrum is stored the same way as non-spectrum
                            // data.
                            fxArrayStore.SetData(xArrayCopyLocal,
                                                yArrayCopyLocal,
                                                totalDataPoints,
                                                measuredRange);
                        }
                    }
                }
                else
                {
                    throw new ArgumentNullException(Resources.FxData_Cannot_Be_Null);
                }
            }
        }

        /// <summary>
        /// Sets the reference of IMSDetails object based
        /// on input data record.
        /// </summary>
        public static 
        void SetMSDetails(UnitConverterMgr UnitConverterMgrRef,
                         MSOverallScanRecordInfo overallScanRecInfo,
                         MSStorageMode msStorageMode,
                         ref IMSDetails msDetails)
        {
            // Only msDetails is checked for null; UnitConverterMgrRef is dereferenced below.
            if (null == msDetails)
            {
                throw new ArgumentNullException(Resources.MSDetails_Should_Not_Be_Null);
            }
            msDetails.ScanID                    = overallScanRecInfo.ScanID;
            msDetails.ParentScanID              = overallScanRecInfo.ParentScanID;
            msDetails.CollisionEnergy           = overallScanRecInfo.CollisionEnergy;
            msDetails.FragmentorVoltage         = overallScanRecInfo.FragmentorVoltage;
            msDetails.AbundanceLimit            = overallScanRecInfo.AbundanceLimit;
            msDetails.IonizationMode            = overallScanRecInfo.IonizationMode;
            msDetails.IonPolarity               = overallScanRecInfo.IonPolarity;
            msDetails.MSScanType                = overallScanRecInfo.MSScanType;
            // The m/z ranges are cloned and then read back as a RangeCollection.
            // SetUnitsPrecisionAndType then initialises that same object in place, so
            // msDetails.MZOfInterest carries the Mz unit, the spectrum value type and the
            // precision digits. It throws if no precision entry is found, and skips the
            // initialisation if the cast gives null.
            msDetails.MZOfInterest              = BaseConverter.ConvertBaseRangeCollectionWithClone(overallScanRecInfo.MzOfInterestRanges);
            RangeCollection mzOfInterest       = msDetails.MZOfInterest as RangeCollection;
            UnitConverterMgrRef.SetUnitsPrecisionAndType(ref mzOfInterest, 
                                                         DataUnit.Mz, 
                                                         DataValueType.XAxisMSSpectrum);
            // The MS level is stored as an integer stage number.
            msDetails.MSStage                   = (int) overallScanRecInfo.MSLevel;
            msDetails.MSStorageMode             = msStorageMode;
            msDetails.ChargeState               = overallScanRecInfo.ChargeState;
            msDetails.FragmentationMode         = overallScanRecInfo.FragmentationMode;
            msDetails.CollisionEnergyIsDynamic  = overallScanRecInfo.IsCollisionEnergyDynamic;
            msDetails.FragmentorIsDynamic       = overallScanRecInfo.IsFragmentorDynamic;
            // These flags start as false and are filled by reference from the scan record, then
            // copied onto msDetails.
            bool isFilteredOnIonPolarity        = false;
            bool isFilteredOnIonizationMode     = false;
            bool isFilteredOnFragmentor         = false;
            bool isFilteredOnCollisionEnergy    = false;
            overallScanRecInfo.GetFilteredOnDetails(ref isFilteredOnIonPolarity,
                                                    ref isFilteredOnIonizationMode,
                                                    ref isFilteredOnFragmentor,
                                                    ref isFilteredOnCollisionEnergy);
            msDetails.FilteredOnIonPolarity         = isFilteredOnIonPolarity;
            msDetails.FilteredOnIonizationMode      = isFilteredOnIonizationMode;
            msDetails.FilteredOnFragmentor          = isFilteredOnFragmentor;
            msDetails.FilteredOnCollisionEnergy     = isFilteredOnCollisionEnergy;
        }

        /// <summary>
        /// Creates Algorithm Info.
        /// </summary>
        public static IAlgorithmInfo CreateAlgorithmInfo(string name, string variationName, params object[] parameterList)
        {
            // Null parameters are skipped, so (psetA, null, psetB) gives a list of two. A non-null
            // object that is not an IParameterSet is added as a null entry, because of the 'as'
            // cast.
            List<IParameterSet> inputParamSetList = new List<IParameterSet>();
            object paramSet = null;
            for (int inputArrayIndex = 0; inputArrayIndex < parameterList.Length; inputArrayIndex++ )
            {
                paramSet = parameterList[inputArrayIndex];
                if (null != paramSet)
                {
                    inputParamSetList.Add(paramSet as IParameterSet);
                }
            }
            // The version and author always come from CGC, not from the caller.
            IAlgorithmInfo algorithmInfo = new AlgorithmInfo(name,
                                                      variationName,
                                                      CGC.ALGORITHM_VERSION,
                                                      CGC.AUTHOR_NAME,
                                                      inputParamSetList);
            return algorithmInfo;
        }
    }
}
