using System;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// System tool Ids
    /// </summary>
    public class SystemToolIds
    {
        /// <summary>
        /// System Tool Category.Worktable
        /// </summary>
        public const string CategoryWorktable = "SystemTool.Worktable";
        /// <summary>
        /// System Tool Category.Calibration
        /// </summary>
        public const string CategoryCalibratoin = "SystemTool.Calibration";
        /// <summary>
        /// System Tool Category.Method
        /// </summary>
        public const string CategoryMethod = "SystemTool.Method";
        /// <summary>
        /// System Tool Category.ChromSpec
        /// </summary>
        public const string CategoryChromSpec = "SystemTool.ChromSpec";

        /// <summary>
        /// ComboBox Tune Step
        /// </summary>
        public const string ComboBoxTuneStep = "SystemTool.TuneStep";

        /// <summary>
        /// ComboBox Compound Filter
        /// </summary>
        public const string ComboBoxCompoundFilter = "SystemTool.CompoundFilter";

        /// <summary>
        /// ComboBox Sample Type
        /// </summary>
        public const string ComboBoxSampleType = "SystemTool.SampleType";

        /// <summary>
        /// ComboBox Fit
        /// </summary>
        public const string ComboBoxFit = "SystemTool.Fit";

        /// <summary>
        /// ComboBox Weight
        /// </summary>
        public const string ComboBoxWeight = "SystemTool.Weight";

        /// <summary>
        /// ComboBox Origin
        /// </summary>
        public const string ComboBoxOrigin = "SystemTool.Origin";

        /// <summary>
        /// ComboBox ISTD Concentration
        /// </summary>
        public const string ComboBoxISTD = "SystemTool.ISTD";

        /// <summary>
        /// ComboBox ChromTuneStep
        /// </summary>
        public const string ComboBoxChromTuneStep = "SystemTool.ChromTuneStep";

    }
}
