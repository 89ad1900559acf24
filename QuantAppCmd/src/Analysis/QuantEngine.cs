using System;
using System.Data;

using Agilent.MassMelvavelmetry.DataAnalysis;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.Analysis
{
    /// <summary>
    /// Interop QuantEngine
    /// </summary>
    public sealed class QuantEngine: IDisposable
    {
        Quantitative.QuantEngine engine;
        QuantitationDataSet dataset;

        internal QuantEngine()
        {
            dataset = new QuantitationDataSet();

            // The engine is built on this instance's own dataset, so clearing expressions below
            // also affects the tables it uses.
            engine = new Quantitative.QuantEngine(dataset);

            // Wipe out all the column expressions
            foreach (DataTable table in dataset.Tables)
            {
                foreach (DataColumn col in table.Columns)
                {
                    col.Expression = null;
                }
            }
        }

        ~QuantEngine()
        {
        }

        public void Dispose()
        {
            // Only the reference is dropped; the engine itself is not disposed here.
            engine = null;
            
            // The null check lets Dispose run more than once without error.
            if (dataset != null)
            {
                dataset.Dispose();
                dataset = null;
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Start a peak set
        /// </summary>
        /// <param name="sortBySignal">Always true!</param>
        public void StartSet(bool sortBySignal)
        {
            engine.StartSet(sortBySignal);
        }

        /// <summary>
        /// Add given peaks (peaks of one signal)
        /// </summary>
        /// <param name="peakList">Peaks</param>
        /// <param name="signalId">Signal ID</param>
        public void AddPeaks(IPeakList peakList, ushort signalId)
        {
            // The engine takes the signal ID as a double.
            engine.AddPeaks(peakList, (double)signalId);
        }

        /// <summary>
        /// End a peak set
        /// </summary>
        /// <param name="sortBySignal">Always true!</param>
        /// <param name="correlationWindowInMilliseconds">Max RT difference allowed for correlation</param>
        public void EndSet(bool sortBySignal, uint correlationWindowInMilliseconds)
        {
            engine.EndSet(sortBySignal,correlationWindowInMilliseconds);
        }
    }
}
