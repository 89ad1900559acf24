/*
 * Converts range lists between RangeCollection, BDARangeCollection and IRange arrays, and turns
 * extraction parameter sets into filter and peak objects for the lower data layer. Most
 * conversions come in a NoClone form, where source and result hold the same range objects so that
 * a change to one shows in the other, and a WithClone form that copies them.
 * CreateChromatogramRequest and CreateSpectrumRequest build a fresh request by copying an existing
 * one and then overwriting fields from a chromatogram or spectrum description. BDAEventSink
 * subscribes to a function's progress event when it is constructed. It rescales Loading-stage
 * percentages into a slice of the caller's overall progress and forwards them to DataAccess until
 * StopTrackingProgress detaches it.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    using System;

    #region Classes
    /// <summary>
    /// Stateless helpers; every converter returns null or an empty result for a null source rather
    /// than throwing, except where a member of the source is read without a check.
    /// </summary>
    internal static class BaseConverter
    {
        /// <summary>
        /// Threshold for m/z-of-interest collections in the request builders: a collection with 101
        /// or more ranges is passed through
        /// FilterPropagator.ChangeRangeCollectionToSingleRangeCollection, while one with exactly
        /// 100 is kept unchanged.
        /// </summary>
        const int FILTER_RANGECOLLECTION_LIMIT = 100;

        // Create RangeCollection of specific units from BDARangeCollection
        // share the ranges between the two collections
        internal static RangeCollection ConvertBaseRangeCollectionNoClone(BDARangeCollection rangeArray)
        {
            // A null input yields an empty collection, not null, so callers can always enumerate
            // the result.
            RangeCollection newCollection = new RangeCollection();
            if (rangeArray != null)
            {
                // The count is read once; the loop assumes the source is not resized while it is
                // being copied.
                int rangeConut = rangeArray.Count;
                for (int lcv = 0; lcv < rangeConut; lcv++)
                {
                    // Add the same reference here.
                    newCollection.Add(rangeArray[lcv]);
                }
            }
            return newCollection;
        }
        internal static RangeCollection ConvertBaseRangeCollectionWithClone(BDARangeCollection rangeArray)
        {
            // Same walk as the NoClone form, but each element is copied with IRange.Clone, so the
            // new collection can be edited without touching the source's ranges.
            RangeCollection newCollection = new RangeCollection();
            if (rangeArray != null)
            {
                int rangeConut = rangeArray.Count;
                for (int lcv = 0; lcv < rangeConut; lcv++)
                {
                    // Add a cloned iRange here.
                    IRange range = rangeArray[lcv];
                    newCollection.Add(range.Clone());
                }
            }
            return newCollection;
        }
        /// <summary>
        /// The collection itself and every cloned range receive the same unit, value type and
        /// precision, so the result is uniform even when the source ranges disagree on these
        /// settings.
        /// </summary>
        internal static RangeCollection ConvertBaseRangeCollectionWithClone(
            BDARangeCollection rangeArray,
            DataUnit unit,
            DataValueType dvType,
            int digits,
            DisplayPrecisionType displayPrecisionType
            )
        {
            // The settings are applied to the collection even when rangeArray is null, so an empty
            // result still carries the requested unit and precision.
            RangeCollection newCollection = new RangeCollection();
            // Add the dataunits here.
            newCollection.DataUnit = unit;
            newCollection.DataValueType = dvType;
            newCollection.PrecisionDigits = digits;
            newCollection.PrecisionType = displayPrecisionType;
            if (rangeArray != null)
            {
                int rangeConut = rangeArray.Count;
                for (int lcv = 0; lcv < rangeConut; lcv++)
                {
                    // Add a cloned iRange here.
                    IRange range = rangeArray[lcv];
                    // The range is cloned before the unit settings are written; writing them to
                    // the original would change the caller's BDARangeCollection.
                    range = range.Clone();
                    // set the same data units in the cloned range
                    range.DataUnit = unit;
                    range.DataValueType = dvType;
                    range.PrecisionDigits = digits;
                    range.PrecisionType = displayPrecisionType;
                    newCollection.Add(range);
                }
            }
            return newCollection;
        }

        // Create array of IRange from RangeCollection without cloning
        internal static IRange[] ConvertRangeCollectionToArrayNoClone(RangeCollection collection)
        {
            // Null and empty collections both produce a zero-length array, never null, so filter
            // properties set from this method always hold a usable array.
            IRange[] ranges = new IRange[0];
            if ((collection != null) && !collection.IsEmpty())
            {
                int count = collection.Count;
                ranges = new IRange[count];
                for (int lcv = 0; lcv < count; lcv++)
                {
                    ranges[lcv] = collection[lcv];
                }
            }
            return ranges;
        }


        // Create RangeCollection from array of IRange cloning the array contents
        internal static RangeCollection ConvertArrayToRangeCollectionWithClone(IRange[] rangeArray)
        {
            // Each element is cloned, so a null entry in rangeArray would fail at Clone; the
            // NoClone form below simply adds a null entry.
            RangeCollection collection = new RangeCollection();
            if (rangeArray != null)
            {
                int count = rangeArray.Length;
                for (int lcv = 0; lcv < count; lcv++)
                {
                    collection.Add(rangeArray[lcv].Clone());
                }
            }
            return collection;
        }
        // Create RangeCollection from array of IRange without cloning the array contents
        internal static RangeCollection ConvertArrayToRangeCollectionNoClone(IRange[] rangeArray)
        {
            RangeCollection collection = new RangeCollection();
            if (rangeArray != null)
            {
                int count = rangeArray.Length;
                for (int lcv = 0; lcv < count; lcv++)
                {
                    collection.Add(rangeArray[lcv]);
                }
            }
            return collection;
        }


        // Create array of IRange from RangeCollection cloning the range contents
        internal static IRange[] ConvertRangeCollectionToArrayWithClone(RangeCollection collection)
        {
            // Empty and null inputs give a zero-length array; otherwise the array has exactly
            // collection.Count cloned ranges, in the same order.
            IRange[] ranges = new IRange[0];
            if ( (collection != null) && !collection.IsEmpty() )
            {
                int count = collection.Count;
                ranges = new IRange[count];
                for (int lcv = 0; lcv < count; lcv++)
                {
                    ranges[lcv] = collection[lcv].Clone();
                }
            }
            return ranges;
        }
        // chromfilter conversion
        // data is shared
        internal static IBDAChromFilter ConvertPSetChromatogramNoClone(IPSetExtractChrom psetChrom)
        {
            // A null parameter set gives a null filter, which callers must check before use.
            if (psetChrom == null)
                return null;

            // Range-typed properties are assigned by reference, so the filter and the parameter
            // set share them. The two range collections become arrays that hold the same IRange
            // objects.
            IBDAChromFilter chromFilter = new BDAChromFilter();
            chromFilter.ChromatogramType = psetChrom.ChromatogramType;
            chromFilter.DeviceName = psetChrom.DeviceName;
            chromFilter.FragmentorVoltage = psetChrom.FragmentorVoltage;
            chromFilter.CollisionEnergy = psetChrom.CollisionEnergy;
            // When a collection is null, the matching filter property is left at the value
            // BDAChromFilter starts with instead of being set to an empty array.
            if (psetChrom.IncludeMassRanges != null)
                chromFilter.IncludeMassRanges = ConvertRangeCollectionToArrayNoClone(psetChrom.IncludeMassRanges);
            chromFilter.IonizationMode = psetChrom.IonizationMode;
            chromFilter.IonPolarityFilter = psetChrom.IonPolarityFilter;
            chromFilter.MSLevelFilter = psetChrom.MSLevelFilter;
            chromFilter.MSScanTypeFilter = psetChrom.MSScanTypeFilter;
            if (psetChrom.MzOfInterestFilter != null)
                chromFilter.MzOfInterestFilter = ConvertRangeCollectionToArrayNoClone(psetChrom.MzOfInterestFilter);
            chromFilter.OrdinalNumber = psetChrom.OrdinalNumber;
            chromFilter.ReferenceWavelength = psetChrom.ReferenceWavelength;
            chromFilter.ScanRange = psetChrom.ScanRange;
            chromFilter.SignalDescription = psetChrom.SignalDescription;
            chromFilter.SignalName = psetChrom.SignalName;
            chromFilter.SignalWavelength = psetChrom.SignalWavelength;
            // The parameter-set property is named SingleChromatogram; it maps to
            // SingleChromatogramForAllMasses on the filter.
            chromFilter.SingleChromatogramForAllMasses = psetChrom.SingleChromatogram;
            chromFilter.UseReference = psetChrom.UseReference;
            chromFilter.DoCycleSum = psetChrom.DoCycleSum;
            chromFilter.ExtractOneChromatogramPerScanSegment = psetChrom.ExtractOneChromatogramPerScanSegment;
            chromFilter.ScanSegmentNumber = psetChrom.ScanSegmentNumber;
            chromFilter.YValueInCounts = psetChrom.YValueInCounts;
            chromFilter.DesiredMSStorageType = psetChrom.DesiredMSStorage;
            chromFilter.ChargeStateLimits = psetChrom.ChargeStateLimits;
            return chromFilter;
        }

        /// <summary>
        /// Deep-copy form of the chromatogram conversion. Each property whose type offers Clone is
        /// copied when non-null, and null properties are left unassigned on the new filter.
        /// </summary>
        internal static IBDAChromFilter ConvertPSetChromatogramWithClone(IPSetExtractChrom psetChrom)
        {

            if (psetChrom == null)
                return null;

            IBDAChromFilter chromFilter = new BDAChromFilter();
            chromFilter.ChromatogramType = psetChrom.ChromatogramType;
            chromFilter.DeviceName = psetChrom.DeviceName;
            // The null checks are needed because Clone is called on the property itself; a null
            // source property leaves the filter's default value in place.
            if (psetChrom.FragmentorVoltage != null)
                chromFilter.FragmentorVoltage = psetChrom.FragmentorVoltage.Clone();
            if (psetChrom.CollisionEnergy != null)
                chromFilter.CollisionEnergy = psetChrom.CollisionEnergy;
            if (psetChrom.IncludeMassRanges != null)
                chromFilter.IncludeMassRanges = ConvertRangeCollectionToArrayWithClone(psetChrom.IncludeMassRanges);
            chromFilter.IonizationMode = psetChrom.IonizationMode;
            chromFilter.IonPolarityFilter = psetChrom.IonPolarityFilter;
            chromFilter.MSLevelFilter = psetChrom.MSLevelFilter;
            chromFilter.MSScanTypeFilter = psetChrom.MSScanTypeFilter;
            if (psetChrom.MzOfInterestFilter != null)
                chromFilter.MzOfInterestFilter = ConvertRangeCollectionToArrayWithClone(psetChrom.MzOfInterestFilter);
            chromFilter.OrdinalNumber = psetChrom.OrdinalNumber;
            if (psetChrom.ReferenceWavelength != null)
                chromFilter.ReferenceWavelength = psetChrom.ReferenceWavelength.Clone();
            if (psetChrom.ScanRange != null)
                chromFilter.ScanRange = psetChrom.ScanRange.Clone();
            chromFilter.SignalDescription = psetChrom.SignalDescription;
            chromFilter.SignalName = psetChrom.SignalName;
            if (psetChrom.SignalWavelength != null)
                chromFilter.SignalWavelength = psetChrom.SignalWavelength.Clone();
            chromFilter.SingleChromatogramForAllMasses = psetChrom.SingleChromatogram;
            chromFilter.UseReference = psetChrom.UseReference;
            chromFilter.DoCycleSum = psetChrom.DoCycleSum;
            chromFilter.ExtractOneChromatogramPerScanSegment = psetChrom.ExtractOneChromatogramPerScanSegment;
            // ScanSegmentNumber is cloned without a null check, unlike the other range properties,
            // so the request must carry a value here.
            chromFilter.ScanSegmentNumber = psetChrom.ScanSegmentNumber.Clone();
            chromFilter.YValueInCounts = psetChrom.YValueInCounts;
            chromFilter.DesiredMSStorageType = psetChrom.DesiredMSStorage;
            if (psetChrom.ChargeStateLimits != null)
                chromFilter.ChargeStateLimits = psetChrom.ChargeStateLimits.Clone();
            return chromFilter;
        }


        /// <summary>
        /// Builds a new chromatogram request: it copies psetChrom, then overwrites the MS and
        /// signal fields from chromDesc. It returns null only when both arguments are null.
        /// </summary>
        internal static IPSetExtractChrom CreateChromatogramRequest(IPSetExtractChrom psetChrom, IChromDescription chromDesc)
        {

            if ((null == psetChrom) && (null == chromDesc))
                return null;

            // The copy constructor receives psetChrom cast to PSetExtractChrom, which is null when
            // psetChrom is null or is another IPSetExtractChrom implementation.
            IPSetExtractChrom newPSetChrom = new PSetExtractChrom(psetChrom as PSetExtractChrom);
            // Without a description, the plain copy of the request is returned, with no field
            // overridden.
            if (null == chromDesc)
                return newPSetChrom;

            // MS efforts
            IMSChromDescription msChromDesc = chromDesc as IMSChromDescription;
            // Only MS descriptions supply ranges, polarity, m/z and energies; non-MS descriptions
            // skip this block and keep the copied values.
            if (null != msChromDesc)
            {
                // take signal ranges - m/z 
                newPSetChrom.IncludeMassRanges = msChromDesc.SignalRanges.Clone();
                // take scan ranges - ac.time
                newPSetChrom.ScanRange = msChromDesc.ScanRange.Clone();
                // take scan seg - segment
                newPSetChrom.ScanSegmentNumber = msChromDesc.ScanSegmentNumber.Clone();
                // MSDetails 
                IMSDetails msDetails = msChromDesc.MSDetails;
                // Polarity replacement
                newPSetChrom.IonPolarityFilter = msDetails.IonPolarity;
                // A Negative polarity from the description is widened to Any in the request;
                // Positive and other values pass through unchanged.
                if (IonPolarity.Negative == newPSetChrom.IonPolarityFilter)
                    newPSetChrom.IonPolarityFilter = IonPolarity.Any;
                // MZ of Interest replacement
                newPSetChrom.MzOfInterestFilter = msDetails.MZOfInterest.Clone();
                // Collections over FILTER_RANGECOLLECTION_LIMIT are collapsed so the request does
                // not carry a very long list of m/z ranges; for example, 150 ranges are replaced,
                // while 100 stay as they are.
                if (newPSetChrom.MzOfInterestFilter.Count > FILTER_RANGECOLLECTION_LIMIT)
                    newPSetChrom.MzOfInterestFilter = FilterPropagator.ChangeRangeCollectionToSingleRangeCollection(newPSetChrom.MzOfInterestFilter);
                // Ionization Mode 
                newPSetChrom.IonizationMode = msDetails.IonizationMode;
                // Fragmentor voltage
                IMinMaxRange fragRange = new MinMaxRange();
                // A voltage of zero or less leaves the new MinMaxRange at its defaults. A positive
                // value such as 175.0 becomes the single-point range Min = Max = 175.0.
                if (msDetails.FragmentorVoltage > 0.0)
                {
                    fragRange.Min = msDetails.FragmentorVoltage;
                    fragRange.Max = msDetails.FragmentorVoltage;
                }
                // A fresh range object is always assigned, even when it holds only the defaults,
                // so the request never keeps the fragmentor range copied from psetChrom.
                newPSetChrom.FragmentorVoltage = fragRange;
                // Collision energy
                IMinMaxRange cnlEngRange = new MinMaxRange();
                // Same rule as the fragmentor voltage: only a positive collision energy becomes a
                // single-point range.
                if (msDetails.CollisionEnergy > 0.0)
                {
                    cnlEngRange.Min = msDetails.CollisionEnergy;
                    cnlEngRange.Max = msDetails.CollisionEnergy;
                }
                newPSetChrom.CollisionEnergy = cnlEngRange;
            }

            // other 
            newPSetChrom.ChromatogramType = chromDesc.ChromType;
            newPSetChrom.DoCycleSum = chromDesc.IsCycleSummed;
            // Set to false whatever the source request held, so a request built here always asks
            // for one chromatogram.
            newPSetChrom.ExtractOneChromatogramPerScanSegment = false;
            newPSetChrom.SignalDescription = chromDesc.SignalDescription;
            newPSetChrom.SignalName = chromDesc.SignalName;

            return newPSetChrom;
        }


        // spectrum filter conversion
        internal static IBDASpecFilter ConvertPSetSpectrumNoClone(IPSetExtractSpectrum psetSpec)
        {
            // A null parameter set gives a null filter.
            if (psetSpec == null)
                return null;

            IBDASpecFilter specFilter = new BDASpecFilter();
            specFilter.FragmentorVoltage = psetSpec.FragmentorVoltage;
            specFilter.CollisionEnergy = psetSpec.CollisionEnergy;
            specFilter.IonizationMode = psetSpec.IonizationMode;
            specFilter.IonPolarityFilter = psetSpec.IonPolarityFilter;
            // MassRange and the energy ranges are shared by reference with the parameter set; the
            // two range collections become arrays of the same IRange objects.
            specFilter.MassRange = psetSpec.MassRange;
            specFilter.MassUnits = psetSpec.MassUnits;
            specFilter.MSLevelFilter = psetSpec.MSLevelFilter;
            specFilter.MSScanTypeFilter = psetSpec.MSScanTypeFilter;
            specFilter.DesiredMSStorageType = psetSpec.DesiredMSStorage;
            if (psetSpec.MzOfInterestFilter != null)
                specFilter.MzOfInterestFilter = ConvertRangeCollectionToArrayNoClone(psetSpec.MzOfInterestFilter);
            if (psetSpec.ScanRange != null)
                specFilter.ScanRange = ConvertRangeCollectionToArrayNoClone(psetSpec.ScanRange);
            specFilter.SpectrumType = psetSpec.SpectrumType;
            specFilter.ExtractByCycle = psetSpec.ExtractByCycle;
            // ToArray copies the scan id list, so even this NoClone form does not share ScanIds
            // with the parameter set; ScanIds must be non-null.
            specFilter.ScanIds = psetSpec.ScanIds.ToArray();
            // ScanMethodNumber is reached through the concrete BDASpecFilter, and the cast cannot
            // fail because specFilter was created as a BDASpecFilter just above.
            BDASpecFilter specFil = specFilter as BDASpecFilter;
            specFil.ScanMethodNumber = (int) psetSpec.ScanMethodNumber;
            specFilter.AverageSpectrum = psetSpec.AverageSpectrum;

            // UV
            specFilter.DeviceName = psetSpec.UVDeviceName;
            specFilter.OrdinalNumber = psetSpec.OrdinalNumber;
            return specFilter;

        }
        /// <summary>
        /// Deep-copy form of the spectrum conversion. Non-null range properties are cloned and null
        /// ones are left at BDASpecFilter's defaults.
        /// </summary>
        internal static IBDASpecFilter ConvertPSetSpectrumWithClone(IPSetExtractSpectrum psetSpec)
        {
            if (psetSpec == null)
                return null;

            IBDASpecFilter specFilter = new BDASpecFilter();
            if (psetSpec.FragmentorVoltage != null)
                specFilter.FragmentorVoltage = psetSpec.FragmentorVoltage.Clone();
            if (psetSpec.CollisionEnergy != null)
                specFilter.CollisionEnergy = psetSpec.CollisionEnergy;
            specFilter.IonizationMode = psetSpec.IonizationMode;
            specFilter.IonPolarityFilter = psetSpec.IonPolarityFilter;
            if (psetSpec.MassRange != null)
                specFilter.MassRange = psetSpec.MassRange.Clone();
            specFilter.MassUnits = psetSpec.MassUnits;
            specFilter.MSLevelFilter = psetSpec.MSLevelFilter;
            specFilter.MSScanTypeFilter = psetSpec.MSScanTypeFilter;
            specFilter.DesiredMSStorageType = psetSpec.DesiredMSStorage;
            if (psetSpec.MzOfInterestFilter != null)
                specFilter.MzOfInterestFilter = ConvertRangeCollectionToArrayWithClone(psetSpec.MzOfInterestFilter);
            if (psetSpec.ScanRange != null)
                specFilter.ScanRange = ConvertRangeCollectionToArrayWithClone(psetSpec.ScanRange);
            specFilter.SpectrumType = psetSpec.SpectrumType;
            specFilter.ExtractByCycle = psetSpec.ExtractByCycle;
            specFilter.ScanIds = psetSpec.ScanIds.ToArray();
            BDASpecFilter specFil = specFilter as BDASpecFilter;
            specFil.ScanMethodNumber = (int) psetSpec.ScanMethodNumber;
            specFilter.AverageSpectrum = psetSpec.AverageSpectrum;

            // UV
            specFilter.DeviceName = psetSpec.UVDeviceName;
            specFilter.OrdinalNumber = psetSpec.OrdinalNumber;
            return specFilter;
        }

        /// <summary>
        /// Builds a spectrum request from an optional existing request, the source spectrum and its
        /// description. It returns null only when both psetSpec and specDesc are null.
        /// </summary>
        public static IPSetExtractSpectrum CreateSpectrumRequest(IPSetExtractSpectrum psetSpec, ISpectrum sourceSpectra, ISpecDescription specDesc)
        {

            if ((null == psetSpec) && (null == specDesc))
                return null;

            // pset
            IPSetExtractSpectrum newPSetSpec = null;
            //copy the existing pset or change it 
            if (null == psetSpec)
            {
                // With no request to copy, a default PSetExtractSpectrum is the starting point;
                // the single-argument overload always takes this path.
                newPSetSpec = new PSetExtractSpectrum();
            }
            else
            {
                // The copy constructor receives psetSpec cast to PSetExtractSpectrum, so a
                // different IPSetExtractSpectrum implementation reaches it as null.
                newPSetSpec = new PSetExtractSpectrum(psetSpec as PSetExtractSpectrum);
            }

            // source spectrum 
            if ((null == sourceSpectra) && (null == specDesc))
                return newPSetSpec;
            // From here on, sourceSpectra is cast to IFXData and IXYData, and specDesc is read
            // without a check, so both must be non-null and implement these interfaces.
            IFXData spectraObj = (IFXData)sourceSpectra;
            object sourceXY = spectraObj.XYStore;
            newPSetSpec.SpectrumType = specDesc.SpecType;
            // Only MS spectrum types are checked. For them, MassUnits is turned off unless the x
            // axis is TOF flight time or IMF inverse reduced mass. In every other case, the value
            // copied from the request stays.
            if (newPSetSpec.SpectrumType == SpecType.AnyMSSpectrum ||
               newPSetSpec.SpectrumType == SpecType.ProductIon)
            {
                if (((IXYData)sourceSpectra).DataUnits.XValueType != DataValueType.TOFFlightTime &&
                    ((IXYData)sourceSpectra).DataUnits.XValueType != DataValueType.IMFInverseReducedMass)
                    newPSetSpec.MassUnits = false;
            }
            // A request built here always extracts by scan rather than by cycle, whatever the
            // copied request held.
            newPSetSpec.ExtractByCycle = false;

            // MS efforts
            IMassSpecDescription msSpecDesc = specDesc as IMassSpecDescription;
            // Non-MS descriptions skip the MS block, so the returned request then carries only the
            // spectrum type, MassUnits and ExtractByCycle changes.
            if (null != msSpecDesc)
            {
                // take scan ranges - ac.time
                newPSetSpec.ScanRange = msSpecDesc.AcqTimeRanges.Clone();
                // ScanIDs are appended to the ids already in the copied request, not put in their
                // place.
                newPSetSpec.ScanMethodNumber = specDesc.ScanMethodNumber;
                newPSetSpec.ScanIds.AddRange(msSpecDesc.ScanIDs);
                // MSDetails 
                IMSDetails msDetails = msSpecDesc.MSDetails;
                // An unspecified scan type would later be interpreted as "no filtering",
                // so it is replaced here by all MS scan types.

                // MS Scan Type replacement
                if (msDetails.MSScanType == MSScanType.Unspecified)
                    msDetails.MSScanType = MSScanType.SIM | MSScanType.Scan | MSScanType.MSProductIon | MSScanType.MSPrecursorIon | MSScanType.AllIons;

                // Polarity replacement
                if (IonPolarity.Negative == msDetails.IonPolarity)
                    msDetails.IonPolarity = IonPolarity.Any;

                // Mark as Profile if the data does not enter the request as such
                MSStorageMode mode = msDetails.MSStorageMode;
                // The default is Profile. A description in ProfileSpectrum mode widens the request
                // to Any, and every other storage mode keeps Profile.
                newPSetSpec.DesiredMSStorage = DesiredMSStorageType.MSStorageProfile;
                if (mode == MSStorageMode.ProfileSpectrum)
                    newPSetSpec.DesiredMSStorage = DesiredMSStorageType.Any;



                // After the replacement above, the scan type filter holds either the description's
                // explicit scan types or all five MS scan types.
                newPSetSpec.MSScanTypeFilter = msDetails.MSScanType;
                // Unspecified scan type is interpreted as any MS spectrum
                if (newPSetSpec.MSScanTypeFilter == MSScanType.Unspecified)
                    newPSetSpec.MSScanTypeFilter = (MSScanType.SIM | MSScanType.Scan | MSScanType.MSProductIon | MSScanType.MSPrecursorIon | MSScanType.AllIons);
                // The MS level follows from which kinds of scan type the filter holds. If it holds
                // both MS and MS/MS types, the level is Any, and if it holds only one kind, the
                // level is MS or MSMS. If it holds neither, the level copied from the request
                // stays.
                bool msScanType = BaseUtilities.IsScanTypeMS(newPSetSpec.MSScanTypeFilter);
                bool msmsScanType = BaseUtilities.IsScanTypeMSMS(newPSetSpec.MSScanTypeFilter);
                if (msScanType && msmsScanType)
                {
                    newPSetSpec.MSLevelFilter = MSLevel.Any;
                }
                else if (msScanType)
                {
                    newPSetSpec.MSLevelFilter = MSLevel.MS;
                }
                else if (msmsScanType)
                {
                    newPSetSpec.MSLevelFilter = MSLevel.MSMS;
                }

                // MZ of Interest replacement
                newPSetSpec.MzOfInterestFilter = msDetails.MZOfInterest.Clone();
                // Same FILTER_RANGECOLLECTION_LIMIT collapse as for chromatograms, applied to the
                // cloned m/z list.
                if (newPSetSpec.MzOfInterestFilter.Count > FILTER_RANGECOLLECTION_LIMIT)
                    newPSetSpec.MzOfInterestFilter = FilterPropagator.ChangeRangeCollectionToSingleRangeCollection(newPSetSpec.MzOfInterestFilter);

                // Polarity replacement
                newPSetSpec.IonPolarityFilter = msDetails.IonPolarity;
                if (IonPolarity.Negative == newPSetSpec.IonPolarityFilter)
                    newPSetSpec.IonPolarityFilter = IonPolarity.Any;
                // Ionization Mode 
                newPSetSpec.IonizationMode = msDetails.IonizationMode;
                // Fragmentor voltage
                IMinMaxRange fragRange = new MinMaxRange();
                // A positive voltage becomes a single-point range; zero or negative leaves the
                // default MinMaxRange in place of the copied one.
                if (msDetails.FragmentorVoltage > 0.0)
                {
                    fragRange.Min = msDetails.FragmentorVoltage;
                    fragRange.Max = msDetails.FragmentorVoltage;
                }
                newPSetSpec.FragmentorVoltage = fragRange;
                // Collision energy
                IMinMaxRange cnlEngRange = new MinMaxRange();
                // Collision energy follows the same positive-only single-point rule as the
                // fragmentor voltage.
                if (msDetails.CollisionEnergy > 0.0)
                {
                    cnlEngRange.Min = msDetails.CollisionEnergy;
                    cnlEngRange.Max = msDetails.CollisionEnergy;
                }
                newPSetSpec.CollisionEnergy = cnlEngRange;
            }

            return newPSetSpec;
        }

        /// <summary>
        /// Creates PSet given the source spectrum.
        /// </summary>
        /// <param name="sourceSpectra">The spectrum serving as the source.</param>
        /// <returns>A parameter set to specify the requested spectrum.</returns>
        public static IPSetExtractSpectrum CreateSpectrumRequest(ISpectrum sourceSpectra)
        {
            // A null spectrum returns null rather than throwing, but a spectrum without a
            // description throws ArgumentNullException.
            IPSetExtractSpectrum newPSetSpec = null;
            if (null == sourceSpectra)
                return newPSetSpec;
            ISpecDescription specDesc = sourceSpectra.Description;
            if (null == specDesc)
                throw new System.ArgumentNullException();
            // Delegates with no existing request, so the result starts from a default
            // PSetExtractSpectrum and takes every field from the spectrum and its description.
            newPSetSpec = CreateSpectrumRequest(null, sourceSpectra, specDesc);
            return newPSetSpec;
        }

        // peak conversion
        internal static IBDAPeak ConvertPeak(IPeak peak)
        {
            if (peak == null)
                return null;

            // CenterY is filled from the peak's MaxY, not from a y value at the center.
            BDAPeak bdaPeak = new BDAPeak();
            bdaPeak.CenterX = peak.CenterX;
            bdaPeak.CenterY = peak.MaxY;
            bdaPeak.Height = peak.Height;
            // Optional attributes are copied only when present; absent ones leave BDAPeak's
            // initial values. The casts unbox, so each stored object must be exactly a double, or
            // an int for ChargeState.
            IResultAttributes attribPeak = peak as IResultAttributes;
            if (attribPeak.HasValue(ResultAttribute.StartBaselineY) == true)
                bdaPeak.StartBaselineY = (double) attribPeak.Value(ResultAttribute.StartBaselineY);
            if (attribPeak.HasValue(ResultAttribute.EndBaselineY) == true)
                bdaPeak.EndBaselineY = (double) attribPeak.Value(ResultAttribute.EndBaselineY);
            if (attribPeak.HasValue(ResultAttribute.BasePeakMz) == true)
                bdaPeak.BasePeakMass = (double) attribPeak.Value(ResultAttribute.BasePeakMz);
            if (attribPeak.HasValue(ResultAttribute.ChargeState) == true)
                bdaPeak.ChargeState = (int) attribPeak.Value(ResultAttribute.ChargeState);

            return bdaPeak;
        }

        // APSE conversion
        internal static void ConvertAPSEParamtersNoClone(IPSetPeakSpectrumExtraction apseParameters,
            IChromPeak peak, out IBDAPeakSpecFilter peakSpecFilter, out IBDAPeak bdaPeak)
        {
            // Both outputs start as null and are filled independently, so a caller may pass only
            // parameters or only a peak and get the other output back as null.
            peakSpecFilter = null;
            bdaPeak = null;
            if (apseParameters != null)
            {
                peakSpecFilter = new BDAPeakSpecFilter();
                peakSpecFilter.PeakHeightThreshold = apseParameters.PeakHeightThreshold;
                // TofSaturationMzRanges are shared with the parameter set; a null or empty
                // collection becomes a zero-length array.
                peakSpecFilter.TofSaturationMzRanges = ConvertRangeCollectionToArrayNoClone(apseParameters.TofSaturationMzRanges);
                peakSpecFilter.TofSaturationThreshold = apseParameters.TofSaturationThreshold;
                peakSpecFilter.UseApexScan = apseParameters.UseApexScan;
                peakSpecFilter.UseTofSaturationFilter = apseParameters.UseTofSaturationFilter;
                peakSpecFilter.UseTofSaturationMzRange = apseParameters.UseTofSaturationMzRange;
            }
            if (peak != null)
            {
                // The peak mapping matches ConvertPeak field for field, including MaxY as CenterY,
                // but takes an IChromPeak.
                bdaPeak = new BDAPeak();
                bdaPeak.CenterX = peak.CenterX;
                bdaPeak.CenterY = peak.MaxY;
                bdaPeak.Height = peak.Height;
                IResultAttributes attribPeak = peak as IResultAttributes;
                if (attribPeak.HasValue(ResultAttribute.EndBaselineY) == true)
                    bdaPeak.EndBaselineY = (double) attribPeak.Value(ResultAttribute.EndBaselineY);
                if (attribPeak.HasValue(ResultAttribute.StartBaselineY) == true)
                    bdaPeak.StartBaselineY = (double) attribPeak.Value(ResultAttribute.StartBaselineY);
                if (attribPeak.HasValue(ResultAttribute.BasePeakMz) == true)
                    bdaPeak.BasePeakMass = (double) attribPeak.Value(ResultAttribute.BasePeakMz);
                if (attribPeak.HasValue(ResultAttribute.ChargeState) == true)
                    bdaPeak.ChargeState = (int) attribPeak.Value(ResultAttribute.ChargeState);
            }
        }
    }

    #endregion

    /// <summary>
    /// Each sink tracks one function call: construct it to subscribe, call
    /// InitializeTrackingProgress before the call runs, then call StopTrackingProgress to detach
    /// the handler.
    /// </summary>
    internal class BDAEventSink
    {
        private DataAccess m_DataAccessRef;
        private IBDAEvents m_BDAEvents;
        /// <summary>
        /// Progress already completed when tracking started; it is the offset added to every
        /// forwarded percentage.
        /// </summary>
        int m_CurrentProgressCompleteRef;
        /// <summary>
        /// Width of the overall progress slice given to this function. With the default of 100 and
        /// an offset of 0, percentages pass through unchanged until InitializeTrackingProgress is
        /// called.
        /// </summary>
        int m_BDATotalAvailablePercent = 100;

        public BDAEventSink(DataAccess dataAccess, IBDAEvents bdaEvent)
        {
            this.m_DataAccessRef = dataAccess;
            this.m_BDAEvents = bdaEvent;
            // Attach to the function's progress event.
            m_BDAEvents.ProgressEvent += new BDAProgressEventHandler(OnFunctionProgressEvent);
        }

        // This method is invoked after the function completes its specific operation
        //  calculates the progress from the function's progress event and calls the internalprogress
        // to the DataAccess object.
        private void OnFunctionProgressEvent(object sender, BDAProgressEventArgs args)
        {
            // only report progress for this stage
            if (args.ProgressStage == ProgressStage.Loading)
            {
                // Loading percentages are scaled into the slice with integer division. With start
                // 20, end 60 and offset 20, a report of 50 forwards 20 + 50*40/100 = 40, and a
                // report of 33 forwards 20 + 1320/100 = 33.
                int curPercComplete = args.PercentComplete;
                int trackedPercProgressComplete = m_CurrentProgressCompleteRef + ((curPercComplete * m_BDATotalAvailablePercent) / 100);
                m_DataAccessRef.NotifyFunctionProgress(ProgressStage.Loading, args.StageMessage, trackedPercProgressComplete);
            }
        }

        // This method computes the total percent available for the function executing
        //  and saves the current progress complete at the start of the operation.
        public void InitializeTrackingProgress(int start, int end, ref int curCorePercProgressComplete)

        {
            // end must be at least start for the slice to be non-negative, for example 60 - 20 =
            // 40. The ref argument is only read here, never written back.
            m_BDATotalAvailablePercent = end - start;
            m_CurrentProgressCompleteRef = curCorePercProgressComplete;
        }

        // Call this method when the function call is complete
        //  to remove the event handler.
        public void StopTrackingProgress()
        {
            // Removing through a new delegate instance works because delegates with the same
            // target and method compare equal, so the handler added in the constructor is
            // detached.
            m_BDAEvents.ProgressEvent -= new BDAProgressEventHandler(OnFunctionProgressEvent);
        }
    }
}
