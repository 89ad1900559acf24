/*
 * Manages the lifetime of a native TofCalibration object through the WtcCalibration wrapper and
 * holds the settings of the calibration steps in managed classes. WtcCalibration allocates raw
 * memory through Module1.@new and builds the native object in it, either fresh or copied from
 * another wrapper's object. Dispose or the finalizer later destructs and deletes that object, then
 * nulls the pointer. The two step classes keep plain values behind paired getter and setter
 * methods. Each of those methods writes a trace line on entry and on exit through a TraceSwitch
 * named "TofCalibration".
 */
using System;
using System.Diagnostics;
using System.EnterpriseServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Base class for calibration steps
    /// </summary>
    abstract public class WtcCalStep
    {
        public WtcCalStep()
        {
        }
    }

    /// <summary>
    /// Time-of-flight calibration
    /// </summary>
    [Synchronization(SynchronizationOption.RequiresNew)]
	public class WtcCalibration : ContextBoundObject, System.IDisposable
    {
		/// <summary>
		/// Native object owned by this wrapper; it is null after disposal, or when the allocation
		/// returned null.
		/// </summary>
		private unsafe TofCalibration* m_tc;

        static TraceSwitch ts = new TraceSwitch("TofCalibration", "");

		/// <summary>
		/// Reads source.m_tc directly, so a null source throws NullReferenceException before
		/// anything is allocated.
		/// </summary>
		public unsafe WtcCalibration(WtcCalibration source)
        {
            Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

            TofCalibration* memory = (TofCalibration*)Module1.@new(12u);
            // If ConstructTofCalibration throws, this flag stays false and the finally block frees
            // the raw memory so it is not leaked; on success the memory belongs to m_tc.
            bool constructed = false;
            TofCalibration* calibration;
            try
            {
                // When the allocation returns null, nothing is constructed and the wrapper is left
                // holding a null m_tc.
                calibration = memory != null ? Module1.ConstructTofCalibration(memory, source.m_tc) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete(memory);
            }
            m_tc = calibration;

			Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
		}

		/// <summary>
		/// Same allocate, construct and clean-up pattern as the copy constructor, but without a
		/// source object.
		/// </summary>
		public unsafe WtcCalibration()
        {
			Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

            TofCalibration* memory = (TofCalibration*)Module1.@new(12u);
            bool constructed = false;
            TofCalibration* calibration;
            try
            {
                calibration = memory != null ? Module1.ConstructTofCalibration(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete(memory);
            }
            m_tc = calibration;

			Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish);
		}

		/// <summary>
		/// Runs only if Dispose() was never called, because Dispose() suppresses finalization.
		/// </summary>
		~WtcCalibration()
		{
			Dispose(false);
		}

		/// <summary>
		/// Destructs before deleting, and the null check together with the reset makes a second
		/// call do nothing, so disposing twice is harmless.
		/// </summary>
		private unsafe void DestroyCalibration()
		{
			TofCalibration* calibration = m_tc;
			if (calibration != null)
			{
				Module1.DestructTofCalibration(calibration);
				Module1.delete(calibration);
			}
			m_tc = null;
		}

		/// <summary>
		/// Performs the same release steps as DestroyCalibration; it is reached from the finalizer
		/// through Dispose(false).
		/// </summary>
		private unsafe void FinalizeCalibration()
		{
			TofCalibration* calibration = m_tc;
			if (calibration != null)
			{
				Module1.DestructTofCalibration(calibration);
				Module1.delete(calibration);
			}
			m_tc = null;
		}

        #region IDisposable Members

        /// <summary>
        /// Both branches free the native object; the flag only chooses which release routine runs.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
				DestroyCalibration();
			}
			else
				FinalizeCalibration();
        }

        public void Dispose()
        {
            // Dispose() calls Dispose(true), will be called when developer
            // explicitly calls Dispose().
            Dispose(true);

            // take this object off the finalization queue  
            // and prevent finalization code for this object 
            // from executing a second time.
            GC.SuppressFinalize(this);
        }



        #endregion

	}

	/// <summary>
	/// Traditional T = A t^2 + T0
	/// </summary>
	public class WtcCalStepTraditional : WtcCalStep, IDisposable
	{
		private double m_A;
		private double m_To;

		/// <summary>
		/// Each class declares its own static switch under the same name, so a single configuration
		/// entry turns tracing on or off for all three classes.
		/// </summary>
		static TraceSwitch ts = new TraceSwitch("TofCalibration", "");

		/// <summary>
		/// Accessors are overloaded method pairs rather than properties; the Finish line is written
		/// in finally, so it appears even when the body throws.
		/// </summary>
		public double CoefficientA()
		{
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);


				return m_A;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

		public void CoefficientA(double value)
		{
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);


				  m_A = value;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

		public double TimeOffset()
		{
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

				return m_To;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

		public void TimeOffset(double value)
		{
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);
				
				m_To = value;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}


		#region IDisposable Members

		/// <summary>
		/// There is nothing to release, because this class holds only two doubles.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{

			// Dispose() calls Dispose(true), will be called when developer
			// explicitly calls Dispose().

			Dispose(true);
			GC.SuppressFinalize(this);
		}

        #endregion						
    }

	/// <summary>
	/// Members have explicit numeric values, so the stored numbers stay the same if the members are
	/// reordered.
	/// </summary>
	public enum	WtcCalWtEnum
	{
		Wtc_TimeSqInv = 6,
		Wtc_TimeInv = 5,
		Wtc_Time = 4,
		Wtc_MassSqInv = 3,
		Wtc_MassInv = 2,
		Wtc_Mass = 1,
		Wtc_NoWeighting = 0
	}


    /// <summary>
    /// Full polynomial calibration step
    /// </summary>
    public class WtcCalStepPolynomial : WtcCalStep, IDisposable
    {
        /// <summary>
        /// The setters store these bounds as given, without checking that TMin is not greater than
        /// TMax.
        /// </summary>
        private double m_tMin;
        private double m_tMax;
        /// <summary>
        /// Kept as a 64-bit value and passed through unchanged; nothing in this class interprets
        /// its bits.
        /// </summary>
        private Int64 m_powerFlags;
        private int m_maxTerms;
        private double[] m_coefficients;
		private WtcCalWtEnum m_weighting;

        static TraceSwitch ts = new TraceSwitch("TofCalibration", "");

        public double TMin()
		{
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

				return m_tMin;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

        public void TMin(double value)
		{
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

				  m_tMin = value;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

		public double TMax()
		{
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

				return m_tMax;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

        public void TMax(double value)
		{
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

				m_tMax = value;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

        public int MaxTerms()
		{
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

				return m_maxTerms;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

        public void MaxTerms(int value)
		{
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

				m_maxTerms = value;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}
        
        public Int64 PowerFlags()
		{
			try
			{

				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

				return m_powerFlags;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

        public void PowerFlags(global::System.Int64 value)
		{
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

				m_powerFlags = value;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

		public WtcCalWtEnum Weighting()
		{
			try
			{

				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

				return m_weighting;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

    public void Weighting(WtcCalWtEnum value)
		{
			try
			{


				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

				m_weighting = value;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

		/// <summary>
		/// Returns the stored array itself rather than a copy, so a caller that changes elements
		/// changes this step's coefficients.
		/// </summary>
		public double[] Coefficients()
		{
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

				  return m_coefficients;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

		/// <summary>
		/// Keeps the caller's array reference, so later changes to that array also show up here; a
		/// null value is accepted.
		/// </summary>
		public void Coefficients(double[] value)
		{
			try
			{
				Trace.WriteLineIf(ts.TraceVerbose, Tm.Start);

				m_coefficients = value;
			}
			finally { Trace.WriteLineIf(ts.TraceVerbose, Tm.Finish); }
		}

		#region IDisposable Members

		/// <summary>
		/// Drops the coefficient array, so Coefficients() returns null after Dispose; the other
		/// fields keep their values.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			m_coefficients = null;
		}

		public void Dispose()
		{

			// Dispose() calls Dispose(true), will be called when developer
			// explicitly calls Dispose().

			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion						
	}
}
