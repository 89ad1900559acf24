/*
 * Collects the data for a per-peak report of the current sample: one record per integrated peak
 * (number, retention time, height, area, percent of total area) plus a set of header values
 * describing the sample. APRInfoCollection does all its loading in its constructor. It reads the
 * sample's batch row from the UI state, formats those fields as strings and works out an effective
 * dilution. It then takes the peak records and signal type from the chromatogram pane and stores
 * the peaks keyed by peak number. Callers read header values and captions by
 * APRHeaderInfoRowVisibleIndex, and peak cells and column captions by APRPeakColVisibleIndex.
 * Disposing the collection disposes its APRInfo entries and sets the dictionary to null, so
 * indexing or enumerating it afterwards throws.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Infragistics.Win.UltraWinGrid;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;
using Agilent.MassMelvavelmetry.Icpms;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Holds one integrated peak. The constructor sets every value once and the class exposes them
    /// only through read-only properties.
    /// </summary>
    [Serializable]
    public class APRInfo : IDisposable, IAPRInfo 
    {
        #region Private Members
        /// <summary>
        /// The raw number is used both as the collection's dictionary key (Key) and as the base of
        /// the display text (PeakNumber).
        /// </summary>
        private short m_peakNumber;
        /// <summary>
        /// When true, PeakNumber wraps the number in the manual-integration resource template
        /// instead of returning plain digits.
        /// </summary>
        private bool m_isManualInteg;
        private double m_rt;
        private double m_height;
        private double m_area;
        /// <summary>
        /// Stored as passed in; nothing in this class computes it from the area.
        /// </summary>
        private double m_percentOfTotalArea;
        #endregion

        #region Constructor
        public APRInfo(short peakNumber, bool isManualInteg, double rt, double height, double area, double percentOfTotalArea)
        {
            // Reports creation to ObjectTrack, matching the Disposed and Finalized reports made
            // later for the same instance.
            ObjectTrack.Created(this);
            
            m_peakNumber=peakNumber;
            m_isManualInteg=isManualInteg;
            m_rt=rt;
            m_height=height;
            m_area=area;
            m_percentOfTotalArea=percentOfTotalArea;
        }
        #endregion

        /// <summary>
        /// Runs only if Dispose() was never called, because Dispose() suppresses finalization.
        /// </summary>
        ~APRInfo()
        {
        	ObjectTrack.Finalized(this);
        	
        	Dispose(false);
        }
        
        #region IDispose Implementation
        public void Dispose()
        {
        	ObjectTrack.Disposed(this);
        	
        	Dispose(true);
        	
        	GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Holds nothing to release; subclasses can override it as the usual disposal hook.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }	
    	#endregion
    	
        #region IAPRInfo Members

        /// <summary>
        /// Returns the unformatted number, unlike PeakNumber. The collection keys, sorts and looks
        /// up peaks by this value.
        /// </summary>
        public short Key
        {
            get
            {
                return m_peakNumber;
            }
        }

        public string PeakNumber
        {
            get 
            {
               // Peak 3 not integrated manually gives "3". When integrated manually, every
               // "$(PeakNumber)" in the resource string becomes "3"; if the resource lacks that
               // token, the template text is returned unchanged.
               string peakNumber=m_peakNumber.ToString();
               if(m_isManualInteg)
               {
                    StringBuilder builder = new StringBuilder(Resources.Suffix_PeakNumberInManulaInteg);
                    builder.Replace("$(PeakNumber)", peakNumber);
                    peakNumber = builder.ToString(); 
               }
               return peakNumber;
            }
        }

        public double RetentionTime
        {
            get 
            {
                return m_rt;
            }
        }

        public double Height
        {
            get 
            {
                return m_height;
            }
        }

        public double Area
        {
            get 
            {
                return m_area;
            }
        }

        public double PercentOfTotalArea
        {
            get 
            {
                return m_percentOfTotalArea;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds all peaks and header values for one sample. It is filled once at construction from the
    /// UI state and only read afterwards.
    /// </summary>
    [Serializable]
    internal class APRInfoCollection : IDisposable, IEnumerable<IAPRInfo>
    {
        #region private member
        /// <summary>
        /// Keyed by peak number, so each key must be unique. Set to null by Dispose(true).
        /// </summary>
        private Dictionary<short, IAPRInfo> m_dict;

        /// <summary>
        /// Header fields start empty so a null or missing batch-row column shows as blank text.
        /// m_batchFolder and m_signal are assigned on every construction.
        /// </summary>
        private string m_dataFile = string.Empty;
        private string m_acqDateTime = string.Empty;
        private string m_sampleName = string.Empty;
        private string m_comment = string.Empty;
        private string m_vialNumber = string.Empty;
        private string m_operatorName = string.Empty;
        private string m_dilution = string.Empty;
        private string m_batchFolder;
        private string m_methodFileName = string.Empty;
        /// <summary>
        /// Filled, together with m_eic, through the out parameters of GetAPRInfoArray.
        /// </summary>
        private double m_extractedIon;
        private bool m_isCalCategory;
        private bool m_eic;
        private string m_signal;
        #endregion

        /// <summary>
        /// Loading happens here, so uiState must already have its batch data, current batch/sample
        /// ids and chromatogram pane in place.
        /// </summary>
        internal APRInfoCollection(IUiState uiState)
        {
        	ObjectTrack.Created(this);
        	
            m_dict=new Dictionary<short,IAPRInfo>();
            CreateData(uiState);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a peak number that was never added.
        /// </summary>
        internal IAPRInfo this[short key]
        {
            get
            {
                return m_dict[key];
            }

        }
        
        /// <summary>
        /// Passes false so the finalizer leaves the dictionary and its entries alone; they may
        /// already have been finalized themselves.
        /// </summary>
        ~APRInfoCollection()
        {
        	ObjectTrack.Finalized(this);
        	
        	Dispose(false);
        }
        
        public void Dispose()
        {
        	ObjectTrack.Disposed(this);
        	
        	Dispose(true);
        	
        	GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// The null check makes repeated Dispose calls harmless. Only entries that are concrete
        /// APRInfo objects are disposed; other IAPRInfo implementations are left to their owners.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        	if (disposing && m_dict != null)
        	{
        		foreach (IAPRInfo info in m_dict.Values)
				{
					if(info is APRInfo)
					{
						((APRInfo)info).Dispose();
					}
				}
				
				m_dict.Clear();
				m_dict = null;
        	}
        }
        
        #region IEnumerable Members

        /// <summary>
        /// Iterator method, so the sort runs when enumeration starts. Peaks come out in ascending
        /// key order from a sorted copy, not in dictionary order.
        /// </summary>
        public IEnumerator<IAPRInfo> GetEnumerator()
        {
            List<KeyValuePair<short, IAPRInfo>> list = SortByPeakNumber(m_dict);
            foreach (KeyValuePair<short, IAPRInfo> kvp in list)
            {
                yield return kvp.Value;
            }
        }
        
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Copies the pairs into a list and sorts them by key ascending: keys 5, 1, 3 give 1, 3, 5.
        /// Negative keys would come first.
        /// </summary>
        private static List<KeyValuePair<short, IAPRInfo>> SortByPeakNumber(Dictionary<short, IAPRInfo> dict)
        {
            List<KeyValuePair<short, IAPRInfo>> lst= new List<KeyValuePair<short,IAPRInfo>>(dict);
            lst.Sort(delegate(KeyValuePair<short, IAPRInfo> kvp1, KeyValuePair<short,IAPRInfo> kvp2)
            {
                return kvp1.Key.CompareTo(kvp2.Key);    
            });
            return lst;
        }
        
        private void CreateData(IUiState uiState)
        {
            // Taken from the UI state directly and not from the batch row, so it is set even when
            // no row matches.
            m_batchFolder = uiState.BatchDirectory;

            //deal with: DataFile, AcqDateTime, SampleName, Comment, VialNumber, Operator, Dilution
            IDataRow[] rows = uiState.BatchDataSet.BatchTable.Select(
                string.Format(  "BatchID={0} AND SampleID={1}",
                                uiState.CurrentBatchId,
                                uiState.CurrentSampleId));
            // Row fields are filled only when exactly one row matches. Zero or several matches
            // leave all of them at their empty defaults.
            if (rows != null && rows.Length==1)
            {
                IDataRow row=rows[0];
                if(!row.IsNull(Batch.DataFileName))
                {
                    m_dataFile = (string)row[Batch.DataFileName];
                }
                if (!row.IsNull(Batch.AcqDateTime))
                {
                    // The timestamp is converted with DateTime.ToString(), which uses the current
                    // culture's default format.
                    m_acqDateTime=((DateTime)row[Batch.AcqDateTime]).ToString();
                }
                if (!row.IsNull(Batch.SampleName))
                {
                    m_sampleName = (string)row[Batch.SampleName];
                }
                if (!row.IsNull(Batch.Comment))
                {
                    m_comment=(string)row[Batch.Comment];
                }
                if (!row.IsNull(Batch.SamplePosition))
                {
                    m_vialNumber=(string)row[Batch.SamplePosition];
                }
                if (!row.IsNull(Batch.OperatorName))
                {
                    m_operatorName=(string)row[Batch.OperatorName];
                }
                if(!row.IsNull(Batch.SampleType))
                {
                    m_isCalCategory = uiState.IsCalCategorySample((string)row[Batch.SampleType]);      
                }
                //Add Method
                if (!row.IsNull(Batch.AcqMethod))
                {
                    m_methodFileName = (string)row[Batch.AcqMethod];
                }
                               
                // With neither amount set, the stored dilution is shown as is, or left blank when
                // it too is null.
                if(row.IsNull(Batch.SampleAmount) && row.IsNull(Batch.TotalSampleAmount))
                {
                    if (!row.IsNull(Batch.Dilution))
                    {
                        m_dilution=((double)row[Batch.Dilution]).ToString(NumberFormats.GetDilutionFormat());
                    }
                }
                else
                {
                    // Any of the three values that is null counts as 1.0, so one missing factor
                    // does not blank the result.
                    double totalSampleAmount = row.IsNull(Batch.TotalSampleAmount) ? 1.0 : (double)row[Batch.TotalSampleAmount];
                    double sampleAmount = row.IsNull(Batch.SampleAmount) ? 1.0 : (double)row[Batch.SampleAmount];
                    double dilution = row.IsNull(Batch.Dilution) ? 1.0 : (double)row[Batch.Dilution];

                    // Total 10, sample 2, dilution 5 gives (10 / 2) * 5 = 25. Because this is
                    // double arithmetic, a sample amount of 0 gives infinity rather than an
                    // exception.
                    double realDilution = (totalSampleAmount / sampleAmount) * dilution;
                    m_dilution = realDilution.ToString(NumberFormats.GetDilutionFormat());
                }
            }

            // Returns the peak records and, through out parameters, whether the signal is an
            // extracted-ion chromatogram and which ion was extracted.
            IAPRInfo[] peakInfoArray = uiState.ChromSpecPane.GetAPRInfoArray(out m_eic, out m_extractedIon);
            foreach (IAPRInfo info in peakInfoArray)
            {
                AddInfo(info);
            }
            if (m_eic)
            {
                // Puts the extracted ion value into the resource format text; otherwise the fixed
                // TIC caption is used.
                m_signal = string.Format(Resources.Format_EICSignal, m_extractedIon);
            }
            else
            {
                m_signal = Resources.Caption_TICSignal; 
            }

        }

        /// <summary>
        /// A duplicate key trips the assert in debug builds. In every build Dictionary.Add then
        /// throws ArgumentException, which ends construction.
        /// </summary>
        private void AddInfo(IAPRInfo info)
        {
            Debug.Assert(! m_dict.ContainsKey(info.Key));
            m_dict.Add(info.Key, info);  
        }
    
        #endregion       
 
        #region Public Methods

        /// <summary>
        /// Together with EndHeaderRowVisibleIndex, gives integer bounds so callers can loop over
        /// the header rows from BatchFolder to Signal.
        /// </summary>
        internal int FirstHeaderRowVisibleIndex
        {
            get
			{
				return (int)APRHeaderInfoRowVisibleIndex.BatchFolder;
			}
        }

        internal int EndHeaderRowVisibleIndex
        {
            get
            {
                return (int)APRHeaderInfoRowVisibleIndex.Signal;
            }
        }

        /// <summary>
        /// Returns the string prepared in CreateData. An index outside the listed cases asserts in
        /// debug builds and returns an empty string.
        /// </summary>
        internal string GetHederInfoValue(APRHeaderInfoRowVisibleIndex rowIndex)
        {
            switch (rowIndex)
            {
                case APRHeaderInfoRowVisibleIndex.BatchFolder:
                    return m_batchFolder;
                    
                case APRHeaderInfoRowVisibleIndex.DataFile:
                    return m_dataFile;
                    
                case APRHeaderInfoRowVisibleIndex.AcqDateTime:
                    return m_acqDateTime;
                    
                case APRHeaderInfoRowVisibleIndex.SampleName:
                    return m_sampleName;
                    
                case APRHeaderInfoRowVisibleIndex.Comment:
                    return m_comment;
                    
                case APRHeaderInfoRowVisibleIndex.VialNumber:
                    return m_vialNumber;
                    
                case APRHeaderInfoRowVisibleIndex.Operator:
                    return m_operatorName;
                    
                case APRHeaderInfoRowVisibleIndex.Dilution:
                    return m_dilution;
                    
                case APRHeaderInfoRowVisibleIndex.Method:
                    return m_methodFileName;

                case APRHeaderInfoRowVisibleIndex.Signal:
                    return m_signal;

                default:
                    Debug.Assert(false);
                    return string.Empty;
            }
        }

        /// <summary>
        /// BatchFolder, Method and Signal have no batch-table column and take their captions from
        /// resources. The other rows use the batch table's configured column captions, so their
        /// labels match the worktable's headers.
        /// </summary>
        internal string GetHeaderInfoLabelCaption(APRHeaderInfoRowVisibleIndex rowIndex)
        {
            switch (rowIndex)
            {
                case APRHeaderInfoRowVisibleIndex.BatchFolder:
                    return Resources.APRCaption_BatchFolder;
                    
                case APRHeaderInfoRowVisibleIndex.DataFile:
                    return WorktableConfiguration.GetColumnCaption
                            (   SchemaConsts.BatchTableName,
                                Batch.DataFileName);
                    
                case APRHeaderInfoRowVisibleIndex.AcqDateTime:
                    return WorktableConfiguration.GetColumnCaption
                            (   SchemaConsts.BatchTableName,
                                Batch.AcqDateTime);
                    
                case APRHeaderInfoRowVisibleIndex.SampleName:
                    return WorktableConfiguration.GetColumnCaption
                            (   SchemaConsts.BatchTableName,
                                Batch.SampleName);
                    
                case APRHeaderInfoRowVisibleIndex.Comment:
                    return WorktableConfiguration.GetColumnCaption
                            (   SchemaConsts.BatchTableName,
                                Batch.Comment);
                    
                case APRHeaderInfoRowVisibleIndex.VialNumber:
                    return WorktableConfiguration.GetColumnCaption
                            (   SchemaConsts.BatchTableName,
                                Batch.SamplePosition);
                    
                case APRHeaderInfoRowVisibleIndex.Operator:
                    return WorktableConfiguration.GetColumnCaption
                            (   SchemaConsts.BatchTableName,
                                Batch.OperatorName);
                    
                case APRHeaderInfoRowVisibleIndex.Dilution:
                    return WorktableConfiguration.GetColumnCaption
                            (   SchemaConsts.BatchTableName,
                                Batch.Dilution);
                    
                case APRHeaderInfoRowVisibleIndex.Method:
                    return Resources.APRCaption_Method;
                    
                case APRHeaderInfoRowVisibleIndex.Signal:
                    return Resources.APRCaption_Signal;
                    
                default:
                    Debug.Assert(false);
                    return string.Empty;
            }
        }

        /// <summary>
        /// Maps each peak column to its resource caption. An unlisted column asserts in debug
        /// builds and gives an empty string.
        /// </summary>
        internal string GetPeakColumnHeaderCaption(APRPeakColVisibleIndex index)
        {
            switch (index)
            {
                case APRPeakColVisibleIndex.PeakNum:
        	        return Resources.APRGridHeaderCaption_PeakNumber;
        	    
        	    case APRPeakColVisibleIndex.RT:
            	    return Resources.APRGridHeaderCaption_RT;
            	    
        	    case APRPeakColVisibleIndex.Height:
            	    return Resources.APRGridHeaderCaption_Height;
            	    
        	    case APRPeakColVisibleIndex.Area:
            	    return Resources.APRGridHeaderCaption_Area;
            	    
        	    case APRPeakColVisibleIndex.PercentOfTotalArea:
            	    return Resources.APRGridHeaderCaption_PercentOfTotalArea;
            	
        	    default:
            	    Debug.Assert(false);
            	    return string.Empty;
            }
        }
        
        /// <summary>
        /// Returns boxed values: PeakNum gives the formatted string, including any
        /// manual-integration text, and the other columns give doubles. An unknown key throws
        /// through the indexer; an unlisted column returns null.
        /// </summary>
        internal object GetPeakValue(APRPeakColVisibleIndex index, short key)
        {
            switch (index)
            {
                case APRPeakColVisibleIndex.PeakNum:
                    return this[key].PeakNumber;
                    
                case APRPeakColVisibleIndex.RT:
                    return this[key].RetentionTime;
                    
                case APRPeakColVisibleIndex.Height:
                    return this[key].Height;
                
                case APRPeakColVisibleIndex.Area:
                    return this[key].Area;
                
                case APRPeakColVisibleIndex.PercentOfTotalArea:
                    return this[key].PercentOfTotalArea;
                
                default:
                    Debug.Assert(false);
                    return null;
            }
        }
        #endregion   
    }
}
