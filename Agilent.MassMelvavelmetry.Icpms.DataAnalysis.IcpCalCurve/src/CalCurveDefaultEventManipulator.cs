namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System.Windows.Forms;
    using Agilent.MassMelvavelmetry.EventManipulating;
    using Agilent.MassMelvavelmetry.GUI.Plot;

    /// <summary>
    /// The base of the calibration-curve plot's event manipulators: the plot's default zoom, shift
    /// and stretch handling, and a middle click on a pane that scales it back automatically.
    /// </summary>
    internal class CalCurveDefaultEventManipulator : DefaultEventManipulatorBase
    {
        private CalCurvePlot m_calCurvePlot;

        public CalCurveDefaultEventManipulator(EventContext eventContext, CalCurvePlot calcurvePlot)
            : base(eventContext)
        {
            m_calCurvePlot = calcurvePlot;
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle && m_calCurvePlot.HitTest(e.Location) != null)
            {
                m_calCurvePlot.AutoScale = true;
            }
            base.OnMouseUp(sender, e);
        }
    }
}
