/*
 * Renders report graphics for quantitation results into image files. Generate dispatches on the
 * graphics type to a private method. Each method lazily creates the shared drawing objects, builds
 * a PSetDraw from the keys and opens a MetafileWrap on the output file. It then moves the data
 * navigator to the sample and compound and has ChromSpec or CalCurve draw into the wrap's Graphics
 * within its Bounds. Exceptions are caught and logged, so a failed graphic never reaches the
 * caller. MetafileWrap records an EMF metafile against the reference control's device context, or
 * writes a PNG bitmap when the Mono.Runtime type is present.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Windows.Forms;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.Icpms.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class ReportGraphics : IReportGraphics
    {
        /// <summary>
        /// Used as the Trace.WriteLine category by the Log helpers below, prefixed with a severity
        /// tag.
        /// </summary>
        private const string CatBase = "ResultsGraphicsGenerator";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatWarning = "[WARNING] " + CatBase;
        private const string CatInfo = "[INFO] " + CatBase;
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        /// <summary>
        /// Source of the QuantitationDataSet put into every PSetDraw; SetContext must run before
        /// Generate, or CreatePSetDraw dereferences null and the resulting exception is only
        /// logged.
        /// </summary>
        private Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AppCommandContext    m_context;
        private PresentationState    m_state;
        /// <summary>
        /// Shared and stateful: every Generate call repositions it with NavigateCompound before
        /// drawing, so the drawing code sees the position set by the current call. It stays null
        /// until SetDataNavigator is called.
        /// </summary>
        private DataNavigator        m_dataNavigator;
        /// <summary>
        /// Created on first use and reused across calls. Besides drawing chromatograms and spectra,
        /// it is the reference Control whose screen DPI MetafileWrap uses to turn inches into
        /// pixels.
        /// </summary>
        private ChromSpec            m_chromSpec;
        private CalCurve             m_calCurve;

        void IReportGraphics.SetContext(Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.AppCommandContext context)
        {
            m_context = context;
        }

        /// <summary>
        /// A type not listed in the switch falls through silently: no file is created and nothing
        /// is logged.
        /// </summary>
        void IReportGraphics.Generate(IReportGraphicsParameters parameters, ResultGraphicsType type, object[] keys, string outputFile, IReportGraphicsLog log)
        {
            switch (type)
            {
                case ResultGraphicsType.SampleTIC:
                    GenerateTIC(parameters, keys, outputFile, log);
                    break;
                case ResultGraphicsType.FullRangeEIC:
                    GenerateFullTimeEIC(parameters, keys, outputFile, log);
                    break;
                case ResultGraphicsType.SampleSpectrum:
                    GenerateSampleSpectrum(parameters, keys, outputFile, log);
                    break;
                case ResultGraphicsType.AnalyteCalibration:
                    GenerateAnalyteCalibration(parameters, keys, outputFile, log);
                    break;
                case ResultGraphicsType.TargetPeakChromatogram:
                    GenerateTargetPeakChromatogram(parameters, keys, outputFile, log);
                    break;
                case ResultGraphicsType.BothPeakChromatogram:
                    GenerateBothPeakChromatogram(parameters, keys, outputFile, log);
                    break;
                case ResultGraphicsType.QualifierPeakChromatogram:
                    GenerateQualifierPeakChromatogram(parameters, keys, outputFile, log);
                    break;
            }
        }

        /// <summary>
        /// Unlike the other methods, this navigates with compound 0 whatever the keys hold.
        /// </summary>
        private void GenerateTIC(IReportGraphicsParameters parameters, object[] keys, string outputFile, IReportGraphicsLog log)
        {
            if (m_chromSpec == null)
                m_chromSpec = new ChromSpec();

            try
            {
                PSetDraw pset = CreatePSetDraw(parameters, keys, outputFile, ResultGraphicsType.SampleTIC);
                // The output file is opened before any drawing. If it exists and AllowOverwrite is
                // false, the IOException lands in the catch below. The using block disposes the
                // wrap even when drawing throws, which closes the file.
                using (MetafileWrap metafileWrap = new MetafileWrap(outputFile, m_chromSpec, parameters.GetGraphicsSize(ResultGraphicsType.SampleTIC, keys), parameters.AllowOverwrite))
                {
                    m_dataNavigator.NavigateCompound(pset.SampleId, 0);
                    m_chromSpec.DrawTicTo(pset, metafileWrap.Graphics, metafileWrap.Bounds, m_dataNavigator);
                }
            }
            catch (Exception ex)
            {
                LogError(log, "Failed to get TIC.\r\n{0}", ex);
            }
        }

        private void GenerateFullTimeEIC(IReportGraphicsParameters parameters, object[] keys, string outputFile, IReportGraphicsLog log)
        {
            if (m_chromSpec == null)
                m_chromSpec = new ChromSpec();

            try
            {
                PSetDraw pset = CreatePSetDraw(parameters, keys, outputFile, ResultGraphicsType.FullRangeEIC);
                using (MetafileWrap metafileWrap = new MetafileWrap(outputFile, m_chromSpec, parameters.GetGraphicsSize(ResultGraphicsType.FullRangeEIC, keys), parameters.AllowOverwrite))
                {
                    m_dataNavigator.NavigateCompound(pset.SampleId, pset.CompoundId);
                    m_chromSpec.DrawFullRangeEICto(pset, metafileWrap.Graphics, metafileWrap.Bounds, m_dataNavigator);
                }
            }
            catch (Exception ex)
            {
                LogError(log, "Failed to get target peak chromatogram.\r\n{0}", ex);
            }
        }

        private void GenerateSampleSpectrum(IReportGraphicsParameters parameters, object[] keys, string outputFile, IReportGraphicsLog log)
        {
            if (m_chromSpec == null)
                m_chromSpec = new ChromSpec();

            try
            {
                PSetDraw pset = CreatePSetDraw(parameters, keys, outputFile, ResultGraphicsType.SampleSpectrum);
                using (MetafileWrap metafileWrap = new MetafileWrap(outputFile, m_chromSpec, parameters.GetGraphicsSize(ResultGraphicsType.SampleSpectrum, keys), parameters.AllowOverwrite))
                {
                    m_dataNavigator.NavigateCompound(pset.SampleId, pset.CompoundId);
                    m_chromSpec.DrawPeakSpectrumTo(pset, metafileWrap.Graphics, metafileWrap.Bounds, m_dataNavigator);
                }
            }
            catch (Exception ex)
            {
                LogError(log, "Failed to get peak spectrum.\r\n{0}", ex);
            }
        }

        private void GenerateTargetPeakChromatogram(IReportGraphicsParameters parameters, object[] keys, string outputFile, IReportGraphicsLog log)
        {
            if (m_chromSpec == null)
                m_chromSpec = new ChromSpec();

            try
            {
                PSetDraw pset = CreatePSetDraw(parameters, keys, outputFile, ResultGraphicsType.TargetPeakChromatogram);
                using (MetafileWrap metafileWrap = new MetafileWrap(outputFile, m_chromSpec, parameters.GetGraphicsSize(ResultGraphicsType.TargetPeakChromatogram, keys), parameters.AllowOverwrite))
                {
                    m_dataNavigator.NavigateCompound(pset.SampleId, pset.CompoundId);
                    m_chromSpec.DrawTargetPeakChromatogramTo(pset, metafileWrap.Graphics, metafileWrap.Bounds, m_dataNavigator);
                }
            }
            catch (Exception ex)
            {
                LogError(log, "Failed to get target peak chromatogram.\r\n{0}", ex);
            }
        }

        private void GenerateAnalyteCalibration(IReportGraphicsParameters parameters, object[] keys, string outputFile, IReportGraphicsLog log)
        {
            // CalCurve does the drawing here, but ChromSpec is still needed as the DPI reference
            // control for MetafileWrap.
            if (m_calCurve == null)
                m_calCurve = new CalCurve();

            if (m_chromSpec == null)
                m_chromSpec = new ChromSpec();

            try
            {
                PSetDraw pset = CreatePSetDraw(parameters, keys, outputFile, ResultGraphicsType.AnalyteCalibration);
                using (MetafileWrap metafileWrap = new MetafileWrap(outputFile, m_chromSpec, parameters.GetGraphicsSize(ResultGraphicsType.AnalyteCalibration, keys), parameters.AllowOverwrite))
                {
                    m_dataNavigator.NavigateCompound(pset.SampleId, pset.CompoundId);
                    m_calCurve.DrawAnalyteCalibrationTo(pset, metafileWrap.Graphics, metafileWrap.Bounds, m_dataNavigator);
                }
            }
            catch (Exception ex)
            {
                LogError(log, "Failed to get Analytecalibration.\r\n{0}", ex);
            }
        }

        private void GenerateBothPeakChromatogram(IReportGraphicsParameters parameters, object[] keys, string outputFile, IReportGraphicsLog log)
        {
            if (m_chromSpec == null)
                m_chromSpec = new ChromSpec();

            try
            {
                PSetDraw pset = CreatePSetDraw(parameters, keys, outputFile, ResultGraphicsType.BothPeakChromatogram);
                using (MetafileWrap metafileWrap = new MetafileWrap(outputFile, m_chromSpec, parameters.GetGraphicsSize(ResultGraphicsType.BothPeakChromatogram, keys), parameters.AllowOverwrite))
                {
                    m_dataNavigator.NavigateCompound(pset.SampleId, pset.CompoundId);
                    m_chromSpec.DrawBothPeakChromatogramTo(pset, metafileWrap.Graphics, metafileWrap.Bounds, m_dataNavigator);
                }
            }
            catch (Exception ex)
            {
                LogError(log, "Failed to get target peak and qualifier peak chromatogram.\r\n{0}", ex);
            }
        }

        private void GenerateQualifierPeakChromatogram(IReportGraphicsParameters parameters, object[] keys, string outputFile, IReportGraphicsLog log)
        {
            if (m_chromSpec == null)
                m_chromSpec = new ChromSpec();

            try
            {
                PSetDraw pset = CreatePSetDraw(parameters, keys, outputFile, ResultGraphicsType.QualifierPeakChromatogram);
                using (MetafileWrap metafileWrap = new MetafileWrap(outputFile, m_chromSpec, parameters.GetGraphicsSize(ResultGraphicsType.QualifierPeakChromatogram, keys), parameters.AllowOverwrite))
                {
                    m_dataNavigator.NavigateCompound(pset.SampleId, pset.CompoundId);
                    m_chromSpec.DrawPeakQualifiersTo(pset, metafileWrap.Graphics, metafileWrap.Bounds, m_dataNavigator);
                }
            }
            catch (Exception ex)
            {
                LogError(log, "Failed to get qualifier peak chromatogram.\r\n{0}", ex);
            }
        }

        /// <summary>
        /// Keys are positional: [0] batch, [1] sample, then an optional [2] compound and [3] tune
        /// step, each unboxed to short. A boxed int or other type throws InvalidCastException, and
        /// fewer than two keys throws IndexOutOfRangeException; callers catch and log both. For
        /// keys {(short)1, (short)5}, CompoundId and TuneStep keep PSetDraw's defaults.
        /// </summary>
        private PSetDraw CreatePSetDraw(IReportGraphicsParameters parameters, object[] keys, string outputFile, ResultGraphicsType graphicsType)
        {
            PSetDraw pset = new PSetDraw();
            pset.OutputFile        = outputFile;
            pset.QuantDataSet      = (Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QuantitationDataSet)m_context.QuantitationDataSet;
            pset.BatchId           = (short)keys[0];
            pset.SampleId          = (short)keys[1];

            if (keys.Length > 2)
                pset.CompoundId    = (short)keys[2];

            if (keys.Length > 3)
                pset.TuneStep      = (short)keys[3];

            pset.AllowOverwrite    = parameters.AllowOverwrite;
            // The same size is asked for again by each caller when building the MetafileWrap.
            pset.GraphicSize       = parameters.GetGraphicsSize(graphicsType, keys);

            return pset;
        }

        // Log error with trace source category
        static void LogError(IReportGraphicsLog log, string format, params object[] args)
        {
            // The formatted text, including the exception's ToString output when an exception is
            // passed, is built only when the trace switch is on. The log receives the raw format
            // and args and does its own formatting.
            if (ReportGraphicsTrace.TraceError)
                Trace.WriteLine(string.Format(format, args), CatError);
            // A null log is allowed; output then goes only to Trace, if enabled.
            if (log != null)
                log.WriteLog(ResultsLogLevel.Error, format, args);
        }

        // Log warning with trace source category
        static void LogWarning(IReportGraphicsLog log, string format, params object[] args)
        {
            // Same pattern as LogError, gated by the warning switch and written at Warning level.
            if (ReportGraphicsTrace.TraceWarning)
                Trace.WriteLine(string.Format(format, args), CatWarning);
            if (log != null)
                log.WriteLog(ResultsLogLevel.Warning, format, args);
        }

        // Log info with trace source category
        static void LogInfo(IReportGraphicsLog log, string format, params object[] args)
        {
            // Same pattern, gated by the info switch.
            if (ReportGraphicsTrace.TraceInfo)
                Trace.WriteLine(string.Format(format, args), CatInfo);
            if (log != null)
                log.WriteLog(ResultsLogLevel.Info, format, args);
        }

        // Log verbose with trace source category
        static void LogVerbose(IReportGraphicsLog log, string format, params object[] args)
        {
            // Same pattern, gated by the verbose switch.
            if (ReportGraphicsTrace.TraceVerbose)
                Trace.WriteLine(string.Format(format, args), CatVerbose);
            if (log != null)
                log.WriteLog(ResultsLogLevel.Verbose, format, args);
        }

        /// <summary>
        /// Not part of IReportGraphics, so the host must call it separately before any Generate.
        /// </summary>
        public void SetDataNavigator(DataNavigator dataNavigator)
        {
            m_dataNavigator = dataNavigator;
        }

        public void SetPresentationState(PresentationState presentationState)
        {
            m_state = presentationState;
        }
    }

    // Emf file wrap
    class MetafileWrap : IDisposable
    {
        Stream    m_stream;
        Metafile  m_metafile;
        Graphics  m_graphics;
        Rectangle m_bounds;
        Bitmap    m_bitmap;
        /// <summary>
        /// Evaluated once per process by probing for the Mono.Runtime type; its presence switches
        /// every wrap to the bitmap path.
        /// </summary>
        static readonly bool s_canRecordMetafile = Type.GetType("Mono.Runtime") == null;

        /// <summary>
        /// Pixel size is inches times the reference control's DPI, rounded. For example, 6.3 x 4
        /// inches at 96 DPI gives 604.8 x 384, rounded to 605 x 384, and Bounds becomes (0, 0, 605,
        /// 384).
        /// </summary>
        internal MetafileWrap(string outputFile, Control referenceControl, SizeF sizeInches, bool allowOverwrite)
        {
            // Opened first: with allowOverwrite false, FileMode.CreateNew throws if the file
            // exists, before any graphics objects are made.
            m_stream = new FileStream(outputFile, allowOverwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write);

            using (Graphics g = referenceControl.CreateGraphics())
            {
                SizeF pixelsF = new SizeF(sizeInches.Width * g.DpiX, sizeInches.Height * g.DpiY);
                Size pixels = new Size((int)Math.Round(pixelsF.Width), (int)Math.Round(pixelsF.Height));
                m_bounds = new Rectangle(0, 0, pixels.Width, pixels.Height);
                // Bounds keep the rounded size even when it is zero; only the bitmap is clamped to
                // at least 1x1, since Bitmap rejects zero dimensions.
                if (!s_canRecordMetafile)
                {
                    // Mono's System.Drawing records no metafile: a bitmap of the same size is
                    // drawn and written to the file as PNG.
                    m_bitmap = new Bitmap(Math.Max(1, pixels.Width), Math.Max(1, pixels.Height));
                    m_graphics = Graphics.FromImage(m_bitmap);
                    // Leaves m_metafile null, so Dispose takes the bitmap path and saves PNG into
                    // the stream.
                    return;
                }

                // The reference device context sets the metafile's resolution. It must be released
                // before g is disposed, and the finally releases it even when the Metafile
                // constructor throws.
                IntPtr hdc = g.GetHdc();
                try
                {
                    // The frame uses the unrounded float pixel size; the records are written to
                    // m_stream.
                    m_metafile = new Metafile(m_stream, hdc, new RectangleF(0, 0, pixelsF.Width, pixelsF.Height), MetafileFrameUnit.Pixel);
                }
                finally
                {
                    g.ReleaseHdc(hdc);
                }
            }

            // Drawing through this Graphics records into the metafile; the recording is completed
            // when this Graphics is disposed.
            m_graphics = Graphics.FromImage(m_metafile);
        }

        /// <summary>
        /// Order matters. The Graphics is disposed first so the metafile recording completes and
        /// bitmap drawing is flushed. The bitmap is then saved as PNG, and the stream is closed
        /// last, after both have written to it. Fields are nulled, so a second call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_graphics != null)
            {
                m_graphics.Dispose();
                m_graphics = null;
            }

            if (m_bitmap != null)
            {
                m_bitmap.Save(m_stream, ImageFormat.Png);
                m_bitmap.Dispose();
                m_bitmap = null;
            }

            if (m_metafile != null)
            {
                m_metafile.Dispose();
                m_metafile = null;
            }

            if (m_stream != null)
            {
                m_stream.Close();
                m_stream = null;
            }
        }

        /// <summary>
        /// Valid only until Dispose, after which it returns null.
        /// </summary>
        internal Graphics Graphics
        {
            get { return m_graphics; }
        }

        /// <summary>
        /// Pixel rectangle at the origin that the drawing methods fill; it matches the metafile
        /// frame or bitmap size.
        /// </summary>
        internal Rectangle Bounds
        {
            get { return m_bounds; }
        }
    }
}
