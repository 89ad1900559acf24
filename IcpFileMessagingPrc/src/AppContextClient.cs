/*
 * Runs the application as a client of an already running server. It has no local service, so its
 * viewer opens on start and closing it exits. Connecting attaches to the server. Cleanup, start
 * and stop do nothing, and delete and retry only show a message. A failed task query drops the
 * connection and records the error.
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc {
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    using Agilent.MassMelvavelmetry;
    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;

    internal sealed class AppContextClient : AppContextBase {
        #region AppContextClient Members

        private const string CatBase = "AppContextClient";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;

        internal AppContextClient() : base(false) {
        }
        #endregion
        #region AppContextBase Members
        /// <summary>
        /// The startService flag is ignored. A client only attaches to an existing server.
        /// </summary>
        protected override ServiceObject InitializeServiceObject(bool startService) {
            ServiceObject so = ServiceObject.ConnectToServer();
            bool proc = so.IsRunning;
            return so;
        }
        /// <summary>
        /// Returning true disables the Exit menu item in SetToolState.
        /// </summary>
        internal override bool IsClient {
            get {
                return true;
            }
        }
        protected override void CleanupServiceObject(ServiceObject so) {
        }
        internal override bool CanStartService {
            get {
                return false;
            }
        }
        internal override bool CanStopService {
            get {
                return false;
            }
        }
        /// <summary>
        /// On any failure the service object is dropped and Status becomes Error, which re-enables
        /// Connect in SetToolState. The exception is then rethrown to the caller.
        /// </summary>
        internal override IEnumerable<QueuedTaskInformation> GetTaskInformation() {
            try {
                return base.GetTaskInformation();
            } catch (Exception ex) {
                this.ServiceObject = null;
                this.Status = ConnectionStatus.Error;
                this.ConnectionError = ex.Message;
                throw;
            }
        }

        internal override void DeleteTasks(IEnumerable<QueuedTaskInformation> tasks, Control parentControl) {
            UiUtilities.ShowMessage(parentControl, Properties.Resources.ErrMsg_CannotDeleteTasksInClientMode, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        internal override void RetryTasks(IEnumerable<QueuedTaskInformation> tasks, Control parentControl) {
            UiUtilities.ShowMessage(parentControl, Properties.Resources.ErrMsg_CannotRetryTasksInClientMode, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        #endregion
    }
}
