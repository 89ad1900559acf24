using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools
{
    /// <summary>
    /// This class encapsulates a data access object and a total ion chromatogram obtained from the data access object,
    /// and provides methods to perceive <see cref="Component"/> from the chromatogram.
    /// </summary>
    /// <remarks>
    /// ChromData knows how to interpret MS, MS/MS, and MRM data files.
    /// </remarks>
    public class ChromData
    {
        /// <summary>
        /// Construct a ChromData object that can produce components from a total ion chromatogram
        /// obtained from a IMSDataAccess object.
        /// </summary>
        /// <param name="dataAccess">An IMSDataAccess object which provides access to the GC/MS data</param>
        public ChromData(IMSDataAccess dataAccess)
        {
            // save the data-access object
            this.dataAccess = dataAccess;

            // create an empty peak list. This builder's peak perception code will fill it in.
            this.chromPeaks = new List<ChromatogramPeak>();
        }

        #region Public Properties

        /// <summary>
        /// Property <c>DataAccess</c>: the <see cref="IMSDataAccess"/> object with which this object is associated.
        /// </summary>
        public IMSDataAccess DataAccess
        {
            get
            {
                return dataAccess;
            }
        }

        /// <summary>
        /// Property <c>ParentChromatogram</c>: the parent chromatogram of this object (intended to be the TIC in the current
        /// ComponentPerception scenario).
        /// </summary>
        public IChromatogram ParentChromatogram
        {
            get
            {
                return chrom;
            }
        }

        /// <summary>
        /// Property <c>ScanType</c>: the <see cref="MSScanType"/> of the file. It represents the type(s) of
        /// data acquisition that produced the GC/MS data.
        /// </summary>
        public MSScanType ScanType
        {
            get
            {
                return dataAccess.FileInformation.MSScanFileInformation.ScanTypes;
            }
        }
        
        /// <summary>
        /// Property <c>MzOfInterest</c>: returns the collection of peaks (m/z values) that are of interest, as defined
        /// in the scan-type information contained in the sample data.
        /// </summary>
        public double[] MzOfInterest
        {
            get
            {
                MSScanType msScanType;
                // ScanType is converted to an MS level first, so plain MS data returns early
                // without looking up any scan-type information.
                MSLevel msLevel = Enums.ToMSLevel(Enums.ToScanType(ScanType));
                // If MS, return empty double.
                if (MSLevel.MS == msLevel)
                {
                    // The array holds one element, which is zero by default, so callers see one
                    // m/z value rather than an empty list.
                    return new double[1];
                }
                msScanType = dataAccess.FileInformation.MSScanFileInformation.ScanTypes;
                // If MRM with multiple chromatograms, we have to select something. Pick 1st in list.
                switch (msScanType)
                {
                    case MSScanType.TofMrm:
                    case MSScanType.MSMRM:
                    case MSScanType.PrecursorMassScan:
                    case MSScanType.ProductMassScan:
                    case MSScanType.NeutralLossMassScan:
                        break;
                    default:
                        // Combined scan-type flags are reduced to a single type, so that
                        // GetMSScanTypeInformation is asked about exactly one. The checks run in
                        // this order, so for example TofMrm wins over MSMRM when both are set. If
                        // none of these bits is set, the combined value is passed through
                        // unchanged.
                        if (MSScanType.TofMrm == (msScanType & MSScanType.TofMrm))
                        {
                            msScanType = MSScanType.TofMrm;
                        }
                        else if (MSScanType.MSMRM == (msScanType & MSScanType.MSMRM))
                        {
                            msScanType = MSScanType.MSMRM;
                        }
                        else if (MSScanType.ProductMassScan == (msScanType & MSScanType.ProductMassScan))
                        {
                            msScanType = MSScanType.ProductMassScan;
                        }
                        else if (MSScanType.PrecursorMassScan == (msScanType & MSScanType.PrecursorMassScan))
                        {
                            msScanType = MSScanType.PrecursorMassScan;
                        }
                        else if (MSScanType.NeutralLossMassScan == (msScanType & MSScanType.NeutralLossMassScan))
                        {
                            msScanType = MSScanType.NeutralLossMassScan;
                        }
                        break;
                }
                return dataAccess.FileInformation.MSScanFileInformation.GetMSScanTypeInformation(msScanType).MzOfInterest;
            }
        }

        /// <summary>
        /// Property <c>IonPolarities</c>: a list of IonPolarity which represents all the ionizations used when the
        /// GC/MS data was acquired. A list is returned to accommodate the possibility of alternating positive &amp;
        /// negative ion modes.
        /// </summary>
        public List<IonPolarity> IonPolarities
        {
            get
            {
                return this.GetPolarities();
            }
        }

        /// <summary>
        /// Property <c>PeakCount</c>: returns the number of chromatogram peaks in this object.
        /// </summary>
        public int PeakCount
        {
            get
            {
                return chromPeaks.Count;
            }
        }

        /// <summary>
        /// Property <c>ChromPeaks</c>: a list containing the ChromatogramPeak objects owned by this object.
        /// </summary>
        /// <remarks>
        /// This object continuously maintains its own list of chrom peaks. When new chrom peaks are
        /// found, this object creates a new <see cref="ChromatogramPeak"/> object for each and adds it to the
        /// list. To facilitate late-binding, this property returns a plain List rather than a ChromatogramPeakList.
        /// </remarks>
        public List<ChromatogramPeak> ChromPeaks
        {
            get
            {
                return chromPeaks;
            }
        }

        /// <summary>
        /// Property <c>ChromPeakFinder</c>: returns the <see cref="IFindPeaks"/> object which is used by the default implementation
        /// of the FindChromPeaks method to find peaks on the total ion chromatogram.
        /// </summary>
        public IFindPeaks ChromPeakFinder
        {
            get
            {
                return chromPeakFinder;
            }
        }

        /// <summary>
        /// Property <c>SpectrumPeakFinder</c>: returns the <see cref="IFindPeaks"/> object which is used to 
        /// find peaks on data spectra.
        /// </summary>
        public IFindPeaks SpectrumPeakFinder
        {
            get
            {
                return spectrumPeakFinder;
            }
        }

        /// <summary>
        /// Property <c>ChromPeakFinderParams</c>: returns an <see cref="IFindPeaksParameters"/> object, which contains
        /// the default parameters that will be used when the peak finder finds peaks on the TIC.
        /// </summary>
        public IFindPeaksParameters ChromPeakFinderParams
        {
            get
            {
                return chromPeakFinderParams;
            }
        }

        /// <summary>
        /// Property <c>SpectrumPeakFinderParams</c>: returns an <see cref="IFindPeaksParameters"/> object, which contains
        /// the default parameters that will be used when the peak finder finds peaks on a spectrum.
        /// </summary>
        public IFindPeaksParameters SpectrumPeakFinderParams
        {
            get
            {
                return spectrumPeakFinderParams;
            }
        }

        /// <summary>
        /// Property <c>EICPeakFinderParams</c>: returns an <see cref="IFindPeaksParameters"/> object, which contains
        /// the default parameters that will be used when the peak finder finds peaks on an extracted-ion chromatogram.
        /// </summary>
        public IFindPeaksParameters EICPeakFinderParams
        {
            get
            {
                return eicPeakFinderParams;
            }
        }

        /// <summary>
        /// Property <c>ChromPeakFilter</c>: returns an <see cref="IPSetPeakFilter"/> object, which contains
        /// the default parameters that will be used when filtering peaks on the TIC.
        /// </summary>
        public IPSetPeakFilter ChromPeakFilter
        {
            get
            {
                return chromPeakFilter;
            }
        }

        /// <summary>
        /// Property <c>SpectrumPeakFilter</c>: returns an <see cref="IPSetPeakFilter"/> object, which contains
        /// the default parameters that will be used when filtering peaks on a spectrum.
        /// </summary>
        public IPSetPeakFilter SpectrumPeakFilter
        {
            get
            {
                return spectrumPeakFilter;
            }
        }

        /// <summary>
        /// Property <c>EICPeakFilter</c>: returns an <see cref="IPSetPeakFilter"/> object, which contains
        /// the default parameters that will be used when filtering peaks on an extracted-ion chromatogram.
        /// </summary>
        public IPSetPeakFilter EICPeakFilter
        {
            get
            {
                return eicPeakFilter;
            }
        }

        /// <summary>
        /// Property <c>SignalToNoiseParams</c>: returns the <see cref="PSetSignalToNoise"/> object used to 
        /// compute signal-to-noise above each peak in a chromatogram.
        /// </summary>
        public PSetSignalToNoise SignalToNoiseParams
        {
            get
            {
                return snrParams;
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Method <c>PerceiveComponents</c>: take the total ion chromatogram and perceive the components within it
        /// whose signal-to-noise ratios are greater than the threshold contained in the <paramref name="cpParams"/>.
        /// </summary>
        /// <param name="cpParams">ComponentPerceptionParams object contains parameters that tailor the perception algorithm</param>
        /// <returns>A <see cref="List{Component}"/> containing the perceived Component objects.</returns>
        public List<Component> PerceiveComponents(ComponentPerceptionParams cpParams)
        {
            // Remove the filtering we'll no longer need
            cpParams.SpectrumPeakThreshold = 0.0;
            // This method writes to the caller's cpParams object, and the change remains after it
            // returns. It must happen before InitPeakFinders, which copies these two values into
            // the spectrum peak filter. With the limits removed, every spectrum peak is kept and
            // the filter has no count cap.
            cpParams.MaxSpectrumPeaksPerChromPeak = int.MaxValue;

            // Initialize the peak finders
            InitPeakFinders(cpParams);

            // Create a chromatogram peak for the entire range and add it to our list
            double retTimeLow = cpParams.ChromRangeLow;
            double retTimeHigh = cpParams.ChromRangeHigh;
            // The whole requested range is treated as one chromatogram peak with its apex at the
            // midpoint. Example: a range of 2.0–10.0 gives an apex of 6.0. If ChromRangeHigh is
            // double.MaxValue, the sum overflows to infinity.
            ChromatogramPeak cPeak = new ChromatogramPeak(this, retTimeLow, retTimeHigh, (retTimeLow + retTimeHigh) / 2.0);
            // The peak is appended, not swapped in, so calling this method more than once adds
            // another whole-range peak each time. FindChromPeaks, by contrast, replaces the list.
            chromPeaks.Add(cPeak);

            try
            {
                // hook into deconvolution progress events
                cPeak.DeconvolutionStarting += new DeconvolutionStartingEventHandler(this.DeconvolutionStartingEventHandler);
                cPeak.DeconvolutionStepDone += new DeconvolutionStepDoneEventHandler(this.DeconvolutionStepDoneEventHandler);

                // Perform the perception
                cPeak.FindIonPeaks(cpParams);
                List<Component> components = cPeak.PerceiveComponents(cpParams);

                return components;
            }
            finally
            {
                // Removing a new delegate built from the same target and method detaches the
                // handler added above. This runs even when perception throws, so the peak does not
                // keep a reference back to this object.
                cPeak.DeconvolutionStarting -= new DeconvolutionStartingEventHandler(this.DeconvolutionStartingEventHandler);
                cPeak.DeconvolutionStepDone -= new DeconvolutionStepDoneEventHandler(this.DeconvolutionStepDoneEventHandler);
            }
        }

        /// <summary>
        /// Method <c>FindChromPeaks</c>: find the peaks in the total ion chromatogram and create ChromatogramPeaks from those peaks.
        /// </summary>
        /// <param name="cpParams">ComponentPerceptionParams object contains chromatogram retention time range parameters</param>
        /// <remarks>
        /// This method creates a TIC from the GC/MS data, finds chromatographic peaks on the TIC, performs a
        /// signal-to-noise calculation, and replaces our list of ChromatogramPeaks with the found peaks.
        /// </remarks>
        public void FindChromPeaks(ComponentPerceptionParams cpParams)
        {
            // Retrieve the TIC
            chrom = dataAccess.GetTIC(cpParams.ChromRangeLow, cpParams.ChromRangeHigh);
            
            // Initialize the peak finders
            InitPeakFinders(cpParams);
            
            // Set the start/end retention times of the TIC.
            Integrator.AddTimeRangeFilter(chrom, cpParams.ChromRangeLow, cpParams.ChromRangeHigh, this.chromPeakFinderParams);

            // Locate chromatogram peaks
            FindPeaks(chrom, chromPeakFinderParams);
            
            // compute signal-to-noise
            ComputeSignalToNoise(chrom, snrParams);

            // Filter out small peaks
            IPeakHiding peakHiding = chrom.PeakList as IPeakHiding;
            peakHiding.FilterPeaks(chromPeakFilter);

            // Build chrom peaks from the ion peaks
            chromPeaks = new List<ChromatogramPeak>(chrom.PeakList.Count);
            foreach (IChromPeak peak in chrom.PeakList)
            {
                // Filter out peaks with low signal-to-noise
                if (peak.SignalToNoise > cpParams.ChromSNRThreshold)
                {
                    ChromatogramPeak cPeak = new ChromatogramPeak(this, peak);
                    chromPeaks.Add(cPeak);
                }
            }
        }

        /// <summary>
        /// Method <c>ComputeSignalToNoise</c>: figure out where the noise is in the chromatogram and compute signal-to-noise at the peaks.
        /// </summary>
        /// <param name="chrom"><see cref="IChromatogram"/> for which to compute signal-to-noise</param>
        /// <param name="snrParams"><see cref="PSetSignalToNoise"/> containing parameters to be used by the compute method </param>
        public static void ComputeSignalToNoise(IChromatogram chrom, PSetSignalToNoise snrParams)
        {
            try
            {
                // Add ranges to the PSetSignalToNoise between any two peaks
                RangeCollection noiseRegions = new RangeCollection();
                noiseRegions.DataValueType = DataValueType.Double;
                noiseRegions.DataUnit = DataUnit.Seconds;
                double start = chrom.Limits.XMin;
                // Noise gaps narrower than three average sample spacings are skipped. Example: a
                // 600 s trace with 1200 points gives 3 * 600 / 1200 = 1.5 s, so a gap of 1.0 s
                // between the trace start and a peak start is not treated as noise. An empty
                // chromatogram (Count of zero) divides by zero here, and the resulting error is
                // rethrown below as an ApplicationException.
                double threshold = 3.0 * (chrom.Limits.XMax - start) / chrom.Count;
                foreach (IChromPeak peak in chrom.PeakList)
                {
                    if (peak.StartX - start >= threshold)
                    {
                        AddNoiseRegion(start, peak.StartX, noiseRegions);
                    }
                    // Each peak's end becomes the start of the next candidate gap, so this loop
                    // assumes the peak list is ordered by retention time. Overlapping peaks give
                    // start >= StartX, which AddNoiseRegion then ignores.
                    start = peak.EndX;
                }
                // The tail after the last peak is always offered as a noise region, with no
                // minimum-width check. With no peaks at all, the whole trace becomes one noise
                // region.
                AddNoiseRegion(start, chrom.Limits.XMax, noiseRegions);

                // signal-to-noise calc needs these
                if (noiseRegions.Count > 0)
                {
                    // This replaces any noise regions already in snrParams, so the caller's object
                    // is changed as a side effect.
                    snrParams.NoiseRegions = noiseRegions;

                    // compute signal-to-noise
                    ISignalToNoise signalToNoiseObj = new SignalToNoise();
                    signalToNoiseObj.CalculateSignalToNoise(chrom, snrParams);
                }
            }
            catch (Exception e)
            {
                // Every failure, including a null chromatogram or peak list, reaches callers as
                // one exception type with the original error kept as the inner exception.
                throw new System.ApplicationException("Signal-to-Noise calculation failed: ", e);
            }
        }

        /// <summary>
        /// Method <c>DeconvolveSpectra</c>: take the list of components and calculate each one's spectrum.
        /// </summary>
        /// <param name="components">Perceived components to be deconvolved</param>
        /// <param name="cpParams">ComponentPerceptionParams object contains parameters that tailor the perception algorithm</param>
        public void DeconvolveSpectra(List<Component> components, ComponentPerceptionParams cpParams)
        {
            // Every component is given the complete list, including itself, so its spectrum can
            // take into account the components it overlaps. The cpParams argument is not used.
            foreach (Component comp in components)
            {
                // have the component derive a spectrum for itself
                comp.DeriveSpectrum(components);
            }
        }

        /// <summary>
        /// Event: Occurs when deconvolution is about to start
        /// </summary>
        public event DeconvolutionStartingEventHandler DeconvolutionStarting;

        /// <summary>
        /// Event: Occurs when deconvolution step is done
        /// </summary>
        public event DeconvolutionStepDoneEventHandler DeconvolutionStepDone;


        #endregion

        #region Protected members

        /// <summary>
        /// Method <c>OnDeconvolutionStarting</c>: raise a DeconvolutionStarting event so interested clients can be notified.
        /// </summary>
        /// <param name="evtArgs">Event args to be passed to interested parties.</param>
        private void OnDeconvolutionStarting(DeconvolutionStartingEventArgs evtArgs)
        {
            // The check does nothing when there are no subscribers or no arguments. It reads the
            // field twice, so an unsubscribe from another thread in between would leave a null
            // delegate.
            if (DeconvolutionStarting != null && evtArgs != null)
            {
                DeconvolutionStarting(this, evtArgs);
            }
        }
        /// <summary>
        /// Method <c>OnDeconvolutionStepDone</c>: raise a DeconvolutionStepDone event so interested clients can be notified.
        /// </summary>
        /// <param name="evtArgs">Event args to be passed to interested parties.</param>
        private void OnDeconvolutionStepDone(DeconvolutionStepDoneEventArgs evtArgs)
        {
            if (DeconvolutionStepDone != null && evtArgs != null)
            {
                DeconvolutionStepDone(this, evtArgs);
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Method <c>DeconvolutionStartingEventHandler</c>: receive deconvolution events.
        /// </summary>
        /// <param name="sender">Object that announced the event to us.</param>
        /// <param name="evtArgs">Event args sent by the caller.</param>
        private void DeconvolutionStartingEventHandler(object sender, DeconvolutionStartingEventArgs evtArgs)
        {
            OnDeconvolutionStarting(evtArgs);
        }
        /// <summary>
        /// Method <c>DeconvolutionStepDoneEventHandler</c> receive deconvolution events.
        /// </summary>
        /// <param name="sender">Object that announced the event to us.</param>
        /// <param name="evtArgs">Event args sent by the caller.</param>
        private void DeconvolutionStepDoneEventHandler(object sender, DeconvolutionStepDoneEventArgs evtArgs)
        {
            OnDeconvolutionStepDone(evtArgs);
        }

        /// <summary>
        /// Method <c>FindPeaks</c>: Find peaks in the TIC.
        /// </summary>
        /// <param name="chrom"><see cref="IChromatogram"/> in which to find peaks</param>
        /// <param name="peakFinderParams"><see cref="IFindPeaksParameters"/> object containing peak-finding parameters</param>
        internal IPeakList FindPeaks(IChromatogram chrom, IFindPeaksParameters peakFinderParams)
        {
            IPeakList peakList = null;

            // Find chrom peaks
            this.chromPeakFinder.FindPeaks(chrom, peakFinderParams, out peakList);

            // The list is attached to the chromatogram before the error check, so even on failure
            // chrom holds the result of the failed run.
            chrom.PeakList = peakList;

            ILastOperation lastOperation = peakList as ILastOperation;
            // Only a non-empty message counts as a failure. A null message or an empty string
            // means success.
            if (lastOperation != null && (lastOperation.LastErrorMessage != null) && (lastOperation.LastErrorMessage != string.Empty))
            {
                throw new System.ApplicationException(lastOperation.LastErrorMessage);
            }

            return peakList;
        }

        /// <summary>
        /// Method <c>GetChromPeakFinder</c>: retrieves the proper chromatogram peak finder for the type of data to be analyzed.
        /// </summary>
        /// <remarks>
        /// ChromData deals with MS, MS/MS, and MRM data through a single peak finder:
        /// <see cref="FindPeaksMsMsChrom"/>.
        /// </remarks>
        private IFindPeaks GetChromPeakFinder(ComponentPerceptionParams cpParams)
        {
            // We'll consolidate the MRM into the MSMS peak finder.
            return new FindPeaksMsMsChrom();
        }

        /// <summary>
        /// Method <c>InitPeakFinders</c>: initialize parameters for peak finders.
        /// </summary>
        /// <param name="cpParams">ComponentPerceptionParams object contains parameters that tailor the perception algorithm</param>
        private void InitPeakFinders(ComponentPerceptionParams cpParams)
        {
            // A fresh finder and fresh parameter objects are built on every call, so settings from
            // earlier runs never carry over, and any references callers kept through the
            // properties become stale.
            this.chromPeakFinder = GetChromPeakFinder(cpParams);
            this.spectrumPeakFinder = new FindPeaksMS();
            InitChromPeakFinderParams(cpParams);
            InitMSPeakFinderParams(cpParams);
            InitEICPeakFinderParams(cpParams);
            InitSignalToNoiseParams(cpParams);
        }

        /// <summary>
        /// Method <c>InitChromPeakFinderParams</c>: initialize parameters for chromatogram peak finder.
        /// </summary>
        /// <param name="cpParams">ComponentPerceptionParams object contains parameters that tailor the perception algorithm</param>
        private void InitChromPeakFinderParams(ComponentPerceptionParams cpParams)
        {
            FindPeaksMsMsChromParameters param = new FindPeaksMsMsChromParameters();
            IPSetPeakFilter peakFilterParams = new PSetChromPeakFilter();
            peakFilterParams.PeakHeightPctThreshold = cpParams.ChromPeakThreshold;
            // The chromatogram and EIC filters use the same PSetChromPeakFilter object that is
            // placed in the finder parameters. Changing ChromPeakFilter also changes what the
            // finder uses.
            peakFilterParams.PeakFilter = PeakFilterType.PeakHeightPctThreshold;
            param.PeakFilterParameters = peakFilterParams;

            this.chromPeakFinderParams = param;
            this.chromPeakFilter = peakFilterParams;
        }

        /// <summary>
        /// Method <c>InitMSPeakFinderParams</c>: initialize parameters for spectrum peak finder.
        /// </summary>
        /// <param name="cpParams">ComponentPerceptionParams object contains parameters that tailor the perception algorithm</param>
        private void InitMSPeakFinderParams(ComponentPerceptionParams cpParams)
        {
            FindPeaksMSParameters param = new FindPeaksMSParameters();
            IPSetPeakFilter peakFilterParams = new PSetMSPeakFilter();
            peakFilterParams.PeakFilter = PeakFilterType.PeakHeightPctThreshold;
            peakFilterParams.PeakHeightPctThreshold = cpParams.SpectrumPeakThreshold;
            // This is int.MaxValue after PerceiveComponents, which means no cap.
            peakFilterParams.MaximumPeakCount = cpParams.MaxSpectrumPeaksPerChromPeak;
            param.PeakFilterParameters = peakFilterParams;
            // We need to use this here or else the "Maximum Peak Count" above does not get used.
            param.TOFParameters = new PSetTofPeakFinder();
            
            this.spectrumPeakFinderParams = param;
            this.spectrumPeakFilter = peakFilterParams;
        }

        /// <summary>
        /// Method <c>InitEICPeakFinderParams</c>: initialize parameters for extracted ion chromatogram peak finder.
        /// </summary>
        /// <param name="cpParams">ComponentPerceptionParams object contains parameters that tailor the perception algorithm</param>
        private void InitEICPeakFinderParams(ComponentPerceptionParams cpParams)
        {
            FindPeaksMsMsChromParameters param = new FindPeaksMsMsChromParameters();
            IPSetPeakFilter peakFilterParams = new PSetChromPeakFilter();
            peakFilterParams.PeakHeightPctThreshold = cpParams.EICPeakThreshold;
            peakFilterParams.PeakFilter = PeakFilterType.PeakHeightPctThreshold;
            param.PeakFilterParameters = peakFilterParams;

            this.eicPeakFinderParams = param;
            this.eicPeakFilter = peakFilterParams;
        }
        
        /// <summary>
        /// Method <c>InitSignalToNoiseParams</c>: initialize parameters for the computation of signal-to-noise.
        /// </summary>
        /// <param name="cpParams">ComponentPerceptionParams object contains parameters that tailor the perception algorithm</param>
        private void InitSignalToNoiseParams(ComponentPerceptionParams cpParams)
        {
            PSetSignalToNoise paramSnr = new PSetSignalToNoise();
            // Noise is measured peak-to-peak, and a multiplier of 1.0 leaves the raw value
            // unscaled.
            paramSnr.NoiseTypeDefinition = NoiseType.PeakToPeak;
            paramSnr.NoiseMultiplier = 1.0;
            this.snrParams = paramSnr;
        }

        /// <summary>
        /// Method <c>AddNoiseRegion</c>: utility routine to add a noise region between two points if they are different and meaningful.
        /// </summary>
        /// <param name="start">Start time of noise region</param>
        /// <param name="end">End time of noise region</param>
        /// <param name="noiseRegions">Region collection so far, into which we will insert the new region if appropriate.</param>
        private static void AddNoiseRegion(double start, double end, RangeCollection noiseRegions)
        {
            // Zero-length and reversed ranges are dropped. This happens when consecutive peaks
            // touch or overlap, or when a peak runs to the end of the trace.
            if (start < end)
            {
                MinMaxRange range = new MinMaxRange(start, end);
                range.DataValueType = DataValueType.Double;
                range.DataUnit = DataUnit.Seconds;
                noiseRegions.Add(range);
            }
        }

        private List<IonPolarity> GetPolarities()
        {
            List<IonPolarity> ret = new List<IonPolarity>();
            IonPolarity pol = dataAccess.FileInformation.MSScanFileInformation.IonPolarity;
            // Any value other than Negative or Both is reported as Positive. Both gives the order
            // Positive first, then Negative.
            switch (pol)
            {
                case IonPolarity.Negative:
                    ret.Add(IonPolarity.Negative);
                    break;
                case IonPolarity.Both:
                    ret.Add(IonPolarity.Positive);
                    ret.Add(IonPolarity.Negative);
                    break;
                case IonPolarity.Positive:
                default:
                    ret.Add(IonPolarity.Positive);
                    break;
            }
            return ret;
        }

        private int CountDistinctMZValues(List<Component> components)
        {
            // I would use HashSet if it were available.
            Dictionary<double, int> mzValues = new Dictionary<double, int>();

            // Go through all the ions in all the components and count the distinct M/Z values
            for (int i = 0; i < components.Count; i++)
            {
                Component comp = components[i];
                for (int j = 0; j < comp.IonPeakCount; j++)
                {
                    double mz = comp.GetIonByIndex(j).MZ;
                    // The m/z values are compared as exact doubles, so values that differ by
                    // rounding count as distinct. The stored count of 1 is never read.
                    if (!mzValues.ContainsKey(mz))
                        mzValues.Add(mz, 1);
                }
            }
            return mzValues.Count;
        }

        private void DebugWriteCPParams(StreamWriter writer, ComponentPerceptionParams cpParams)
        {
            writer.WriteLine("Component Perception Parameters:");
            writer.WriteLine("ChromRangeLow = " + cpParams.ChromRangeLow);
            // double.MaxValue means the range has no upper limit. Other values are formatted with
            // the invariant culture so that the decimal point is stable.
            string str = cpParams.ChromRangeHigh == double.MaxValue ? "Full range" : cpParams.ChromRangeHigh.ToString(System.Globalization.CultureInfo.InvariantCulture);
            writer.WriteLine("ChromRangeHigh = " + str);
            writer.WriteLine("ChromSNRThreshold = " + cpParams.ChromSNRThreshold);
            writer.WriteLine("ChromPeakThreshold = " + cpParams.ChromPeakThreshold);
            writer.WriteLine("EICSNRThreshold = " + cpParams.EICSNRThreshold);
            writer.WriteLine("EICPeakThreshold = " + cpParams.EICPeakThreshold);
            writer.WriteLine("SpectrumPeakThreshold = " + cpParams.SpectrumPeakThreshold);
            writer.WriteLine("LeftMZDelta = " + cpParams.LeftMZDelta);
            writer.WriteLine("RightMZDelta = " + cpParams.RightMZDelta);
            writer.WriteLine("MaxSpectrumPeaksPerChromPeak = " + cpParams.MaxSpectrumPeaksPerChromPeak);
            writer.WriteLine("RetentionTimeBinSize = " + cpParams.RetentionTimeBinSize);
            writer.WriteLine("WindowSizeFactor = " + cpParams.WindowSizeFactor);
            writer.WriteLine("ModelShapePercentile = " + cpParams.ModelShapePercentile);
            writer.WriteLine("UseLargestPeakShape = " + cpParams.UseLargestPeakShape);
        }

        public void DebugWriteComponents(int numTicPeaks, int numIonPeaks, TimeSpan dt, List<Component> components, ComponentPerceptionParams cpParams)
        {
            // The fixed path is overwritten on every call. An exception is thrown if the folder
            // does not exist.
            using (StreamWriter writer = new StreamWriter("C:/Temp/CompDebug.txt"))
            {
                writer.WriteLine("Component perception from TIC in sample " + DataAccess.SampleDataPath);
                writer.WriteLine(numTicPeaks + " TIC peaks processed in " + dt.Minutes + " minutes, " + dt.Seconds + " seconds");
                writer.WriteLine(numIonPeaks + " ion peaks detected");
                int cntDistinctMZs = CountDistinctMZValues(components);
                writer.WriteLine(cntDistinctMZs + " distinct M/Z values found");
                writer.WriteLine(components.Count + " components found");
                writer.WriteLine();

                DebugWriteCPParams(writer, cpParams);

                writer.WriteLine();
                // Column 0 uses D, which works for the int index but throws FormatException on the
                // header's string argument. Column 6 receives Status as a string.
                string comp_fmt = "{0,5:D} {1,8:F4} {2,8:F1} {3,8:F1} {4,8:F1} {5,9:F1} {6,8:D} {7,-5:D}";
                writer.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, comp_fmt,
                                                "Index", "RT", "MZ", "Height", "SNR", "Sharpness", "Status", "Flags"));
                int compIdx = 1;
                foreach (Component comp in components)
                {
                    for (int j = 0; j < comp.IonPeakCount; j++)
                    {
                        IonPeak ion = comp.GetIonByIndex(j);
                        // Error flags are printed only for ions whose status is not Ok. An Ok ion
                        // gets an empty Flags column.
                        string errStr = (PeakStatus.Accepted == ion.Status)
                                        ? string.Empty
                                        : ion.ErrorFlags.ToString();
                        
                        writer.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, comp_fmt,
                                                        compIdx,
                                                        ion.InterpolatedRT,
                                                        ion.MZ,
                                                        ion.InterpolatedHeight,
                                                        ion.SignalToNoise,
                                                        ion.Sharpness,
                                                        ion.Status.ToString(),
                                                        errStr));
                    }
                    compIdx++;
                }
                // Flush and Close are repeated by the using block's Dispose. That repetition is
                // harmless.
                writer.Flush();
                writer.Close();
            }
        }

        public void DebugWriteComponentSpectra(List<Component> components)
        {
            // Like the components report, this overwrites a fixed file on each call.
            using (StreamWriter writer = new StreamWriter("C:/Temp/CompSpectra.txt"))
            {
                writer.WriteLine("Component spectra derived from TIC in sample " + DataAccess.SampleDataPath);
                int compIdx = 1;
                foreach (Component comp in components)
                {
                    writer.WriteLine();
                    writer.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                                    "Component {0}, RT = {1:F4}",
                                                    compIdx, comp.AssignedRT));

                    ComponentSpectrum spec = comp.Spectrum;
                    double[] mz = spec.MZValues;
                    double[] ab = spec.NormalizedAbundances;
                    // The loop assumes NormalizedAbundances is at least as long as MZValues. If it
                    // is shorter, the index goes out of range.
                    for (int j = 0; j < mz.Length; j++)
                    {
                        writer.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                                        "{0:F1}, {1:F3}", mz[j], ab[j]));
                    }
                    compIdx++;
                }
                writer.Flush();
                writer.Close();
            }
        }

        #endregion


        // data members
        private IMSDataAccess dataAccess;
        private IChromatogram chrom;
        private IFindPeaks chromPeakFinder;
        private IFindPeaks spectrumPeakFinder;
        private IFindPeaksParameters chromPeakFinderParams;
        private IFindPeaksParameters spectrumPeakFinderParams;
        private IFindPeaksParameters eicPeakFinderParams;
        private IPSetPeakFilter chromPeakFilter;
        private IPSetPeakFilter spectrumPeakFilter;
        private IPSetPeakFilter eicPeakFilter;
        private PSetSignalToNoise snrParams;
        private List<ChromatogramPeak> chromPeaks;
    }
}
