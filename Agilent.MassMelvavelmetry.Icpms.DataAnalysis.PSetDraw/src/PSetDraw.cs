using System.Drawing;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    // Summary:
    //     Allows the user to define how to draw an tune file graphics file.
    public class PSetDraw
    {
        /// <summary>
        /// Nothing here checks values, so an unset instance holds a null path and dataset, zero
        /// ids, an empty size and no overwrite permission.
        /// </summary>
        private string m_outputFile;
        private QuantitationDataSet m_dataset;
        private short m_batchId;
        private short m_sampleId;
        private short m_compoundId;
        private short m_tuneStep;
        /// <summary>
        /// SizeF uses float width and height, so fractional sizes are kept exactly as given.
        /// </summary>
        private SizeF m_graphicSize;
        /// <summary>
        /// Defaults to false, so a new instance does not permit replacing an existing file unless
        /// this is set.
        /// </summary>
        private bool m_allowOverwrite;

        /// <summary>
        /// Full path to the file that will be created by the report graphic.
        /// </summary>
        public string OutputFile
        {
            get
            {
                return m_outputFile;
            }
            set
            {
                // Stored as given, with no check for null, empty or invalid paths.
                m_outputFile = value;
            }
        }

        /// <summary>
        /// Quantitation dataset.
        /// </summary>
        public QuantitationDataSet QuantDataSet
        {
            get
            {
                return m_dataset;
            }
            set
            {
                // The setter keeps the reference it is given, so later changes to that dataset
                // show through here.
                m_dataset = value;
            }
        }

        /// <summary>
        /// The batch id whose data should be used in the graphic.
        /// </summary>
        public short BatchId
        {
            get
            {
                return m_batchId;
            }

            set
            {
                // Any short value is accepted, including zero and negatives, with no check that
                // the batch exists in the dataset.
                m_batchId = value;
            }
        }

        /// <summary>
        /// The sample id whose data should be used in the graphic.
        /// </summary>
        public short SampleId
        {
            get
            {
                return m_sampleId;
            }

            set
            {
                m_sampleId = value;
            }
        }

        /// <summary>
        /// The compound id whose data should be used in the graphic.
        /// </summary>
        public short CompoundId
        {
            get
            {
                return m_compoundId;
            }

            set
            {
                m_compoundId = value;
            }
        }

        /// <summary>
        /// The tune step whose data should be used in the graphic.
        /// </summary>
        public short TuneStep
        {
            get
            {
                return m_tuneStep;
            }

            set
            {
                m_tuneStep = value;
            }
        }

        /// <summary>
        /// Allows the graphic size to be specificed
        /// </summary>
        public SizeF GraphicSize
        {
            get
            {
                return m_graphicSize;
            }

            set
            {
                // Negative or zero dimensions are accepted unchanged.
                m_graphicSize = value;
            }
        }

        /// <summary>
        /// Specifies that an existing file can be overwritten.
        /// </summary>
        public bool AllowOverwrite
        {
            get
            {
                return m_allowOverwrite;
            }

            set
            {
                m_allowOverwrite = value;
            }
        }
    }
}
