namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  using System;
  using Agilent.MassMelvavelmetry.CommandModel;
  using Agilent.MassMelvavelmetry.CommandModel.Model;
  using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Schema;

    /// <summary>
    /// command control class for fixing the method settings for a specific analysis mode.
    /// </summary>
    [CommandClass("FixMethodForAnalysisMode")]
    public sealed class CmdFixMethodForAnalysisMode : IcpAppCommandBase
    {
        #region Private Fields (1)

        private string m_analysisMode;

        #endregion Private Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the CmdFixMethodForAnalysisMode class.
        /// </summary>
        /// <param name="context">an instance of application context.</param>
        /// <param name="analysisMode">the analysis mode.</param>
        [CommandEntry()]
        public CmdFixMethodForAnalysisMode(AppCommandContext context, string analysisMode)
            : base(context)
        {
            m_analysisMode = analysisMode;
        }

        #endregion Constructors

        #region Public Properties (1)

        /// <summary>
        /// Gets the command type.
        /// </summary>
        public override CommandType Type
        {
            get { return CommandType.ContentChanging; }
        }

        #endregion Public Properties

        #region Public Methods (2)

        /// <summary>
        /// Execute the command.
        /// </summary>
        public override object Do()
        {
            // The work is passed to the session with the mode string unchanged, and this command
            // keeps no undo state.
            MethodSetupSession.GetInstance(this.Context).FixMethodForAnalysisMode(this.m_analysisMode);
            return null;
        }

        /// <summary>
        /// Get an array of objects. Each object represents a parameter.
        /// </summary>
        /// <returns>Parameters.</returns>
        public override object[] GetParameters()
        {
            return new object[] { this.m_analysisMode };
        }

        #endregion Public Methods
    }
}
