using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Interface to store detail formula information in the molecule database result.
    /// </summary>
    public interface IFormulaMsMsDetail 
        : ICloneable, IConvertibleValueContainer
    {
        /// <summary>
        /// Get or set the calculated MS/MS fragment mz.
        /// </summary>
        Double CalculatedMz
        {
            get;
            // Together with Mz, this drives the read-only Difference and RelativeDifference.
            set;
        }

        /// <summary>
        /// Get or set the charge states of the fragment.
        /// </summary>
        Int32 ChargeState
        {
            get;
            // The charge state of the fragment, stored apart from Mz and CalculatedMz.
            set;
        }

        /// <summary>
        /// Get the mass difference between measured Mz and calculated Mz (Daltons).
        /// </summary>
        Double Difference
        {
            // Measured minus calculated, in daltons. It has no setter and follows Mz and
            // CalculatedMz.
            get;
        }

        /// <summary>
        /// Get or set the measured formula ion species.
        /// </summary>
        String IonFormula
        {
            get;
            set;
        }

        /// <summary>
        /// Get or set FormulaDifference.
        /// </summary>
        String FormulaDifference
        {
            get;
            // A formula string, held separately from NeutralLossMass. Changing one does not update
            // the other.
            set;
        }

        /// <summary>
        /// Get or set the Group ID.
        /// </summary>
        Int32 GroupID
        {
            get;
            // Groups fragments. The value is caller-assigned with no range enforced by this
            // contract.
            set;
        }

        /// <summary>
        /// Get or set the measured height.
        /// </summary>
        Double Height
        {
            get;
            set;
        }

        /// <summary>
        /// Return the height percentage between the fragment height and the precursor height.
        /// </summary>
        Double HeightPercent
        {
            get;
            // Unlike IFormulaMsDetail, this percentage is settable. It is therefore not guaranteed
            // to match Height and the precursor height.
            set;
        }

        /// <summary>
        /// Get or set the measured mz.
        /// </summary>
        Double Mz
        {
            get;
            set;
        }

        /// <summary>
        /// Get or set the neutral loss mass.
        /// </summary>
        Double NeutralLossMass
        {
            get;
            // A mass value, kept separately from the FormulaDifference string.
            set;
        }

        /// <summary>
        /// Get the mass difference between measured Mz and calculated Mz (ppm).
        /// </summary>
        Double RelativeDifference
        {
            // The same difference as Difference, but in ppm. For example, 0.002 Da at m/z 400
            // gives 5 ppm.
            get;
        }

        /// <summary>
        /// Clone one MS/MS detail result. (Covariant, derived from ICloneable.)
        /// </summary>
        IFormulaMsMsDetail Clone();

        /// <summary>
        /// Attribute definitions for the List items.
        /// </summary>
        IResultAttributeDefinitions ItemAttributeDefinitions
        {
            // Attribute definitions for the fragment entries.
            get;
        }
    }
}
