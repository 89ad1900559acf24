/*
 * Enumerates the viewer's connection states and its commands; each ToolId name except Unknown and
 * Viewer_Open matches a Tag string on a menu or toolbar item.
 */
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
  internal enum ConnectionStatus
  {
    Idle,
    Connecting,
    Connected,
    Error
  };

  internal enum ToolId
  {
    Unknown,
    Service_Stop,
    Service_Start,
    Service_Connect,
    Viewer_Open,
    Viewer_Close,
    Viewer_Refresh,
    Tasks_Delete,
    Tasks_Retry,
    Help_Contents,
    Help_Index,
    Help_Search,
    Help_About,
    Exit
  };

}
