/*
 * Holds the parsed command-line switches and turns them into a run of the application. Run checks
 * smtpConfig first, then queueviewer, and otherwise starts the application with only the tray
 * icon. With queueviewer set, an instance that is already running is asked to show its viewer; if
 * none is running, this process starts with the viewer open. RunApplication picks a context from
 * the switches or from the configured service type. It then sends an asynchronous connect request
 * and enters the message loop. The connect callback refreshes the viewer on success, or asks a
 * non-client context to exit on failure.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Agilent.MassMelvavelmetry.Icpms.CommandLineParse;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative.QueuedTask;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
    // ****************************************************************************************
    // CommandLine
    // ****************************************************************************************
    #region class CommandLine
    public class CommandLine
    {
        #region ========== Fields ==========
        /// <summary>
        /// Backing fields for the switch properties; each starts as false, so any switch that is
        /// not given stays off.
        /// </summary>
        private bool m_server;
        private bool m_client;
        private bool m_local;
        private bool m_queueviewer;
        private bool m_noStart;
        private bool m_smtpConfig;
        #endregion ========== Fields ==========
        // ****************************************************************************************
        // Properties
        // ****************************************************************************************
        #region ========== Properties ==========
        [CommandLineSwitchAlias("s")]
        [CommandLineSwitch("server")]
        public bool Server
        {
            get
            {
                return m_server;
            }
            set
            {
                m_server = value;
            }
        }

        [CommandLineSwitch("client")]
        [CommandLineSwitchAlias("c")]
        public bool Client
        {
            get
            {
                return m_client;
            }
            set
            {
                m_client = value;
            }
        }

        [CommandLineSwitch("local")]
        [CommandLineSwitchAlias("l")]
        public bool Local
        {
            get
            {
                return m_local;
            }
            set
            {
                m_local = value;
            }
        }

        [CommandLineSwitch("queueviewer")]
        [CommandLineSwitchAlias("q")]
        public bool QueueViewer
        {
            get
            {
                return m_queueviewer;
            }
            set
            {
                m_queueviewer = value;
            }
        }

        /// <summary>
        /// When set, the connect request in RunApplication receives false as its start argument (it
        /// passes the negated flag).
        /// </summary>
        [CommandLineSwitchAlias("ns")]
        [CommandLineSwitch("nostart")]
        public bool NoStart
        {
            get
            {
                return m_noStart;
            }
            set
            {
                m_noStart = value;
            }
        }

        /// <summary>
        /// When set, Run takes this branch before checking any other switch and returns without
        /// starting the application.
        /// </summary>
        [CommandLineSwitch("smtpConfig")]
        public bool SmtpConfig
        {
            get
            {
                return m_smtpConfig;
            }
            set
            {
                m_smtpConfig = value;
            }
        }
        #endregion ========== Properties ==========
        // ****************************************************************************************
        // Runner
        // ****************************************************************************************
        #region ========== Runner ==========
        internal void Run()
        {
            try
            {
                // Checked first, so this switch overrides every other switch given with it.
                if (m_smtpConfig)
                {
                    RunSmtpConfig();
                    return;
                }

                if (m_queueviewer)
                {
                    // If an instance window already exists, it is sent a message to show its
                    // viewer instead of a second application being started here.
                    if (MainForm.IsRunning())
                    {
                        MainForm.OpenViewer();
                    }
                    else
                    {
                        // No instance is running, so this process becomes the instance and opens
                        // the viewer at startup.
                        RunApplication(true);
                    }
                }
                else
                {
                    RunApplication(false);
                }
            }
            catch (QueuedTaskException e)
            {
                UiUtilities.ShowMessage(
                    null,
                    e.Message,
                    null,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        private void RunApplication(bool openViewer)
        {
            AppContextBase context = null;

            context = CreateAppContext();

            // Queue Viewer
            AppContextBase.ReqMsgBase connect;
            // The viewer opens when it was requested or when the context reports no service.
            // Example: openViewer false and HasService false still opens the viewer.
            if ((true == openViewer)
                || (false == context.HasService))
            {
                var viewer =
                    context.OpenViewer(null);
                // Without -nostart the start argument is true; with it, the start argument is
                // false.
                connect = new AppContextBase.ReqMsgConnect(context, !m_noStart, viewer);
            }
            // Tray Icon only
            else
            {
                connect = new AppContextBase.ReqMsgConnect(context, !m_noStart);
            }
            // The request is passed as its own async state so that ConnectAsyncCallback can
            // recover it and reach its context.
            connect.BeginProcess(
                new AsyncCallback(this.ConnectAsyncCallback),
                connect);

            // Blocks here running the message loop with the context as its owner; the connect
            // request finishes asynchronously while the loop runs.
            Application.Run(context);
        }

        private void ConnectAsyncCallback(IAsyncResult result)
        {
            AppContextBase.ReqMsgBase req = (AppContextBase.ReqMsgBase)result.AsyncState;
            // The static AsyncCallback call returns whether the connect succeeded; on success an
            // open viewer refreshes its list.
            if (AppContextBase.ReqMsgConnect.AsyncCallback(result))
            {
                // Update the list on Queue Viewer
                QueueViewer viewer = req.Context.QueueViewer;
                if (null != viewer)
                {
                    viewer.UpdateList();
                }
            }
            else
            {
                // On failure only a non-client context queues an exit request; a client context
                // keeps running.
                if (false == req.Context.IsClient)
                {
                    AppContextBase.ReqMsgExit exit = new AppContextBase.ReqMsgExit(req.Context);
                    exit.BeginProcess();
                }
            }
        }

        private AppContextBase CreateAppContext()
        {
            // The explicit switches win in the order server, client, local; only when none of them
            // is set does the configured service type decide.
            AppContextBase context = null;

            // If "-server" option is specified, run as Server.
            if (m_server)
            {
                context = new AppContextServer();
            }
            // If "-client" option is specified, run as Client.
            else if (m_client)
            {
                context = new AppContextClient();
            }
            // If "-local" option is specified, run as Local process.
            else if (m_local)
            {
                context = new AppContextLocal();
            }
            else
            {
                // ServiceType.LocalProcess runs the service in this process; the other listed types
                // connect as a client.
                switch (QueuedTaskConfiguration.ServiceType)
                {
                    case ServiceType.LocalProcess: // as local process
                        context = new AppContextLocal();
                        break;

                    case ServiceType.LocalService:
                    case ServiceType.RemoteUserProcess:
                    case ServiceType.RemoteWindowsService:
                        context = new AppContextClient();
                        break;
                }
            }

            return context;
        }

        // ****************************************************************************************
        // RunSmtpConfig
        // ****************************************************************************************
        private void RunSmtpConfig()
        {
        }
        #endregion ========== Runner ==========
    }
    #endregion // class CommandLine
}
