namespace Agilent.MassMelvavelmetry.DataAnalysis.pspl_sources.RecalibrationUIControl
{
    /// <summary>
    /// Texts of the recalibration panel, read from the resources of the same name.
    /// </summary>
    internal class RecalibrationUIResource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.DataAnalysis.pspl_sources.RecalibrationUIControl.RecalibrationUIResource", typeof(RecalibrationUIResource).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The mass list choice that uses no reference masses.
        /// </summary>
        internal static string NoneValue
        {
            get { return ResourceManager.GetString("NoneValue"); }
        }
    }
}
