/*
 * A pane whose explorer-bar groups are fetched by string id.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public interface IMethodTasksPane : IPane
    {
        IExplorerBarGroup GetGroup( string id );
    }
}
