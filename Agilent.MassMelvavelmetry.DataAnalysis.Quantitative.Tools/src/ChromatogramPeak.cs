using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools
{
    /// <summary>
    /// A retention-time range of the sample (a peak of the total ion chromatogram, or the whole
    /// range asked for) together with the ion peaks found in it and the components perceived
    /// from them.
    /// </summary>
    public class ChromatogramPeak
    {
        #region --- Data Members ---
        private ChromData chromData;
        private double start;
        private double end;
        private double apex;
        private List<IonPeak> ionPeaks = new List<IonPeak>();
        #endregion

        #region --- Constructors ---
        /// <summary>
        /// A chromatogram peak for a peak found on the total ion chromatogram.
        /// </summary>
        public ChromatogramPeak(ChromData chromData, IChromPeak peak)
            : this(chromData, peak.StartX, peak.EndX, peak.CenterX)
        {
        }

        public ChromatogramPeak(ChromData chromData, double start, double end, double apex)
        {
            this.chromData = chromData;
            this.start = start;
            this.end = end;
            this.apex = apex;
        }
        #endregion

        /// <summary>
        /// Occurs when the ion peak search is about to start.
        /// </summary>
        public event DeconvolutionStartingEventHandler DeconvolutionStarting;

        /// <summary>
        /// Occurs when the ion peaks of one spectrum peak have been searched.
        /// </summary>
        public event DeconvolutionStepDoneEventHandler DeconvolutionStepDone;

        #region --- Public methods ---
        /// <summary>
        /// For each polarity and m/z of interest of the sample: finds the peaks of the spectrum
        /// over this range, then the peaks of the extracted-ion chromatogram of each spectrum
        /// peak (from LeftMZDelta below to RightMZDelta above its m/z). An EIC peak whose apex
        /// lies in this range and whose signal-to-noise exceeds the EIC threshold becomes an ion
        /// peak.
        /// </summary>
        public void FindIonPeaks(ComponentPerceptionParams cpParams)
        {
            ionPeaks = new List<IonPeak>();
            IMSDataAccess dataAccess = chromData.DataAccess;
            MSScanType scanType = chromData.ScanType;
            foreach (IonPolarity polarity in chromData.IonPolarities)
            {
                foreach (double mzOfInterest in chromData.MzOfInterest)
                {
                    ISpectrum spectrum = dataAccess.GetSpectrum(start, end, polarity, mzOfInterest);
                    IPeakList mzPeaks;
                    chromData.SpectrumPeakFinder.FindPeaks(spectrum, chromData.SpectrumPeakFinderParams, out mzPeaks);

                    int stepCount = mzPeaks.Count;
                    if (DeconvolutionStarting != null)
                    {
                        DeconvolutionStarting(this, new DeconvolutionStartingEventArgs(stepCount));
                    }
                    int step = 0;
                    foreach (IPeak mzPeak in mzPeaks)
                    {
                        double mz = mzPeak.CenterX;
                        IChromatogram eic = dataAccess.GetEIC(mz - cpParams.LeftMZDelta, mz + cpParams.RightMZDelta,
                            start, end, polarity, mzOfInterest);
                        if (eic.Count > 2)
                        {
                            chromData.FindPeaks(eic, chromData.EICPeakFinderParams);
                            ChromData.ComputeSignalToNoise(eic, chromData.SignalToNoiseParams);
                            ((IPeakHiding)eic.PeakList).FilterPeaks(chromData.EICPeakFilter);
                            foreach (IChromPeak eicPeak in eic.PeakList)
                            {
                                if (eicPeak.CenterX >= start && eicPeak.CenterX <= end
                                    && eicPeak.SignalToNoise > cpParams.EICSNRThreshold)
                                {
                                    ionPeaks.Add(new IonPeak(mzPeak, eicPeak, eic, scanType, polarity, mzOfInterest));
                                }
                            }
                        }
                        step++;
                        if (DeconvolutionStepDone != null)
                        {
                            DeconvolutionStepDone(this, new DeconvolutionStepDoneEventArgs(step, stepCount));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups the ion peaks into components: the sharpest ion peak not yet taken starts a
        /// component and takes every other free ion peak of the same polarity and m/z of interest
        /// whose apex lies within RetentionTimeBinSize of its own. The components come in
        /// retention-time order; ChromData.DeconvolveSpectra derives their spectra.
        /// </summary>
        public List<Component> PerceiveComponents(ComponentPerceptionParams cpParams)
        {
            List<IonPeak> free = new List<IonPeak>(ionPeaks);
            free.Sort(new IonPeak.SharpnessComparer());
            free.Reverse();

            List<Component> components = new List<Component>();
            while (free.Count > 0)
            {
                IonPeak model = free[0];
                List<IonPeak> members = new List<IonPeak>();
                foreach (IonPeak ion in free)
                {
                    if (ion.Polarity == model.Polarity && ion.MzOfInterest == model.MzOfInterest
                        && Math.Abs(ion.InterpolatedRT - model.InterpolatedRT) <= cpParams.RetentionTimeBinSize)
                    {
                        members.Add(ion);
                    }
                }
                foreach (IonPeak ion in members)
                {
                    free.Remove(ion);
                }
                components.Add(new Component(members, model, cpParams.UseLargestPeakShape));
            }

            components.Sort(delegate(Component a, Component b) { return a.AssignedRT.CompareTo(b.AssignedRT); });
            return components;
        }
        #endregion
    }
}
