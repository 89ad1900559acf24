/*
 * Plot pane export and scaling. CreateExportParameters yields the IExportPlotParameters type that
 * both ShowExportDialog and Export accept, so one object can pass through both the dialog and the
 * export.
 */
using System.Windows.Forms;
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IPlotControlPane : IPane
    {
        IExportPlotParameters CreateExportParameters();
        bool CanExport { get; }
        DialogResult ShowExportDialog( IExportPlotParameters parameters );
        void Export( IExportPlotParameters parameters );
        bool CanAutoScale { get; }
        bool AutoScale { get; set; }
        void AutoScaleX();
        void AutoScaleY();
    }
}
