/*
 * Contract for an object bound to one quantitation data set, with a switch for automatic updates
 * and an explicit full update.
 */
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IAutoUpdatable
    {
        QuantitationDataSet DataSet { get; }

        bool IsAutoUpdateEnabled { get; }
        void EnableAutoUpdates();

        void DisableAutoUpdates();

        void UpdateAll();
    }
}
