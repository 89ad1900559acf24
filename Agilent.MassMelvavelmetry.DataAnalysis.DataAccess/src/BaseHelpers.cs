using System;
using System.Diagnostics;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>Runs Cleanup once, on Dispose.</summary>
    public abstract class DisposableBase : IDisposable
    {
        private bool m_disposed;

        protected virtual void Cleanup()
        {
        }

        public void Dispose()
        {
            if (!m_disposed)
            {
                m_disposed = true;
                Cleanup();
            }
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>Tracing of caught exceptions and messages from this assembly's resources.</summary>
    internal static class BUF
    {
        public static void DumpTrace(Exception e)
        {
            Trace.WriteLineIf(CGC.TS.TraceError, e.GetType().Name + ": " + e.Message, Tm.Caught);
        }

        public static void DumpTraceWithStack(Exception e)
        {
            Trace.WriteLineIf(CGC.TS.TraceError, e.ToString(), Tm.Caught);
        }

        /// <summary>The resource text of a message key, formatted with the arguments; the key itself when there is no such text.</summary>
        public static string FormatMessageString(string key, params object[] args)
        {
            string text = Resources.ResourceManager.GetString(key, Resources.Culture) ?? key;
            return args == null || args.Length == 0 ? text : string.Format(CultureInfo.CurrentCulture, text, args);
        }

        /// <summary>Throws the message of the key as an ApplicationException for the user.</summary>
        public static void ThrowUserMessageError(UserMessageType type, string key, params object[] args)
        {
            throw new ApplicationException(FormatMessageString(key, args));
        }
    }

    /// <summary>Moves acquisition times (minutes) from one delay to another.</summary>
    internal static class DelayCalculator
    {
        public static double Adjust(double oldDelay, double newDelay, double value)
        {
            return value - oldDelay + newDelay;
        }

        public static void Adjust(double oldDelay, double newDelay, IRange range)
        {
            if (range == null || range.IsEmpty())
            {
                return;
            }
            double shift = newDelay - oldDelay;
            IMinMaxRange minMax = range as IMinMaxRange;
            if (minMax != null)
            {
                minMax.Min += shift;
                minMax.Max += shift;
                return;
            }
            ICenterWidthRange centerWidth = range as ICenterWidthRange;
            if (centerWidth != null)
            {
                centerWidth.Center += shift;
                return;
            }
            ICenterWidthPpmRange centerPpm = range as ICenterWidthPpmRange;
            if (centerPpm != null)
            {
                centerPpm.Center += shift;
                return;
            }
            IAsymmetricRange asymmetric = range as IAsymmetricRange;
            if (asymmetric != null)
            {
                asymmetric.Center += shift;
                return;
            }
            throw new NotSupportedException();
        }

        public static void Adjust(double oldDelay, double newDelay, RangeCollection ranges)
        {
            if (ranges == null)
            {
                return;
            }
            foreach (IRange range in ranges)
            {
                Adjust(oldDelay, newDelay, range);
            }
        }
    }

    /// <summary>Makes request filters smaller.</summary>
    internal static class FilterPropagator
    {
        /// <summary>One range from the lowest start to the highest end, in the collection's units.</summary>
        public static RangeCollection ChangeRangeCollectionToSingleRangeCollection(RangeCollection ranges)
        {
            RangeCollection single = new RangeCollection();
            single.InitializeUnitsAndPrecision(ranges.DataUnit, ranges.DataValueType, ranges.PrecisionType, ranges.PrecisionDigits);
            if (ranges.Count == 0)
            {
                return single;
            }
            double start = double.MaxValue, end = double.MinValue;
            foreach (IRange range in ranges)
            {
                start = Math.Min(start, range.Start);
                end = Math.Max(end, range.End);
            }
            MinMaxRange all = new MinMaxRange(start, end);
            all.CopyFrom(ranges.UnitsAndPrecision);
            single.Add(all);
            return single;
        }
    }

    /// <summary>How the x values of a spectrum are spaced and how exact they are.</summary>
    internal static class BaseDataObjectsUtility
    {
        /// <summary>ICP-MS spectra hold separate masses; centroided spectra irregular points; profiles keep the format's spacing.</summary>
        public static XSamplingType GetSpectrumXSamplingType(MSStorageMode storageMode, XSamplingType formatSamplingType,
            DataValueType xValueType, MSOverallScanRecordInfo recordInfo, bool isTOF, bool isICPDataFile)
        {
            if (isICPDataFile)
            {
                return XSamplingType.Discontinuous;
            }
            if (storageMode == MSStorageMode.Centroid || formatSamplingType == XSamplingType.Unspecified)
            {
                return XSamplingType.Irregular;
            }
            return formatSamplingType;
        }

        /// <summary>The data layout stores no mass accuracy, so the x values count as exact points.</summary>
        public static void GetSpectrumXUncertainty(MSStorageMode storageMode, MSOverallScanRecordInfo recordInfo,
            WtcCalibration calibration, DataValueType xValueType, bool isTOF, ref double xUncertainty, ref UncertaintyType uncertaintyType)
        {
            xUncertainty = 0.0;
            uncertaintyType = UncertaintyType.Point;
        }
    }
}
