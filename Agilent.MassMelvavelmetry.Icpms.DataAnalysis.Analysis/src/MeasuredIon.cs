/*
 * Finds and integrates the chromatographic peaks of one measured ion of a compound, either with
 * the integrator a subclass supplies or under a stored manual baseline, and then computes
 * signal-to-noise from the gaps between the peaks. The peak list, the manual baseline and the
 * user's chosen peak are shared state: FindPeaks and ManualIntegrate replace the list,
 * CacheManuallySelectedPeak picks the user's peak from it, and the clear methods reset it. Manual
 * integration changes are announced through events, and during those events a handler on the
 * compound's quantitation-failed event can drop the manual state. Failures are stored as the
 * integration message, passed to the subclass and rethrown as application exceptions. A second
 * class records which samples and compounds need reprocessing and orders a batch's sample rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Analysis {

  /// <summary>
  /// MeasuredIon represents a single quantitative measurement from the acquired data.
  /// Specific measurements are modeled with subclasses.
  /// </summary>
  public abstract class MeasuredIon : BatchAnalysisBase {

    internal const double INFINITE_SIGNAL_TO_NOISE = Double.PositiveInfinity;

    #region Instrumentation
    /// <summary>
    /// Trace categories are this base name with a severity prefix, returned by the category
    /// overrides below.
    /// </summary>
    private const string CatBase    = "BatchAnalysis.MeasuredIon";
    private const string CatInfo    = "[INFO] " + CatBase;
    private const string CatError   = "[ERROR] " + CatBase;
    private const string CatWarning = "[WARNING] " + CatBase;
    #endregion
    #region Members
    private Compound                compound;                 // Owning compound
    private IChromPeakList          peakList;                 // One peak for single peak, may be more than 1 for overlapping elements
    private string                  integrationErrorMsg;      // error string accessible from Control panel
    private bool                    manuallyIntegrated;       // indicates whether this was manually integrated
    private IChromPeak              userSelectedPeak;         // This is the user's manual peak. Verify on each completion.
    /// <summary>
    /// The baseline coordinates outlive ClearManualIntegration, which resets only the flag, so
    /// FindPeaks can re-integrate under them while manuallyIntegrated is true.
    /// </summary>
    private double xStart, yStart;                          // Manual integration baseline
    private double xEnd  , yEnd;                            // Manual integration baseline
    #endregion
    #region Abstract members
    public abstract double Response { get; }
    #endregion
    #region Class implementation

    /// <summary>
    /// Represents a measured mass
    /// </summary>
    /// <param name="compound">Owning compound</param>
    protected MeasuredIon(Compound compound) {
      this.compound = compound;
      this.peakList = null;
      this.integrationErrorMsg = null;
      this.manuallyIntegrated = false;
      this.userSelectedPeak = null;
    }

    #region Disposable 

    /// <summary>
    ///   Implements Dispose best practice when managing managed and unmanaged resources.
    /// </summary>
    /// <param name="disposing">true if disposing
    ///   false if invoked from finalizer
    ///</param>
    protected override void Dispose(bool disposing) {
      // Only the peak list reference is dropped, and only on an explicit dispose; the base class
      // does the rest.
      if (disposing) {
        this.peakList = null;
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Tracing and instrumentation
    protected override string ErrorCategory   { get { return CatError;   } }
    protected override string WarningCategory { get { return CatWarning; } }
    protected override string InfoCategory    { get { return CatInfo;    } }
    #endregion

    #endregion

    #region Properties

    public Compound Compound { get { return compound; } }

    /// <summary>
    /// Delegates to the owning compound, so an ion built with a null compound throws here.
    /// </summary>
    public override BatchDataSet DataSet { get { return compound.DataSet; } }
    
    public bool ManuallyIntegrated        { get { return manuallyIntegrated; } }
    protected double XStart  { get { return xStart; } }
    protected double YStart  { get { return yStart; } }
    protected double XEnd    { get { return xEnd;   } }
    protected double YEnd    { get { return yEnd;   } }
    public IChromPeak UserSelectedPeak    { get { return userSelectedPeak; } }
    /// <summary>
    /// Position of the user's peak in the current list, found by reference comparison; -1 when
    /// there is no user peak, no list, or the peak is no longer in the list (for example after
    /// FindPeaks replaced it).
    /// </summary>
    public short UserSelectedPeakIndex {
      get {
        short userSelectedPeakIndex = -1;
        if ( userSelectedPeak != null && peakList != null ) {
          short index = 0;
          foreach( IChromPeak peak in peakList ) {
            if ( peak == userSelectedPeak ) {
              userSelectedPeakIndex = index;
              break;
            }
            index++;
          }
        }
        return userSelectedPeakIndex;
      }
    }
    public string IntegrationErrorMessage { get { return integrationErrorMsg; } }

    #endregion

    #region Public methods
    /// <summary>
    /// A peak is taken when its StartX or its EndX lies in the closed range. For a range 2..3, a
    /// peak from 1.5 to 2.5 is taken, but a peak from 1 to 4, with both ends outside, is not.
    /// </summary>
    public IChromPeak[] GetPeaksInRange(double xMin, double xMax) {
      List<IChromPeak> peaksInRange = new List<IChromPeak>();
      if ( peakList != null ) {
        foreach ( IChromPeak peak in peakList ) {
          if ( ( ( xMin <= peak.StartX ) && ( peak.StartX <= xMax ) ) || ( ( xMin <= peak.EndX ) && ( peak.EndX <= xMax ) ) ) {
            peaksInRange.Add(peak);
          }
        }
      }
      return peaksInRange.ToArray();
    }

    /// <summary>
    /// Finds the peaks of this ion's chromatogram with its integrator; a manually integrated ion
    /// keeps the one peak under its manual baseline. The list is kept for peak selection and
    /// signal-to-noise. A failure is recorded as the integration message and thrown.
    /// </summary>
    public IChromPeakList FindPeaks() {
      // State goes to Dirty before any work, so a failure leaves it Dirty; Processed is set only
      // after the completion hook has run.
      State = ProcessingState.Dirty;
      OnFindPeaksStarting_();
      try {
        ClearQuantitationMessage();
        IChromatogram chromatogram = GetChromatogram();
        // A manual ion re-integrates under its stored baseline and re-selects the user's peak from
        // the new list instead of running the integrator.
        if ( manuallyIntegrated ) {
          peakList = IntegrateBetween(chromatogram, xStart, yStart, xEnd, yEnd);
          CacheManuallySelectedPeak();
        }
        else {
          peakList = GetIntegrator().FindPeaks(chromatogram);
        }
        // Signal-to-noise catches its own errors, so a failure there is traced but does not fail
        // peak finding.
        ComputeSignalToNoise(chromatogram);
      }
      catch ( Exception e ) {
        TraceException("Peak finding failed", e);
        // On failure no partial list is kept, the completion hook is skipped, and the message is
        // recorded before the wrapped exception is thrown.
        peakList = null;
        SetIntegrationMessage(e.Message);
        throw new ApplicationException(Properties.Resources.Msg_IntegratorError, e);
      }
      OnFindPeaksCompleted_(peakList);
      State = ProcessingState.Processed;
      return peakList;
    }

    /// <summary>
    /// Integrates the chromatogram from xStart to xEnd above the straight baseline from
    /// (xStart, yStart) to (xEnd, yEnd), keeps that one peak as the user's peak and raises the
    /// manual integration events. Equal start and end give a zero peak there.
    /// </summary>
    public void ManualIntegrate(double xStart, double yStart, double xEnd, double yEnd) {
      // The starting hook, the integration, the state update and the events all run inside the
      // try, so a failure in any of them ends in HandleManualIntegrationError, which rethrows.
      try {
        OnManualIntegrationStarting_(peakList, xStart, xEnd, yStart, yEnd);
        ClearQuantitationMessage();
        peakList = IntegrateBetween(GetChromatogram(), xStart, yStart, xEnd, yEnd);
        // Stores the new baseline, selects the user's peak from the fresh list and raises the
        // change events before the completion hook runs.
        UpdateOnManualPeakSelection(xStart, yStart, xEnd, yEnd);
        TraceManualIntegrationDone();
        OnManualIntegrationCompleted_(peakList);
      }
      catch ( Exception e ) {
        HandleManualIntegrationError(e);
      }
    }

    private static IChromPeakList IntegrateBetween(IChromatogram chromatogram, double xStart, double yStart, double xEnd, double yEnd) {
      double[] x, y;
      int first;
      // Reads the chromatogram into x and y arrays; first is added to the local indices below to
      // form the peak's StartIndex and EndIndex.
      PeakDetector.GetXY(chromatogram, null, out x, out y, out first);
      int s = -1, e = -1;
      // s becomes the first sample at or after xStart and e the last sample at or before xEnd, so
      // only samples inside the window are measured.
      for ( int k = 0; k < x.Length; k++ ) {
        if ( s < 0 && x[k] >= xStart ) s = k;
        if ( x[k] <= xEnd ) e = k;
      }
      // The peak is created with the requested window even if too few samples fall inside it; in
      // that case area and height keep their defaults and ValidIndices is not set.
      ChromPeak peak = new ChromPeak();
      peak.StartX = xStart;
      peak.EndX = xEnd;
      peak.StartBaselineY = yStart;
      peak.EndBaselineY = yEnd;
      peak.CenterX = (xStart + xEnd) / 2;
      peak.Width = xEnd - xStart;
      peak.PeakType = PeakFlags.Normal;
      // At least two samples are needed. With xStart equal to xEnd, s lies at or after e, so
      // nothing is measured.
      if ( s >= 0 && e > s ) {
        // The baseline line is evaluated at the first and last sample rather than at the window
        // edges. Example: (10, 100) to (20, 200) gives slope 10, so a first sample at x=10.5 gets
        // baseline 105.
        double slope = (xEnd > xStart) ? (yEnd - yStart) / (xEnd - xStart) : 0.0;
        int apex = s;
        // The apex is the first sample holding the highest y in s..e.
        for ( int k = s; k <= e; k++ ) if ( y[k] > y[apex] ) apex = k;
        DetectedPeak measured = PeakDetector.Measure(x, y, s, apex, e, yStart + slope * (x[s] - xStart), yStart + slope * (x[e] - xStart));
        peak.StartIndex = first + s;
        peak.EndIndex = first + e;
        peak.ValidIndices = true;
        peak.StartY = y[s];
        peak.EndY = y[e];
        peak.MaxY = y[apex];
        peak.Height = measured.Height;
        peak.Area = measured.Area;
        peak.CenterX = measured.CenterX;
      }
      ChromPeakList<ChromPeak> list = new ChromPeakList<ChromPeak>();
      list.Add(peak);
      return list;
    }
    #endregion

    #region Implementation
    /// <summary>
    /// Returns the ion to Initialized without touching the manual flag or the baseline.
    /// </summary>
    internal void ClearResults() {
      TraceInfoMessage("Clearing results");
      this.peakList = null;
      ClearQuantitationMessage();
      this.userSelectedPeak = null;
      this.State = ProcessingState.Initialized;
    }

    internal void HandleManualIntegrationError(Exception e) {
      TraceException("Manual integration failed", e);
      // Resets the list, message and user peak, lets the subclass reset its manual state through
      // the parameterless InitManualIntegration, and then always throws.
      peakList = null;
      ClearQuantitationMessage();
      userSelectedPeak = null;
      InitManualIntegration();
      State = ProcessingState.Dirty;   // CompletedIntegrated would cause Compound.ManualIntegrationChanged to trigger another manual integration attempt...
      SetIntegrationMessage(e.Message);
      throw new ApplicationCommandException(Properties.Resources.Msg_ManualIntegrationFailed, e);
    }

    public void ClearManualIntegration() {
      TraceInfoMessage("Clearing manually integrated");
      // Captures whether a list existed before it is dropped. Peak finding runs only when there
      // was none; an existing list is cleared and stays null.
      bool wasIntegrated = (peakList != null);
      peakList = null;
      ClearQuantitationMessage();
      this.manuallyIntegrated = false;
      this.userSelectedPeak   = null;

      if (!wasIntegrated) {
        //no peaklist available. Try to do integration.
        try {
          FindPeaks();
        }
        catch (Exception ex) {
          // Only the message of the failure is passed on; the original exception is not attached.
          throw new ApplicationCommandException(ex.Message);
        }
      }
      // With the flag now false, this raises ManualIntegrationCleared rather than
      // ManualIntegrationChanged.
      OnManualIntegrationChanged();
      TraceInfoMessage("Finished clearing manually integrated");
    }

    public event ManualIntegrationEventHandler ManualIntegrationChanged;
    public event ManualIntegrationEventHandler ManualIntegrationCleared;
    protected virtual void OnManualIntegrationChanged() {
      // Both events, and the temporary quantitation-failed subscription, depend only on
      // ManualIntegrationChanged having subscribers; the timestamp below is set in every case.
      if ( ManualIntegrationChanged != null ) {
        try {
          // Subscribes only while the handlers run, so a quantitation failure raised by them
          // resets this ion's manual state; the finally block removes the subscription even when a
          // handler throws.
          this.Compound.CompoundQuantitationFailed += CompoundQuantitationFailedEventHandler;
          if ( manuallyIntegrated ) {
            ManualIntegrationChanged(this, EventArgs.Empty);
          }
          else {
            ManualIntegrationCleared(this, EventArgs.Empty);
          }
        }
        catch( Exception ex ) {
          // Handler errors are recorded as the integration message and traced, but not rethrown,
          // so the caller continues.
          SetIntegrationMessage(ex.Message);
          TraceErrorMessage(ex.Message);
        }
        finally {
          this.Compound.CompoundQuantitationFailed -= CompoundQuantitationFailedEventHandler;
        }
      }
      Compound.Sample.Batch.BatchAttributes.AnalysisTimeStamp = DateTime.Now;
    }

    private void CompoundQuantitationFailedEventHandler(Object sender, EventArgs args) {
      Compound compound = sender as Compound;
      // Reacts only when the sender is this ion's own compound. The baseline coordinates are kept;
      // only the flag and the user's peak are cleared.
      if ( this.Compound == compound ) {
        manuallyIntegrated = false;
        userSelectedPeak = null;
      }
    }

    /// <summary>
    /// Stores the baseline and sets the flag without selecting a peak or raising events, unlike
    /// UpdateOnManualPeakSelection.
    /// </summary>
    protected void InitManualIntegration(double xStart, double yStart, double xEnd, double yEnd) {
      this.manuallyIntegrated = true;
      this.xStart = xStart;
      this.yStart = yStart;
      this.xEnd   = xEnd;
      this.yEnd   = yEnd;
    }

    protected void UpdateOnManualPeakSelection(double xStart, double yStart, double xEnd, double yEnd) {
      this.manuallyIntegrated = true;
      this.xStart = xStart;
      this.yStart = yStart;
      this.xEnd   = xEnd;
      this.yEnd   = yEnd;
      CacheManuallySelectedPeak();
      OnManualIntegrationChanged(); 
    }

    /// <summary>
    /// Picks the first peak whose CenterX lies within the baseline's x range, ends included. If no
    /// peak qualifies, any earlier selection is left as it was.
    /// </summary>
    private void CacheManuallySelectedPeak() {
      if ( peakList != null ) {
        double apexX;
        foreach(IChromPeak p in peakList)  {
          apexX = p.CenterX;
          if ( ( xStart <= apexX ) && ( apexX <= xEnd ) ) {
            userSelectedPeak = p;
            break;
          }
        }
      }
    }

    protected bool IgnoreIntegrationErrors() { return false; }

    protected virtual void ClearQuantitationMessage() {
      integrationErrorMsg = null;
    }

    private void SetIntegrationMessage(string msg) {
      // IgnoreIntegrationErrors returns false, so the message is always stored and then forwarded
      // to the subclass.
      integrationErrorMsg = IgnoreIntegrationErrors() ? null : msg;
      SetQuantitationMessage(integrationErrorMsg);
    }

    internal abstract void UpdatePeakAttributes();

    // Calculate the Signal-to-Noise using the available non-peak data, not the peaks themselves.
    private void ComputeSignalToNoise(IChromatogram chromatogram) {
      try {
        // Noise settings come from the compound row, with the method-wide configuration used for
        // any column that is null.
        QuantitationDataSet.TargetCompoundRow elemRow = this.Compound.CompoundRow;

        PSetSignalToNoise stnParams = new PSetSignalToNoise();
        stnParams.NoiseTypeDefinition = 
          Enums.ParseNoiseType( elemRow.IsNoiseAlgorithmTypeNull() ? MethodSetupConfig.NoiseAlgorithmType : elemRow.NoiseAlgorithmType);
        stnParams.NoiseMultiplier = elemRow.IsNoiseStandardDeviationMultiplierNull() ? 
          MethodSetupConfig.NoiseStandardDeviationMultiplier : elemRow.NoiseStandardDeviationMultiplier;
        RangeCollection baselineNoiseRegions = new RangeCollection();
        baselineNoiseRegions.DataValueType = DataValueType.Area;
        baselineNoiseRegions.DataUnit = DataUnit.Seconds;
        // The minimum gap is two average sample spacings. Example: a 100 s chromatogram with 1000
        // points gives 2 × 100 / 1000 = 0.2 s.
        double minNoiseRegionWidth        = 2 * (chromatogram.Limits.XMax - chromatogram.Limits.XMin) / chromatogram.Count;

        // Find the noise regions lying in between the peaks.
        double start = chromatogram.Limits.XMin;
        // Walks the peaks in list order, taking the gap from the previous peak's EndX (or XMin) to
        // each StartX. Gaps narrower than the minimum are skipped, and overlapping peaks give
        // non-positive gaps that AddNoiseRegion drops.
        foreach ( IChromPeak p in peakList ) {
          if ( ( p.StartX - start ) >= minNoiseRegionWidth ) {
            AddNoiseRegion(start, p.StartX, baselineNoiseRegions);
          }
          start = p.EndX;
        }
        // The trailing region up to XMax is not held to the minimum width; it only needs a
        // positive length.
        AddNoiseRegion(start, chromatogram.Limits.XMax, baselineNoiseRegions);
        // Calculation runs only when at least one noise region exists. The peak list is attached
        // to the chromatogram first so the calculation can use both.
        if ( baselineNoiseRegions.Count > 0 ) {
          stnParams.NoiseRegions = baselineNoiseRegions;
          ISignalToNoise signalToNoise = new SignalToNoise();
          chromatogram.PeakList = peakList;
          signalToNoise.CalculateSignalToNoise(chromatogram, stnParams);
        }
      }
      catch (Exception ex) {
        this.TraceErrorMessage("Signal-to-Noise calculation failed: " + ex.Message);
      }
    }

    private static void AddNoiseRegion(double start, double end, RangeCollection noiseRegions) {
      // Empty or reversed intervals are ignored; each region gets the same value type and unit as
      // the collection.
      if ( start < end ) {
        MinMaxRange noiseRegion = new MinMaxRange(start, end);
        noiseRegion.DataValueType = DataValueType.Area;
        noiseRegion.DataUnit = DataUnit.Seconds;
        noiseRegions.Add(noiseRegion);
      }
    }

    protected abstract void InitManualIntegration();

    private void TraceManualIntegrationDone() {
      if (ts.TraceInfo) {
        Trace.WriteLine("Manually integrated " + TraceString);
        Trace.WriteLine( FormatBaselineString(xStart, yStart, xEnd, yEnd) );
      }
    }

    private string FormatBaselineString(double x1, double y1, double x2, double y2) {
      // Doubles are appended with the current culture's formatting.
      StringBuilder sb = new StringBuilder(100);
      sb.Append("Manual integration baseline: xStart=");
      sb.Append(x1);
      sb.Append(", yStart=");
      sb.Append(y1);
      sb.Append(", xEnd=");
      sb.Append(x2);
      sb.Append(", yEnd=");
      sb.Append(y2);
      return sb.ToString();
    }

    /// <summary>
    /// Adds up the Area and Height of every peak into a new peak whose other positions stay zero,
    /// then appends it to the same list. The sum is taken before the append, so it does not include
    /// itself.
    /// </summary>
    private IChromPeak SumPeaks(ref IChromPeakList peakList, QuantitationDataSet.TargetCompoundRow elemRow) {
      IChromPeak summedPeak = new ChromPeak();
      summedPeak.Area = 0;
      summedPeak.Height = 0;
      summedPeak.CenterX = 0;
      summedPeak.StartX = 0;
      summedPeak.EndX = 0;
      summedPeak.StartBaselineY = 0;
      summedPeak.EndBaselineY = 0;

      foreach ( IChromPeak peak in peakList ) {
        summedPeak.Area += peak.Area;
        summedPeak.Height += peak.Height;
      }
      peakList.Add(summedPeak);
      return summedPeak;
    }

    // Abstracts
    protected abstract void OnFindPeaksStarting_();
    /// <summary>
    /// The starting hook in FindPeaks runs outside its try, so an exception there escapes without
    /// being recorded as the integration message.
    /// </summary>
    protected abstract void OnFindPeaksCompleted_( IPeakList peakList );
    protected abstract void OnManualIntegrationStarting_( IPeakList peakList, double xStart, double yStart, double xEnd, double yEnd );
    protected abstract void OnManualIntegrationCompleted_( IPeakList peakList );
    protected abstract void VerifyManuallyIntegratedPeak();
    #endregion


    #region Abstracts
    protected abstract void SetQuantitationMessage(string msg);
    protected abstract IChromatogram GetChromatogram();
    protected abstract IIntegrator GetIntegrator();
    protected abstract IChromatogram GetFullChromatogram();
    #endregion
  }  // end class MeasuredIon

  /// <summary>
  /// Records what needs reprocessing: per sample, either a list of compound IDs or null for all
  /// compounds, plus separate sample sets for the SQ and IR parameter changes and flags that steer
  /// the next run.
  /// </summary>
  internal class ProcessRangeInfo {

    /// <summary>
    /// A null list means every compound of that sample; m_isAllCompoundsDict mirrors this so the
    /// two dictionaries always share the same keys.
    /// </summary>
    private Dictionary<short, List<short>> m_dict;
    private Dictionary<short, bool> m_isAllCompoundsDict;
    private bool m_forceProcessAll;
    private List<short> m_sqSampleIds;
    private List<short> m_irSampleIds;

    private bool m_sqSpecificOrder;
    private bool m_irSpecificOrder;

    private bool m_onceKeywordChekerPass;
    private bool m_onlyCustomParamChange=true;

    private bool m_reqIntegrate = false;
    private bool m_reqFqBlkCalibrate = false;

    internal ProcessRangeInfo() {
      m_dict = new Dictionary<short, List<short>>();
      m_isAllCompoundsDict = new Dictionary<short, bool>();
      m_sqSampleIds = new List<short>();
      m_irSampleIds = new List<short>();
    }

    /// <summary>
    /// Throws KeyNotFoundException for an unknown sample, returns null when all compounds are
    /// marked, and otherwise returns a copy of the compound IDs.
    /// </summary>
    internal short[] this[short sampleID] {
      get {
        if (m_dict[sampleID] == null) {
          return null;
        }
        return m_dict[sampleID].ToArray();
      }
    }

    /// <summary>
    /// Marks the sample for all compounds, overriding any compound list already recorded for it.
    /// </summary>
    internal void AddToBatchRowChange(short sampleID) {
      if (m_dict.ContainsKey(sampleID)) {
        m_dict[sampleID] = null;
        m_isAllCompoundsDict[sampleID] = true;
        return;
      }
      m_dict.Add(sampleID, null);
      m_isAllCompoundsDict.Add(sampleID, true);
    }

    /// <summary>
    /// Adds a compound unless the sample is already marked for all compounds or lists that
    /// compound. Example: (3, 5) then (3, 7) gives [5, 7]; after AddToBatchRowChange(3), a call
    /// with (3, 9) changes nothing.
    /// </summary>
    internal void AddToCustomChange(short sampleID, short compoundID) {
      if (m_dict.ContainsKey(sampleID)) {
        if ((!m_isAllCompoundsDict[sampleID]) && (!m_dict[sampleID].Contains(compoundID))) {
          m_dict[sampleID].Add(compoundID);
          m_isAllCompoundsDict[sampleID] = false;
          return;
        }
      } else {
        List<short> lCompoundID = new List<short>();
        lCompoundID.Add(compoundID);
        m_dict.Add(sampleID, lCompoundID);
        m_isAllCompoundsDict.Add(sampleID, false);
      }
    }
    internal void AddToSQParamChange(short sampleID) {
      if (!m_sqSampleIds.Contains(sampleID)) {
        m_sqSampleIds.Add(sampleID);
      }
    }
    internal void AddToIRParamChange(short sampleID) {
      if (!m_irSampleIds.Contains(sampleID)) {
        m_irSampleIds.Add(sampleID);
      }
    }
    /// <summary>
    /// Resets everything except the two specific-order flags, which keep their values.
    /// </summary>
    internal void Clear() {
      m_dict.Clear();
      m_isAllCompoundsDict.Clear();
      m_forceProcessAll = false;
      m_onceKeywordChekerPass = false;
      m_onlyCustomParamChange = true;
      m_reqIntegrate = false;
      m_reqFqBlkCalibrate = false;
      m_sqSampleIds.Clear();
      m_irSampleIds.Clear();
    }
    /// <summary>
    /// True when any sample has been recorded through the batch-row or custom changes.
    /// </summary>
    internal bool DoOptimize {
      get {
        return (m_dict.Count != 0);
      }
    }
    internal bool SQDoOptimize {
      get { return (m_sqSampleIds.Count != 0); }
    }
    internal bool IRDoOptimize {
      get { return (m_irSampleIds.Count != 0); }
    }

    /// <summary>
    /// Sample IDs in the dictionary's enumeration order.
    /// </summary>
    internal short[] SampleIDs {
      get {
        List<short> samplieIDList = new List<short>();
        foreach (short key in m_dict.Keys) {
          samplieIDList.Add(key);
        }
        return samplieIDList.ToArray();
      }
    }

    internal bool Contains(short sampleID) {
      return m_dict.ContainsKey(sampleID);
    }
    internal bool SQContains(short sampleID) {
      return m_sqSampleIds.Contains(sampleID);
    }
    internal bool IRContains(short sampleID) {
      return m_irSampleIds.Contains(sampleID);
    }

    /// <summary>
    /// Throws KeyNotFoundException for a sample that was never added.
    /// </summary>
    internal bool IsAnalyzeAllCompounds(short sampleID) {
      return (m_dict[sampleID] == null);
    }

    internal bool ForceProcessAll {
      get { return m_forceProcessAll; }
      set { m_forceProcessAll = true; }
    }
    internal bool OnlyCustomParamChange {
      get { return m_onlyCustomParamChange; }
      set { m_onlyCustomParamChange = value; }
    }

    internal bool OnceKeywordChekerPass {
      get { return m_onceKeywordChekerPass; }
      set { m_onceKeywordChekerPass = value; }
    }

    internal bool SQSpecificOrder {
      get { return m_sqSpecificOrder; }
      set { m_sqSpecificOrder = value; }
    }
    internal bool IRSpecificOrder {
      get { return m_irSpecificOrder; }
      set { m_irSpecificOrder = value; }
    }

    internal QuantitationDataSet.BatchRow[] GetSQOrderedSampleRows(QuantitationDataSet batchDataSet, short batchId) {
      return _GetOrderedRows(batchDataSet, batchId, m_sqSpecificOrder);
    }
    internal QuantitationDataSet.BatchRow[] GetIROrderedSampleRows(QuantitationDataSet batchDataSet, short batchId) {
      return _GetOrderedRows(batchDataSet, batchId, m_irSpecificOrder);
    }

    /// <summary>
    /// Selects the batch's rows sorted by ProcessOrder or by AcqDateTime. If a specific order was
    /// asked for but any row lacks ProcessOrder, the whole array is re-sorted with
    /// IcpCalibTools.DateTimeComparer.
    /// </summary>
    private static QuantitationDataSet.BatchRow[] _GetOrderedRows(QuantitationDataSet batchDataSet, short batchId, bool isSpecific) {
      string strExpr = string.Format("BatchID={0}",batchId);
      string strSort = (isSpecific) ? "ProcessOrder ASC" : "AcqDateTime ASC";
      QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])batchDataSet.Batch.Select(strExpr, strSort);
      if ((isSpecific) && (rows != null) && (rows.Length > 0) && (!_ProcessOrderChecker(rows))) {
        Array.Sort<QuantitationDataSet.BatchRow>(rows, new Comparison<QuantitationDataSet.BatchRow>(IcpCalibTools.DateTimeComparer));
      }
      return rows;
    }

    /// <summary>
    /// True only when every row has a ProcessOrder; an empty array gives true.
    /// </summary>
    private static bool _ProcessOrderChecker(QuantitationDataSet.BatchRow[] sampleRows) {
      foreach (QuantitationDataSet.BatchRow row in sampleRows) {
        if (row.IsProcessOrderNull()) {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Marks every sample of the batch for SQ processing; AddToSQParamChange keeps the list free of
    /// duplicates.
    /// </summary>
    internal void SetSQProcessForceAll(QuantitationDataSet batchDataSet, short batchId) {
      string strExpr = string.Format("BatchID={0}", batchId);
      QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])batchDataSet.Batch.Select(strExpr);
      foreach (QuantitationDataSet.BatchRow row in rows) {
        AddToSQParamChange(row.SampleID);
      }
    }
    internal void SetIRProcessForceAll(QuantitationDataSet batchDataSet, short batchId) {
      string strExpr = string.Format("BatchID={0}", batchId);
      QuantitationDataSet.BatchRow[] rows = (QuantitationDataSet.BatchRow[])batchDataSet.Batch.Select(strExpr);
      foreach (QuantitationDataSet.BatchRow row in rows) {
        AddToIRParamChange(row.SampleID);
      }
    }

    /// <summary>
    /// True only when no row has an acquisition or specific processing keyword; an empty array
    /// gives true. The finally block sets the pass flag on every exit, including an early false or
    /// an exception.
    /// </summary>
    internal bool KeywordChecker(QuantitationDataSet.BatchRow[] sampleRows) {
      try {
        foreach (QuantitationDataSet.BatchRow row in sampleRows) {
          if ((!row.IsAcqKeywordNull()) || (!row.IsSpecificProcKeywordNull())) {
            return false;
          }
        }
        return true;
      } finally {
        m_onceKeywordChekerPass = true;
      }
    }

    internal bool RequestIntegrate {
      get { return m_reqIntegrate; }
      set { m_reqIntegrate = value; }
    }
    internal bool RequestFQBlkCalibrate {
      get { return m_reqFqBlkCalibrate; }
      set { m_reqFqBlkCalibrate = value; }
    }

  } // end ProcessRangeInfo

}
