/*
 * Holds the tuning values for component detection and deconvolution: a retention-time search
 * range, chromatogram and EIC peak thresholds, spectrum-peak limits, m/z deltas, RT bin size,
 * window factor and component-model settings. Every constructor calls Init to assign the built-in
 * constants. The file-based constructors then call LoadFrom, which parses an XML document and
 * overwrites each value from its element, or with the same constant when the element is absent.
 * Load failures are only written to Trace, so construction does not fail on a bad file and unread
 * values keep their defaults. The retention-time range is never read from XML.
 */
using System;
using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools;

using System.IO;        // For FileInfo.
using System.Xml;
using System.Globalization;
using System.Reflection;
using System.Diagnostics;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Tools
{
    #region --- ComponentPerceptionParams class ---
    /// <summary>
    /// Stores the set of parameters that govern how components are detected
    /// and specified in unknown analysis and deconvolution.
    /// </summary>
    public class ComponentPerceptionParams {
        #region --- class constants ---
        /// <summary>
        /// These names are resolved against the executing assembly's directory by the
        /// three-argument constructor. The GC file is chosen only for GasChromatography, and every
        /// other chromatography type gets the LC file.
        /// </summary>
        public const string GC_DECONVOLUTION_XML_FILE = "QuantDeconvolutionConfig.XML";
        public const string LC_DECONVOLUTION_XML_FILE = "QuantDeconvolutionConfig_LC.XML";

        /// <summary>
        /// Each constant below is used twice: Init assigns it, and ParseConfigurationData passes it
        /// to XmlUtil as the fallback for a missing element. Editing one constant changes both
        /// paths together.
        /// </summary>
        private const ChromatographyType DEFAULT_CHROMATOGRAPHY = ChromatographyType.GasChromatography;
        private const double CHROM_SNR_THRESHOLD = 2.0;
        private const double CHROM_PEAK_THRESHOLD = 0.1;
        private const double EIC_SNR_THRESHOLD = 2.0;
        private const double EIC_PEAK_THRESHOLD = 0.1;
        private const double SPECTRUM_PEAK_THRESHOLD = 1.0;
        private const int MAX_SPECTRUM_PEAKS_PER_CHROM_PEAK = 100;
        private const double LEFT_MZ_DELTA = 0.30;
        private const double RIGHT_MZ_DELTA = 0.70;
        private const double RT_BIN_SIZE = 0.005;
        private const double WINDOW_SIZE_FACTOR = 100.0;
        private const double MODEL_SHAPE_PERCENTILE = 0.0;
        private const bool USE_LARGEST_PEAK_SHAPE = false;
        #endregion
        #region --- data members ---
        // RT range over which to search for chromatography peaks.
        private double chromRangeLow;
        /// <summary>
        /// The Init defaults of 0 to double.MaxValue leave the search unrestricted, and nothing
        /// checks that the low value is below the high value.
        /// </summary>
        private double chromRangeHigh;

        // Determine Spectrum Peaks
        private double chromSNRThreshold;
        private double chromPeakThreshold;

        // Determine Alignment Peaks.
        private double eicSNRThreshold;
        private double eicPeakThreshold;
      
        // Determine Components.
        private double spectrumPeakThreshold;
        private int maxSpectrumPeaksPerChromPeak;
        private double leftMZDelta;
        private double rightMZDelta;
        private double rtBinSize;
        private double windowSizeFactor;
        
        // Component Model Parameters.
        private double modelShapePercentile;
        private bool useLargestPeakShape;   // Determines whether component models should
                                            // be constructed by averaging the two largest
                                            // peaks in a spectrum or by averaging all peaks
                                            // in the spectrum.
        #endregion

        #region --- constructors ---
        public ComponentPerceptionParams() : this(DEFAULT_CHROMATOGRAPHY, 0, double.MaxValue) {
        }

        /// <summary>
        /// Keeps the full retention-time range, like the parameterless constructor, which also
        /// fixes the type to GC.
        /// </summary>
        public ComponentPerceptionParams(ChromatographyType chromType)
            : this(chromType, 0, double.MaxValue) {

        }

        public ComponentPerceptionParams(double rtMin, double rtMax)
            : this(DEFAULT_CHROMATOGRAPHY, rtMin, rtMax) {
        }

        /// <summary>
        /// Initializes a new ComponentPerceptionParams object.
        /// </summary>
        /// <remarks>
        /// Reads defaults from the GC or LC configuration XML file stored
        /// beside the assembly.
        /// </remarks>
        public ComponentPerceptionParams(ChromatographyType chromType,
            double rtMin, double rtMax) {
            // Init must run before LoadFrom, so that any value the XML fails to supply already
            // holds its constant.
            Init();
              
            // Location is the path of the loaded assembly file, so the configuration is looked up
            // beside the DLL whatever the process working directory is.
            string codeBase = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string fullPath = Path.GetDirectoryName(codeBase);

            // Read config data from default XML file stored with the DLL.
            string xmlFileName = (chromType == ChromatographyType.GasChromatography) ?
                GC_DECONVOLUTION_XML_FILE : LC_DECONVOLUTION_XML_FILE;

            string deconvolutionDefaultXmlFile = Path.Combine(fullPath, xmlFileName);

            // Does not throw for a missing or malformed file: the error is traced and the defaults
            // stand.
            LoadFrom(deconvolutionDefaultXmlFile);

            // These are assigned after loading because the XML holds no range elements, so the
            // range comes only from the arguments.
            ChromRangeLow = rtMin;
            ChromRangeHigh = rtMax;

        }

        /// <summary>
        /// Loads the given path directly, and the range stays at the 0 to double.MaxValue that Init
        /// set.
        /// </summary>
        public ComponentPerceptionParams(string xmlFileName) {
            Init();
            LoadFrom(xmlFileName);
        }
        #endregion

        #region --- public properties ---
        public double ChromRangeLow {
            get { return chromRangeLow; }
            // None of the setters validate, so callers can store negative thresholds or an
            // inverted range.
            set { chromRangeLow = value; }
        }

        public double ChromRangeHigh {
            get { return chromRangeHigh; }
            set { chromRangeHigh = value; }
        }

        public double ChromSNRThreshold {
            get { return chromSNRThreshold; }
            set { chromSNRThreshold = value; }
        }

        public double ChromPeakThreshold {
            get { return chromPeakThreshold; }
            set { chromPeakThreshold = value; }
        }

        public double EICSNRThreshold {
            get { return eicSNRThreshold; }
            set { eicSNRThreshold = value; }
        }

        public double EICPeakThreshold {
            get { return eicPeakThreshold; }
            set { eicPeakThreshold = value; }
        }

        public double SpectrumPeakThreshold {
            get { return spectrumPeakThreshold; }
            set { spectrumPeakThreshold = value; }
        }

        public int MaxSpectrumPeaksPerChromPeak {
            get { return maxSpectrumPeaksPerChromPeak; }
            set { maxSpectrumPeaksPerChromPeak = value; }
        }

        public double LeftMZDelta {
            get { return leftMZDelta; }
            set { leftMZDelta = value; }
        }

        public double RightMZDelta{
            get { return rightMZDelta; }
            set { rightMZDelta = value; }
        }

        public double RetentionTimeBinSize {
            get { return rtBinSize; }
            set { rtBinSize = value; }
        }

        public double WindowSizeFactor {
            get { return windowSizeFactor; }
            set { windowSizeFactor = value; }
        }

        public double ModelShapePercentile {
            get { return modelShapePercentile; }
            set { modelShapePercentile = value; }
        }

        public bool UseLargestPeakShape {
            get { return useLargestPeakShape; }
            set { useLargestPeakShape = value; }
        }
        #endregion

        #region --- helper methods ---
        /// <summary>
        /// Initializes the parametsrs to some default values.
        /// </summary>
        private void Init() {

            chromRangeLow = 0;
            chromRangeHigh = double.MaxValue;

            chromSNRThreshold = CHROM_SNR_THRESHOLD;
            chromPeakThreshold = CHROM_PEAK_THRESHOLD;

            eicSNRThreshold = EIC_SNR_THRESHOLD;
            eicPeakThreshold = EIC_PEAK_THRESHOLD;
          
            spectrumPeakThreshold = SPECTRUM_PEAK_THRESHOLD;
            maxSpectrumPeaksPerChromPeak = MAX_SPECTRUM_PEAKS_PER_CHROM_PEAK;
            leftMZDelta = LEFT_MZ_DELTA;
            rightMZDelta = RIGHT_MZ_DELTA;
            rtBinSize = RT_BIN_SIZE;
            windowSizeFactor = WINDOW_SIZE_FACTOR;
            modelShapePercentile = MODEL_SHAPE_PERCENTILE;
            useLargestPeakShape = USE_LARGEST_PEAK_SHAPE;
        }

        /// <summary>
        /// Loads xmlFileName and passes the document to ParseConfigurationData. A missing file is
        /// reported to Trace, but Load is still attempted; the exception it raises is caught and
        /// traced like any parse or conversion error. After a failure, fields assigned before it
        /// keep their loaded values and the rest keep their Init values.
        /// </summary>
        private void LoadFrom(string xmlFileName) {

            if (!File.Exists(xmlFileName)) {
                System.Diagnostics.Trace.WriteLine(
                    string.Format(CultureInfo.InvariantCulture,
                    "Cannot find deconvolution configuration file {0}",
                    xmlFileName));
            }

            XmlDataDocument configDoc = null;
            try {
                configDoc = new XmlDataDocument();
                // With no resolver, Load does not fetch external DTDs or entities referenced by
                // the file.
                configDoc.XmlResolver = null;
                configDoc.Load(xmlFileName);
                ParseConfigurationData(configDoc);
            } catch (Exception ex) {
                System.Diagnostics.Trace.WriteLine(
                    string.Format(CultureInfo.InvariantCulture,
                    "Error reading deconvolution configuration file {0}\r\n{1}",
                    xmlFileName, ex));
            }
        }

        /// <summary>
        /// Reads each setting by element name under the document root, in field order; each element
        /// name matches its field name.
        /// </summary>
        private void ParseConfigurationData(XmlDataDocument configDoc) {
            XmlNode root = configDoc.DocumentElement;

            // Determine Chromatography Peaks: Peaks used in alignment.
            chromSNRThreshold = XmlUtil.GetElementValueAsDouble(root, "chromSNRThreshold", CHROM_SNR_THRESHOLD);
            chromPeakThreshold = XmlUtil.GetElementValueAsDouble(root, "chromPeakThreshold", CHROM_PEAK_THRESHOLD);

            // Determine Alignment Peaks.
            eicSNRThreshold = XmlUtil.GetElementValueAsDouble(root, "eicSNRThreshold", EIC_SNR_THRESHOLD);
            eicPeakThreshold = XmlUtil.GetElementValueAsDouble(root, "eicPeakThreshold", EIC_PEAK_THRESHOLD);
            
            // Determine Components.
            spectrumPeakThreshold = XmlUtil.GetElementValueAsDouble(root, "spectrumPeakThreshold", SPECTRUM_PEAK_THRESHOLD);
            // This is the only integer setting, read with GetElementValueAsInt32 and falling back
            // to 100.
            maxSpectrumPeaksPerChromPeak = XmlUtil.GetElementValueAsInt32(root, "maxSpectrumPeaksPerChromPeak", MAX_SPECTRUM_PEAKS_PER_CHROM_PEAK);
            leftMZDelta = XmlUtil.GetElementValueAsDouble(root, "leftMZDelta", LEFT_MZ_DELTA);
            rightMZDelta = XmlUtil.GetElementValueAsDouble(root, "rightMZDelta", RIGHT_MZ_DELTA);
            rtBinSize = XmlUtil.GetElementValueAsDouble(root, "rtBinSize", RT_BIN_SIZE);
            windowSizeFactor = XmlUtil.GetElementValueAsDouble(root, "windowSizeFactor", WINDOW_SIZE_FACTOR);

            // Component Model Parameters.
            modelShapePercentile = XmlUtil.GetElementValueAsDouble(root, "modelShapePercentile", MODEL_SHAPE_PERCENTILE);
            useLargestPeakShape = XmlUtil.GetElementValueAsBoolean(root, "useLargestPeakShape", USE_LARGEST_PEAK_SHAPE);
        }
        #endregion
    }
    #endregion
}
