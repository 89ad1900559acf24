/*
 * Drives a navigator pane built on an Infragistics explorer bar, whose items stand for
 * method-editing tasks. SetupTasks must run first: it subscribes to events on the presentation
 * state, has the toolbar manager build the groups and items, then applies styles and
 * mode-dependent item states. After that, analysis-mode changes re-run SetToolState. Task changes
 * move the highlight from the previous task's item to the new one, with keys looked up through
 * ExpItemKeyFactoryFrom. The first paint, or an earlier task change, seeds the highlight and
 * captures the colour used later to restore items, and Dispose detaches the handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win;

using Agilent.MassMelvavelmetry.Icpms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// NavigatorPane UI Control
    /// </summary>
    public class MethodTasksControl : UltraExplorerBar
    {
        private const string CatBase = "MethodTasksControl";
        /// <summary>
        /// Trace categories attached to the enter and finish messages written by the analysis-mode
        /// handler.
        /// </summary>
        private const string CatEnter = "[Enter]" + CatBase;
        private const string CatFinish = "[Finish]" + CatBase;

        private ControlHelpMap m_helpMap;
        private PresentationState m_state;
        /// <summary>
        /// Taken from m_state in SetupTasks; its task-change event drives the item highlight.
        /// </summary>
        private EditMethodState m_methodState;
        /// <summary>
        /// Task whose item is currently highlighted; on the next change its item gets
        /// m_defaultBackColor and normal weight again.
        /// </summary>
        private MethodEditTaskMode m_mode;
        private Color m_defaultBackColor;
        private Color TaskHightLightColor;

        /// <summary>
        /// True until the first pass of _EditMethodTaskChangeInfo; it gates the colour capture
        /// there and the seeding call in OnPaint.
        /// </summary>
        private bool m_initialize = true;

        #region constructors
        public MethodTasksControl()
            : base()
        {
            InitializeComponent();
            // Color is a value type, so the highlight colour is copied once here and later changes
            // to the configured value don't reach an existing control.
            TaskHightLightColor = MethodTableConfiguration.TaskHighLightColor;
        }
        ~MethodTasksControl()
        {
        }
        #endregion

        #region Initialize Methods
        protected override void Dispose(bool disposing)
        {
            // Handlers are removed only on managed disposal. A new delegate with the same target
            // and method matches the one added in SetupTasks, so each -= detaches it. The null
            // checks cover a control disposed before SetupTasks ran.
            if (disposing)
            {
                if (m_state != null)
                {
                    m_state.MethodEditingEnding -= new EventHandler(OnMethodEditingEnding);
                    m_state.AnalysisModeChanged -= new EventHandler<AnalysisModeChangeEventArgs>(OnAnalysisModeChanged);
                    m_state = null;
                }
                if (m_methodState != null)
                {
                    m_methodState.EditMethodTaskChangeInfo -= new EventHandler<EditMethodTaskModeChangeInfoEventArgs>(OnEditMethodTaskChangeInfo);
                    m_methodState = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        public void SetupTasks(ToolbarsManagerBase toolbarsMgr, ExplorerBarDefinition definition, Assembly assembly, ResourceManager resourceMgr, PresentationState state, string analysisMode)
        {
            // state must be non-null, since its EditMethodState is read and subscribed to at once.
            // SetToolState runs after SetupExplorerBar because it looks up items by key that the
            // definition creates.
            m_state = state;
            m_state.MethodEditingEnding += new EventHandler(OnMethodEditingEnding); ;
            m_methodState = m_state.EditMethodState;
            m_methodState.EditMethodTaskChangeInfo += new EventHandler<EditMethodTaskModeChangeInfoEventArgs>(OnEditMethodTaskChangeInfo);
            m_state.AnalysisModeChanged += new EventHandler<AnalysisModeChangeEventArgs>(OnAnalysisModeChanged);

            toolbarsMgr.SetupExplorerBar(this,
                                         definition,
                                         resourceMgr);
            SetupStyles();
            SetToolState(analysisMode);
        }

        private void OnAnalysisModeChanged(object sender, AnalysisModeChangeEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "Enter - OnAnlysisModeChanged", CatEnter);
            SetToolState(e.NewAnalysisMode);
            Trace.WriteLineIf(ts.TraceVerbose, "Finish - OnAnlysisModeChanged", CatFinish);
        }
        /// <summary>
        /// A null or empty mode is treated as cell tuning, so the standard-data-file item ends up
        /// hidden.
        /// </summary>
        private void SetToolState(string analysisMode)
        {
            if (string.IsNullOrEmpty(analysisMode))
            {
                analysisMode = AnalysisMode.CellTuningMode.ToString();
            }
            ExplorerBarItemState state = new ExplorerBarItemState();
            UltraExplorerBarItem item = this.GetItemByKey("Method.OpenStandardDataFile");
            state.Item = item;
            // Worked cases: "QuantitativeAnalysisMode" gives visible with a separator,
            // "Chromatogram" gives visible without one, and cell tuning gives hidden without one.
            state.Visible = analysisMode != AnalysisMode.CellTuningMode.ToString();
            if (state.Visible &&
                (analysisMode == AnalysisMode.QuantitativeAnalysisMode.ToString()))
            {
                if (!state.AddSeparator)
                {
                    state.AddSeparator = true;
                }
            }
            else
            {
                if (state.AddSeparator)
                {
                    state.AddSeparator = false;
                }
            }

            state = new ExplorerBarItemState();
            item = this.GetItemByKey("Method.IntegrationParametersSetup");
            state.Item = item;
            // The integration-parameters item is visible, with a separator, only in Chromatogram
            // mode.
            state.Visible = analysisMode == AnalysisMode.Chromatogram.ToString();
            if (state.Visible)
            {
                if (!state.AddSeparator)
                {
                    state.AddSeparator = true;
                }
            }
            else
            {
                if (state.AddSeparator)
                {
                    state.AddSeparator = false;
                }
            }
        }
        private void OnMethodEditingEnding(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns null when no group has this key, and also when the group does not implement
        /// IExplorerBarGroup, because of the as cast.
        /// </summary>
        public IExplorerBarGroup GetGroup(string id)
        {
            if (!Groups.Exists(id))
            {
                return null;
            }
            UltraExplorerBarGroup g = Groups[id];
            return g as IExplorerBarGroup;
        }

        private void SetupStyles()
        {
            string t;
            UltraExplorerBarStyle exBarStyle = UltraExplorerBarStyle.Toolbox;
            // Configured names go through Enum.Parse, which here is case-sensitive and also
            // accepts numeric strings. A null or unparsable value keeps the Toolbox default, and
            // the parse exception is swallowed.
            t = UIConfiguration.NavigatorPaneStyle;
            if (t != null)
            {
                try
                {
                    exBarStyle = (UltraExplorerBarStyle)(Enum.Parse(typeof(UltraExplorerBarStyle), t));
                }
                catch
                {
                }
            }
            this.Style = exBarStyle;
            UltraExplorerBarViewStyle exBarViewStyle = UltraExplorerBarViewStyle.Office2007;
            // Same rule as the style: a missing or bad view-style name leaves Office2007.
            t = UIConfiguration.NavigatorPaneViewStyle;
            if (t != null)
            {
                try
                {
                    exBarViewStyle = (UltraExplorerBarViewStyle)(Enum.Parse(typeof(UltraExplorerBarViewStyle), t));
                }
                catch
                {
                }
            }
            this.ViewStyle = exBarViewStyle;
            this.UseLargeGroupHeaderImages = DefaultableBoolean.True;
            this.GroupSettings.Style = GroupStyle.SmallImages;
            this.GroupSettings.UseMnemonics = DefaultableBoolean.True;
            this.GroupSettings.AllowItemDrop = DefaultableBoolean.False;
            this.GroupSettings.AllowEdit = DefaultableBoolean.False;
            this.GroupSettings.AllowDrag = DefaultableBoolean.False;
            this.GroupSettings.ShowExpansionIndicator = DefaultableBoolean.False;
            (this.GroupSettings.AppearancesSmall.Appearance.BackColor) = System.Drawing.SystemColors.Window;
            (this.GroupSettings.AppearancesSmall.Appearance.ForeColor) = System.Drawing.SystemColors.WindowText;
            this.ItemSettings.Style = ItemStyle.Button;
            this.ItemSettings.AllowDragMove = ItemDragStyle.None;
            this.ItemSettings.AllowDragCopy = ItemDragStyle.None;
            this.ItemSettings.AllowEdit = DefaultableBoolean.False;
            this.AllowDrop = false;

            this.ShowDefaultContextMenu = false;

            // Only a definition that includes the advanced-tasks group gets its two-colour header
            // from MethodTableConfiguration.
            if (this.Groups.Exists("Method.AdvancedTasks"))
            {
                UltraExplorerBarGroup g = this.Groups["Method.AdvancedTasks"];
                g.Settings.AppearancesSmall.HeaderAppearance.BackColor = MethodTableConfiguration.AdvanceTaskHeaderColor1;
                g.Settings.AppearancesSmall.HeaderAppearance.BackColor2 = MethodTableConfiguration.AdvanceTaskHeaderColor2;
            }
        }


        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            // At the first paint the analysis-method task is highlighted. This is skipped if a
            // task-change event has already run the first pass, since that pass clears
            // m_initialize.
            if (m_initialize)
            {
                _EditMethodTaskChangeInfo(MethodEditTaskMode.AnalysisMethod);
            }
        }
        #endregion
        #region OnEditMethodTaskChangeInfo Methods
        private void OnEditMethodTaskChangeInfo(object sender, EditMethodTaskModeChangeInfoEventArgs e)
        {
            _EditMethodTaskChangeInfo(e.NewMethodEditTaskMode);
        }

        private void _EditMethodTaskChangeInfo(MethodEditTaskMode mode)
        {
            // Modes that ExpItemKeyFactoryFrom does not map give an empty key.
            string t = ExpItemKeyFactoryFrom(mode);
            ExplorerBarItemState state = new ExplorerBarItemState();
            UltraExplorerBarItem item = this.GetItemByKey(t);
            state.Item = item;
            if (m_initialize)
            {
                // On the first call the item's unhighlighted back colour is captured so it can be
                // restored later.
                // A task without an item in the list (InternalStdSetup, which OpenMethodHelper
                // sets) highlights none.
                if (item != null)
                    m_defaultBackColor = state.BackColor;
                // Also on the first pass, the Exit item is set to bold.
                ExplorerBarItemState exitState = new ExplorerBarItemState();
                UltraExplorerBarItem exitItem = this.GetItemByKey("Method.Exit");
                if (exitItem != null)
                {
                    exitState.Item = exitItem;
                    exitState.TextBold = true;
                }
            }
            // The new task's item is styled first, then the same state object is pointed at the
            // previous task's item to restore it.
            if (item != null)
            {
                state.BackColor = this.TaskHightLightColor;
                state.TextBold = true;
            }
            // On the first pass there is no previous item to restore. Example: a change from
            // AnalyteList to QCParameters highlights "Method.QCParameters", then restores
            // "Method.AnalyteList" to m_defaultBackColor and normal weight.
            item = m_initialize ? null : this.GetItemByKey(ExpItemKeyFactoryFrom(m_mode));
            if (item != null)
            {
                state.Item = item;
                state.BackColor = m_defaultBackColor;
                state.TextBold = false;
            }
            // Recording the mode and clearing the flag last means the next call restores this item
            // and skips the colour capture.
            m_mode = mode;
            m_initialize = false;
        }
        #endregion
        /// <summary>
        /// Maps each listed task mode to the key of its explorer-bar item. Any mode not listed
        /// returns string.Empty.
        /// </summary>
        private string ExpItemKeyFactoryFrom(MethodEditTaskMode mode)
        {
            string r = string.Empty;
            switch (mode)
            {
                case MethodEditTaskMode.FullQuantParameters:
                    r = "Method.FullQuant";
                    break;
                case MethodEditTaskMode.IntegrationParameters:
                    r = "Method.IntegrationParametersSetup";
                    break;
                case MethodEditTaskMode.AnalyteList:
                    r = "Method.AnalyteList";
                    break;
                case MethodEditTaskMode.AnalysisMethod:
                    r = "Method.AnalysisMethod";
                    break;
                case MethodEditTaskMode.QCParameters:
                    r = "Method.QCParameters";
                    break;
                case MethodEditTaskMode.SemiQuantParams:
                    r = "Method.SemiQuant";
                    break;
                case MethodEditTaskMode.IsotopeRatio:
                    r = "Method.IsotopeRatio";
                    break;
                case MethodEditTaskMode.IsotopeDilution:
                    r = "Method.IsotopeDilution";
                    break;
                case MethodEditTaskMode.QuantFQOutlierParams:
                    r = "Method.FullQuantOutlier";
                    break;
                case MethodEditTaskMode.WorklistActions:
                    r = "Method.WorklistActions";
                    break;
            }
            return r;
        }
    }
}
