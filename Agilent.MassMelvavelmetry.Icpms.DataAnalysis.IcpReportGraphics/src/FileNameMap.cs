/*
 * Collects generated graphic file names, each tied to a graphics type and a list of boxed short
 * identifiers, and later writes them into the matching rows of an ICPMSReportDataSet. Callers
 * first register names with Add, then call SetGraphicsColumns once the dataset holds the target
 * rows, and each stored Key chooses the table and column for its file name. Clear empties the map
 * for reuse, while Dispose releases the dictionary so that no further calls can use it.
 */
using System;
using System.Collections.Generic;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    class FileNameMap
    {
        /// <summary>
        /// Orders by graphics type first and then by the identifiers in turn, and knows how to
        /// store one file name in the dataset row these identifiers pick out.
        /// </summary>
        private class Key : IComparable<Key>
        {
            // instance variable
            private ResultGraphicsType m_type;
            /// <summary>
            /// Every element is read back by unboxing to short, so each must be a boxed short or
            /// the cast throws InvalidCastException.
            /// </summary>
            private object[] m_keys;


            // constructor
            internal Key(ResultGraphicsType type, object[] keys)
            {
                m_type = type;
                m_keys = keys;
            }


            // property
            internal ResultGraphicsType Type
            {
                get { return m_type; }
            }

            internal object[] Keys
            {
                get { return m_keys; }
            }

            #region IComparable<Key> Members

            /// <summary>
            /// Loops over this key's own identifier count, so the other key must have at least as
            /// many identifiers or indexing throws.
            /// </summary>
            int IComparable<Key>.CompareTo(Key key)
            {
                int result = m_type.CompareTo(key.m_type);
                if (result == 0)
                {
                    for (int i = 0; i < m_keys.Length; i++)
                    {
                        // Subtracting two shorts cannot overflow an int; for example, keys {1, 2}
                        // against {1, 5} give 2 - 5 = -3, so this key sorts first.
                        result = (short)m_keys[i] - (short)key.m_keys[i];
                        if (result != 0) break;
                    }
                }

                return result;
            }

            #endregion

            internal void SetGraphicsColumn(ICPMSReportDataSet dataset, string fileName)
            {
                // Identifiers are read by position: [0] and [1] find the sample row, [2] adds the
                // analyte, and [3] is either the qualifier or the tune step number.
                switch (m_type)
                {
                    case ResultGraphicsType.SampleTIC:
                        // set graphic file name to column of Sample.GraphicSampleChart
                        ICPMSReportDataSet.SampleRow sampleRow = dataset.Sample.FindByBatchIDSampleID(
                            (short)m_keys[0], (short)m_keys[1]);
                        sampleRow.GraphicSampleChart = fileName;
                        break;
                    case ResultGraphicsType.SampleSpectrum:
                        // set graphic file name to column of Sample.GraphicSpectrumTuneStep
                        sampleRow = dataset.Sample.FindByBatchIDSampleID(
                            (short)m_keys[0], (short)m_keys[1]);
                        // Only tune steps 1 to 6 have a column, so a spectrum with any other step
                        // value stores nothing.
                        switch ((short)m_keys[3])
                        {
                            case 1:
                                sampleRow.GraphicSpectrumTuneStep1 = fileName;
                                break;
                            case 2:
                                sampleRow.GraphicSpectrumTuneStep2 = fileName;
                                break;
                            case 3:
                                sampleRow.GraphicSpectrumTuneStep3 = fileName;
                                break;
                            case 4:
                                sampleRow.GraphicSpectrumTuneStep4 = fileName;
                                break;
                            case 5:
                                sampleRow.GraphicSpectrumTuneStep5 = fileName;
                                break;
                            case 6:
                                sampleRow.GraphicSpectrumTuneStep6 = fileName;
                                break;
                        }
                        break;
                    case ResultGraphicsType.FullRangeEIC:
                        // set graphic file name to column of Analyte.GraphicEIC
                        ICPMSReportDataSet.AnalyteRow analyteRow = dataset.Analyte.FindByBatchIDSampleIDAnalyteID(
                            (short)m_keys[0], (short)m_keys[1], (short)m_keys[2]);
                        analyteRow.GraphicEIC = fileName;
                        break;
                    case ResultGraphicsType.AnalyteCalibration:
                        // set graphic file name to column of Analyte.GraphicAnalyteCalibration
                        analyteRow = dataset.Analyte.FindByBatchIDSampleIDAnalyteID(
                            (short)m_keys[0], (short)m_keys[1], (short)m_keys[2]);
                        analyteRow.GraphicAnalyteCalibration = fileName;
                        break;
                    case ResultGraphicsType.TargetPeakChromatogram:
                        // set graphic file name to column of Analyte.GraphicPeakChromatogram
                        analyteRow = dataset.Analyte.FindByBatchIDSampleIDAnalyteID(
                            (short)m_keys[0], (short)m_keys[1], (short)m_keys[2]);
                        analyteRow.GraphicPeakChromatogram = fileName;
                        break;
                    case ResultGraphicsType.BothPeakChromatogram:
                        // set graphic file name to column of Analyte.GraphicPeakQualifier
                        analyteRow = dataset.Analyte.FindByBatchIDSampleIDAnalyteID(
                            (short)m_keys[0], (short)m_keys[1], (short)m_keys[2]);
                        analyteRow.GraphicPeakQualifier = fileName;
                        break;
                    case ResultGraphicsType.QualifierPeakChromatogram:
                        // set graphic file name to column of AnalyteQualifier.GraphicAnalyteQualifierChromatogram
                        ICPMSReportDataSet.AnalyteQualifierRow analyteQualifierRow = dataset.AnalyteQualifier.FindByBatchIDSampleIDAnalyteIDQualifierID(
                            (short)m_keys[0], (short)m_keys[1], (short)m_keys[2], (short)m_keys[3]);
                        analyteQualifierRow.GraphicAnalyteQualifierChromatogram = fileName;
                        break;
                    // Graphics types not listed here leave the dataset unchanged.
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Maps each registered key to the file name that SetGraphicsColumns will write; this
        /// becomes null after Dispose.
        /// </summary>
        private Dictionary<Key, string> m_fileNames;


        // constructor
        internal FileNameMap()
        {
            this.m_fileNames = new Dictionary<Key, string>();
        }
        // destructor
        ~FileNameMap()
        {
        }

        internal void Dispose()
        {
            // The null check lets Dispose run a second time without error, but after the first
            // call Clear, Add and SetGraphicsColumns will find no dictionary.
            if (this.m_fileNames != null)
            {
                this.m_fileNames.Clear();
                this.m_fileNames = null;
            }

            // The finalizer is not needed once the dictionary has been released.
            GC.SuppressFinalize(this);
        }


        internal void Clear()
        {
            this.m_fileNames.Clear();
        }

        // add file name to dictionary
        internal void Add(ResultGraphicsType type, object[] keys, string fileName)
        {
            // add file name to dictionary
            Key key = new Key(type, keys);
            // The indexer replaces the file name when the dictionary already treats the key as
            // present, so a repeated registration keeps the last name.
            this.m_fileNames[key] = fileName;
        }

        internal void SetGraphicsColumns(ICPMSReportDataSet dataset)
        {
            // Each key looks up its own file name during the loop, so the map must not be changed
            // until the loop ends or the enumeration throws.
            foreach (Key key in this.m_fileNames.Keys)
            {
                // set file names to appropriate graphic file name columns in dataset
                key.SetGraphicsColumn(dataset, this.m_fileNames[key]);
            }
        }
    }
}
