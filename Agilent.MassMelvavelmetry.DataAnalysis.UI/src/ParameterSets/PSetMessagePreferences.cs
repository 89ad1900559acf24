using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Which confirmation messages the program shows: when deleting, and when results or the method
    /// have unsaved changes, with the choice to save them as needed without asking.
    /// </summary>
    [Serializable]
    public class PSetMessagePreferences : ParameterSet
    {
        public const string KeyDeleteSuppress = "DeleteSuppress";
        public const string KeyResultsSuppress = "ResultsSuppress";
        public const string KeyResultsSaveAsNeeded = "ResultsSaveAsNeeded";
        public const string KeyMethodSuppress = "MethodSuppress";
        public const string KeyMethodSaveAsNeeded = "MethodSaveAsNeeded";

        /// <summary>Every message is shown.</summary>
        public PSetMessagePreferences()
        {
            SetParameter(KeyDeleteSuppress, new BoolParameter("Do not ask before deleting", false));
            SetParameter(KeyResultsSuppress, new BoolParameter("Do not ask about unsaved results", false));
            SetParameter(KeyResultsSaveAsNeeded, new BoolParameter("Save results as needed", false));
            SetParameter(KeyMethodSuppress, new BoolParameter("Do not ask about unsaved method changes", false));
            SetParameter(KeyMethodSaveAsNeeded, new BoolParameter("Save the method as needed", false));
        }

        public PSetMessagePreferences(PSetMessagePreferences source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public bool DeleteSuppressMessage
        {
            get { return this.Get<bool>(KeyDeleteSuppress); }
            set { this.Set(KeyDeleteSuppress, value); }
        }

        public bool ResultsSuppressMessage
        {
            get { return this.Get<bool>(KeyResultsSuppress); }
            set { this.Set(KeyResultsSuppress, value); }
        }

        public bool ResultsSaveAsNeeded
        {
            get { return this.Get<bool>(KeyResultsSaveAsNeeded); }
            set { this.Set(KeyResultsSaveAsNeeded, value); }
        }

        public bool MethodSuppressMessage
        {
            get { return this.Get<bool>(KeyMethodSuppress); }
            set { this.Set(KeyMethodSuppress, value); }
        }

        public bool MethodSaveAsNeeded
        {
            get { return this.Get<bool>(KeyMethodSaveAsNeeded); }
            set { this.Set(KeyMethodSaveAsNeeded, value); }
        }

        protected override IParameter MakeClone()
        {
            return new PSetMessagePreferences(this);
        }
    }
}
