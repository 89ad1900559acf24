/*
 * Hosts the parameter-editing controls that a settings item names, and reports which of the
 * Default, Reset, Save and Run actions the current data allows. The host passes data items to
 * AddItem, UpdateItem and DeleteItem. DisplayDataItem then creates each named IParamControl by
 * reflection, or reuses one from a cache, and lays the controls out. One control is placed
 * directly on this UserControl, and several are placed one per TabPage. It then hands each control
 * its parameter sets. Change and indicator events from the controls recompute the button flags and
 * tab icons. The host reads the flags through the button properties and calls the On*Button_Click
 * handlers, which reload the controls or raise ButtonPressedEvent.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// User Interface for editing the ParameterSets contained in a ISettingsEditorItem object.
    /// </summary>
    /// <see cref="ISettingsEditorItem"/>
    public class SettingsEditor : UserControl, IUIUpdateDisplay, IUISettingsDisplay
    {
        #region Member Data
        /// <summary>
        /// The item now on display. Its ItemID decides whether a later display request reselects
        /// the same item, which keeps the current controls and tab, or starts a new selection,
        /// which rebuilds the display. It is null whenever ClearDisplay has run.
        /// </summary>
        private IDataItem m_DataItem;
        /// <summary>
        /// DataObj of m_DataItem seen as ISettingsEditorItem. It supplies the control class names,
        /// tab names, help ids, parameter sets and run-button data, and it is cleared together with
        /// m_DataItem.
        /// </summary>
        private ISettingsEditorItem m_SettingsItem;
        /// <summary>
        /// Set only by CreateTabbedDisplay, when an item has more than one control. In the
        /// single-control layout it stays null, and every tab-related method checks for that.
        /// </summary>
        private TabControl m_TabControl;

        /// <summary>
        /// The only item type AddItem and UpdateItem respond to. Items of any other type return
        /// before any display work.
        /// </summary>
        private ItemType m_myItemType = ItemType.SettingsEditor;

        /// <summary>
        /// Parallel to m_CurrentUserControls: slot i holds the same object, seen once as
        /// IParamControl and once as UserControl. An empty array rather than null means nothing is
        /// shown, and HasData reads it that way.
        /// </summary>
        private IParamControl[] m_CurrentParamControls = new IParamControl[0];
        private UserControl[] m_CurrentUserControls = new UserControl[0];
        /// <summary>
        /// Every param control created so far, keyed by class name plus position. For example,
        /// class name "P" in slot 1 gives key "P1". Entries are never removed, so a revisited item
        /// reuses its controls and their existing event subscriptions.
        /// </summary>
        private Dictionary<string, IParamControl> m_AllIParamControls = new Dictionary<string, IParamControl>();

        /// <summary>
        /// Last selected tab index for each TitleName. A settings item that is displayed again
        /// reopens on the tab the user left.
        /// </summary>
        private Dictionary<string, int> m_SettingsItemLastTabIndex = new Dictionary<string, int>();

        /// <summary>
        /// The four button flags and the run text are written only by UpdateButtonStates. The host
        /// reads them through the public properties.
        /// </summary>
        private bool m_defaultButton_Enabled;
        private bool m_resetButton_Enabled;
        private bool m_saveButton_Enabled;
        private bool m_runButton_Enabled;
        /// <summary>
        /// Either "Disabled" or the run button names, one per line, set by UpdateButtonStates.
        /// </summary>
        private string m_runButton_Text = string.Empty;

        /// <summary>
        /// Receives a help keyword per control from InitializeOurHelp. HelpNamespace sets the help
        /// file it refers to.
        /// </summary>
        private HelpProvider m_helpProvider;
        /// <summary>
        /// Icons are stored under resource-string keys. UpdateTabIconDisplay selects them by the
        /// same keys through TabPage.ImageKey, so the keys must match.
        /// </summary>
        private ImageList m_imageList;
        private IContainer components;
        private ToolTip toolTip1;
        /// <summary>
        /// Gates the start, finish and caught-exception trace lines written by most methods.
        /// </summary>
        private static TraceSwitch ts = new TraceSwitch("SettingsEditor", "Settings editor host window");

        /// <summary>
        /// One shared menu with no items added here. SetRightClickMenu gives it to text boxes and
        /// combo boxes, which replaces their built-in edit menu.
        /// </summary>
        private ContextMenu m_rightClickMenu = new ContextMenu();

        #endregion
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public SettingsEditor() : base()
        {
            // Builds the designer parts first, then puts the editor in the empty state.
            // ClearDisplay does not touch the help provider, so creating it afterwards is fine.
            this.InitializeComponent();
            ClearDisplay();

            m_helpProvider = new HelpProvider();
            m_imageList = new ImageList();
            // The three keys added here are the ones UpdateTabIconDisplay assigns to tab pages for
            // error, warning and change states.
            m_imageList.Images.Add(Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.String_erroricon, Properties.Resources.erroricon);
            m_imageList.Images.Add(Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.String_warningicon, Properties.Resources.warningicon);
            m_imageList.Images.Add(Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.String_changeicon, Properties.Resources.changeicon);
        }
        #endregion
        /// <summary>
        /// The HelpNamespace to be used when setting the UserControls help information.
        /// </summary>
        public string HelpNamespace
        {
            // The property is write-only; the value goes straight to the shared HelpProvider.
            set
            {
                m_helpProvider.HelpNamespace = value;
            }
        }

        #region Private Methods
        /// <summary>
        /// Removes all displayed controls and forgets the currently displayed settings item.
        /// </summary>
        private void ClearDisplay()
        {
            // Removes the hosted controls from this control and forgets the current item. It
            // leaves m_AllIParamControls and m_SettingsItemLastTabIndex untouched, so cached
            // controls and remembered tabs survive a clear.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                Controls.Clear();
                m_TabControl = null;
                m_SettingsItem = null;
                m_DataItem = null;
                m_CurrentParamControls = new IParamControl[0];
                m_CurrentUserControls = new UserControl[0];
                // With empty arrays, HasChanges returns false and HasAnyErrors returns false, and
                // m_DataItem is null. Every button flag therefore ends up false.
                UpdateButtonStates(false);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Display the selected DataItems. Abort if this object does not contain any data.
        /// </summary>
        /// <param name="dataItem">The data to display.</param>
        /// <param name="dataAction">The action that caused the display request.</param>
        private void DisplayDataItem(IDataItem dataItem, DataAction dataAction)
        {
            // Builds or refreshes the display for one data item. On a new ItemID it clears the
            // display, creates or reuses the controls and lays them out. On the same ItemID it
            // keeps the controls and notes the open tab. It then restores a tab and, for new
            // selections or data-changing actions, reloads the parameter sets. It finishes by
            // refreshing buttons and icons.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Paired with ResumeLayout in the finally block, which also runs on the early
                // returns and on exceptions.
                SuspendLayout();

                TabPage lastSelectedTab = null;
                bool reinitializeImpact = false;
                // ItemAdded, ChangedDataObject and Replace mark the parameter sets for reload and
                // then fall into Refresh. ChangedHighlight continues only for a highlighted item.
                // Any other action returns without changing the display.
                switch (dataAction)
                {
                    case DataAction.ItemAdded:
                    case DataAction.ChangedDataObject:
                    case DataAction.Replace:
                        reinitializeImpact = true;
                        goto case DataAction.Refresh;
                    case DataAction.ChangedHighlight:
                        if (dataItem.DisplayPreferences.Highlighted == false)
                        {
                            return;
                        }
                        goto case DataAction.Refresh;
                    case DataAction.Refresh:
                        bool newSelection = false;

                        // Same ItemID as the item on display: a reselection. Only the open tab is
                        // remembered, so it can be reselected below after the refresh.
                        if ((m_DataItem != null) && (m_DataItem.ItemID == dataItem.ItemID))
                        {
                            if (m_TabControl != null)
                            {
                                lastSelectedTab = m_TabControl.SelectedTab;
                            }
                        }
                        else
                        {
                            // Must run before the assignments below, because ClearDisplay sets
                            // m_DataItem and m_SettingsItem to null.
                            ClearDisplay();
                            newSelection = true;

                            m_DataItem = dataItem;
                            m_SettingsItem = dataItem.DataObj as ISettingsEditorItem;
                            this.Text = m_SettingsItem.DisplayName;

                            // Both arrays are sized to the number of class names, and slot i is
                            // filled from the i-th name.
                            int count            = m_SettingsItem.UIParamControlClassNames.Length;
                            m_CurrentParamControls = new IParamControl[count];
                            m_CurrentUserControls  = new UserControl[count];

                            int index = 0;
                            foreach (string paramControlClassName in m_SettingsItem.UIParamControlClassNames)
                            {
                                // The position is part of the key, so the same class listed twice
                                // gets two separate control instances, for example "P0" and "P1".
                                string key = paramControlClassName + index.ToString();
                                if (m_AllIParamControls.ContainsKey(key))
                                {
                                    // We have this one in our dictionary, reuse
                                    IParamControl iParamControl = m_AllIParamControls[key];
                                    UserControl userControl      = iParamControl as UserControl;
                                    m_CurrentParamControls[index] = iParamControl;
                                    m_CurrentUserControls[index]  = userControl;
                                    // A reused control is only repositioned. Its event handlers
                                    // and context menus were attached when it was created, so
                                    // attaching them again here would call every handler twice.
                                    userControl.Location = new Point(4, 4);
                                }
                                else
                                {
                                    // We do not have this one, need to create.
                                    Type pCType = null;
                                    try
                                    {
                                        // A failed lookup and a null result take the same path
                                        // below: the display is cleared and
                                        // MissingAttributeException names the class.
                                        pCType = CoreUtilities.GetTypeInfo(paramControlClassName);
                                    }
                                    catch
                                    {
                                        ClearDisplay();
                                        pCType = null;
                                    }
                                    if (pCType == null)
                                    {
                                        ClearDisplay();
                                        throw new MissingAttributeException("SettingsEditor", paramControlClassName);
                                    }

                                    IParamControl iParamControl = null;
                                    try
                                    {
                                        // The type needs a public parameterless constructor. A
                                        // type that builds but is not an IParamControl gives null
                                        // through "as" and is treated as a failure.
                                        iParamControl = Activator.CreateInstance(pCType) as IParamControl;
                                    }
                                    catch
                                    {
                                        iParamControl = null;
                                    }

                                    if (iParamControl == null)
                                    {
                                        ClearDisplay();
                                        throw new MissingAttributeException("SettingsEditor", paramControlClassName);
                                    }

                                    // A control enters the cache and gets its change subscription
                                    // only after it was created successfully. This happens once
                                    // per key.
                                    m_AllIParamControls.Add(key, iParamControl);
                                    iParamControl.PartialDataChangeEvent += new ParamControlPartialDataEventHandler(OnParamControl_PartialDataChangeEvent);
                                    m_CurrentParamControls[index] = iParamControl;

                                    UserControl userControl = iParamControl as UserControl;
                                    m_CurrentUserControls[index] = userControl;
                                    userControl.Location = new Point(4, 4);
                                    // Mouse and key handlers are attached to the control, so a
                                    // right click or Enter over the control reaches OnMouseDown
                                    // and OnKeyDown.
                                    userControl.MouseDown += this.OnMouseDown;
                                    userControl.KeyDown += this.OnKeyDown;
                                    userControl.BorderStyle = BorderStyle.None;

                                    // Only controls implementing IIndicatorIcon can report icon
                                    // changes. UpdateTabIconDisplay later reads these messages for
                                    // every tabbed control.
                                    if (iParamControl is IIndicatorIcon)
                                    {
                                        IIndicatorIcon iIndicatorIcon = (IIndicatorIcon)iParamControl;
                                        iIndicatorIcon.IndicatorIconChangeEvent += new EventHandler(OnParamControl_IndicatorIconChangeEvent);
                                    }

                                    // Walks the new control's whole child tree once. Reused
                                    // controls keep the menus set at this point.
                                    SetRightClickMenu(userControl);
                                }
                                index++;
                            }

                            // See if we successfully created the IParamControls
                            if (count == 0)
                            {
                                // SettingsItem chose to have no IParamControls.
                                m_CurrentParamControls = new IParamControl[0];
                            }
                            else if (count != index)
                            {
                                // Shows the resource message filled in with the item's display
                                // name, then empties the display.
                                string message = string.Format(CultureInfo.CurrentUICulture, Properties.Resources.String_UIParamControlFailed, m_SettingsItem.DisplayName);
                                MessageBox.Show(message);
                                ClearDisplay();
                            }
                            else if (index == 1)
                            {
                                // handle simple case of one control, no Tabs needed
                                AutoScroll = true;
                                // With one control no TabControl is created, so m_TabControl stays
                                // null. AutoScroll on this control lets a control larger than the
                                // editor scroll.
                                m_CurrentUserControls[0].Parent = this;
                                Controls.Add(m_CurrentUserControls[0]);
                                m_CurrentUserControls[0].Focus();
                                // Help strings are optional here, as in the tabbed path, so
                                // HelpStrings[0] is read only when the item supplies one.
                                if (m_SettingsItem.HelpStrings.Length > 0)
                                {
                                    InitializeOurHelp(m_CurrentUserControls[0], m_SettingsItem.HelpStrings[0]);
                                }
                            }
                            else
                            {
                                // Each TabPage scrolls by itself, so scrolling on this control is
                                // turned off to avoid two sets of scroll bars.
                                AutoScroll = false;
                                CreateTabbedDisplay();
                            }
                        }

                        // Get this second type of selection (previously selected item is reselected). Go back to last tab you were on
                        if (m_TabControl != null)
                        {
                            // A reselected item returns to the tab that was open before the
                            // refresh. Controls[0] is the param control, because
                            // AddPageToTabControl adds only that control to a page.
                            if (lastSelectedTab != null)
                            {
                                m_TabControl.SelectedTab = lastSelectedTab;
                                lastSelectedTab.Controls[0].Focus();
                            }
                            else
                            {
                                // For a new selection, a stored index is used only if it is still
                                // in range. For example, a stored 3 with only 2 tabs is replaced
                                // by the current index, which is 0 on a fresh tab control. Setting
                                // SelectedIndex also raises TabControl_SelectedIndexChanged, which
                                // stores the same value.
                                if (m_SettingsItemLastTabIndex.ContainsKey(m_SettingsItem.TitleName))
                                {
                                    if (m_SettingsItemLastTabIndex[m_SettingsItem.TitleName] < m_TabControl.TabCount)
                                    {
                                        m_TabControl.SelectedIndex = m_SettingsItemLastTabIndex[m_SettingsItem.TitleName];
                                    }
                                    else
                                    {
                                        // we have switched out tabs since the last time we visited, so change index to reflect the tab we're resetting to the first one
                                        m_SettingsItemLastTabIndex[m_SettingsItem.TitleName] = m_TabControl.SelectedIndex;
                                    }
                                }
                                else
                                {
                                    // First visit of this TitleName: the current index is recorded
                                    // as its starting tab.
                                    m_SettingsItemLastTabIndex.Add(m_SettingsItem.TitleName, m_TabControl.SelectedIndex);
                                }

                                lastSelectedTab = m_TabControl.SelectedTab;
                                lastSelectedTab.Controls[0].Focus();
                            }
                        }

                        // A plain Refresh, or a highlight change on the same item, skips this
                        // block, so values the user has edited but not saved stay in the controls.
                        if ((newSelection == true) || (reinitializeImpact == true))
                        {
                            // If the number of control classes differs from the number of
                            // PSetUseKeyNameLists, every control gets all of PSets. Otherwise
                            // control i gets PSetSortedLists[i]. For example, with three classes
                            // and three lists, control 1 receives list 1 as an array.
                            if (m_SettingsItem.UIParamControlClassNames.Length != m_SettingsItem.PSetUseKeyNameLists.Count)
                            {
                                // Pset constraints that span ParamControl select the entire PSet
                                foreach (IParamControl pc in m_CurrentParamControls)
                                {
                                    try
                                    {
                                        if (pc is IIndicatorIcon)
                                        {
                                            ((IIndicatorIcon)pc).IndicatorIconChangeEvent -= OnParamControl_IndicatorIconChangeEvent;
                                        }

                                        // The indicator handler is detached around this
                                        // assignment, so icon events raised while the sets load do
                                        // not each redraw the tabs. UpdateTabIconDisplay runs once
                                        // at the end instead.
                                        pc.ParameterSets = m_SettingsItem.PSets;

                                        if (pc is IIndicatorIcon)
                                        {
                                            ((IIndicatorIcon)pc).IndicatorIconChangeEvent += OnParamControl_IndicatorIconChangeEvent;
                                        }
                                    }
                                    catch
                                    {
                                        // A control that rejects its parameter sets leaves the
                                        // display empty before the exception propagates.
                                        ClearDisplay();
                                        throw;
                                    }
                                }
                            }
                            else
                            {
                                // Pset constraints limited to a single ParamControl; use filtered constraints
                                for (int pcIdx = 0; pcIdx < m_CurrentParamControls.Length; pcIdx++)
                                {
                                    IParamControl pc = m_CurrentParamControls[pcIdx];
                                    if (pc is IIndicatorIcon)
                                    {
                                        ((IIndicatorIcon)pc).IndicatorIconChangeEvent -= OnParamControl_IndicatorIconChangeEvent;
                                    }

                                    // Control i receives only the sets in list i, with the same
                                    // detach and reattach of the indicator handler as in the
                                    // branch above.
                                    pc.ParameterSets = m_SettingsItem.PSetSortedLists[pcIdx].ToArray();

                                    if (pc is IIndicatorIcon)
                                    {
                                        ((IIndicatorIcon)pc).IndicatorIconChangeEvent += OnParamControl_IndicatorIconChangeEvent;
                                    }
                                }
                            }
                        }

                        // Passing false queries every control for changes and errors, so the flags
                        // reflect the sets just loaded.
                        UpdateButtonStates(false);
                        UpdateTabIconDisplay();
                        break;
                    default: // We don't use these type of DataActions
                        return;
                }
            }
            catch (MissingAttributeException ex)
            {
                // Both catch blocks only trace the message and rethrow the exception unchanged to
                // the caller.
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
            finally
            {
                // Resuming with a layout pass applies all control additions made while layout was
                // suspended.
                ResumeLayout(true);
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Need to make tab control icons from ParamControl icons
        /// </summary>
        private void CreateTabbedDisplay()
        {
            // Creates a TabControl that fills the editor and gives it one page per current user
            // control. The tab names must match the controls one for one, and the help strings
            // must be either empty or one per control. Tab selection changes are routed to
            // TabControl_SelectedIndexChanged.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                m_TabControl = new TabControl();
                m_TabControl.SuspendLayout();
                m_TabControl.Dock = DockStyle.Fill;
                m_TabControl.Name = "m_TabControl";
                // Set before any page exists; the first page added becomes the selected one.
                m_TabControl.SelectedIndex = 0;
                m_TabControl.ImageList = m_imageList;
                // Multiline keeps every tab header visible when there are too many to fit on one
                // row.
                m_TabControl.Multiline = true;
                m_TabControl.SizeMode = TabSizeMode.FillToRight;
                m_TabControl.MouseDown += this.OnMouseDown;
                m_TabControl.KeyDown += this.OnKeyDown;
                m_TabControl.SelectedIndexChanged += this.TabControl_SelectedIndexChanged;

                // The TabControl is added to this control before the validation and page creation
                // that follow.
                Controls.Add(m_TabControl);

                int index = 0;
                // The display names are indexed by the same position as the controls, so three
                // controls need exactly three names.
                if (m_SettingsItem.UIParamControlClassDisplayNames.Length != m_CurrentUserControls.Length)
                {
                    throw new MissingAttributeException("SettingsEditor", "UIParamControlClassDisplayNames mismatch");
                }

                // Help strings are optional. When present they are indexed per control, so 2
                // strings for 3 controls is rejected, while 0 strings is allowed.
                if (m_SettingsItem.HelpStrings.Length > 0 && (m_SettingsItem.HelpStrings.Length != m_CurrentUserControls.Length))
                {
                    throw new MissingAttributeException("SettingsEditor", "HelpIdStrings mismatch");
                }

                foreach (UserControl userControl in m_CurrentUserControls)
                {
                    string controlName = m_SettingsItem.UIParamControlClassDisplayNames[index];
                    // An empty display name falls back to the control's Name as the tab text.
                    if (controlName.Length == 0)
                    {
                        controlName = userControl.Name;
                    }
                    string helpIdString = string.Empty;
                    if (m_SettingsItem.HelpStrings.Length > 0)
                    {
                        helpIdString = m_SettingsItem.HelpStrings[index];
                    }
                    AddPageToTabControl(index, userControl.Name, controlName, userControl, helpIdString);
                    index++;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        
        /// <summary>
        /// Generates the name and displayed text of a new TabPage; dynamically adds it to the m_TabControl.
        /// </summary>
        private void AddPageToTabControl(int index, string name, string text, UserControl userControl, string helpIdString)
        {
            // Fills one page with one user control and appends it to m_TabControl. The page keeps
            // its layout suspended here. Resume later resumes every tab page's layout.
            TabPage tabPage = new TabPage();
            tabPage.SuspendLayout();
            // AutoScroll on the page lets a param control larger than the page scroll inside it.
            tabPage.AutoScroll = true;
            tabPage.TabIndex = index;
            tabPage.Name = name;
            tabPage.Text = text;
            tabPage.Padding = new Padding(3);
            tabPage.MouseDown += this.OnMouseDown;

            tabPage.Controls.Add(userControl);
            m_TabControl.Controls.Add(tabPage);
            // Both the page and the control get the same help id. An empty id leaves both without
            // help.
            InitializeOurHelp(tabPage, helpIdString);
            InitializeOurHelp(userControl, helpIdString);
        }
        
        /// <summary>
        /// Shows one icon and tooltip per tab, taken from the matching param control's messages. An
        /// error takes priority over a warning, and a warning over a change. For example, a control
        /// with both a warning and a change message shows the warning icon with the warning text. A
        /// control with no messages gets no icon.
        /// </summary>
        private void UpdateTabIconDisplay()
        {
            // In the single-control layout there are no tabs to decorate.
            if (m_TabControl == null)
            {
                return;
            }
            try
            {
                // Tab i is assumed to belong to control i, so differing counts empty the display
                // and throw.
                if (m_CurrentParamControls.Length != m_TabControl.TabCount)
                {
                    ClearDisplay();
                    throw new ArgumentException("Tab display count not match UIControl display count.");
                }

                int tabPageIndex = 0;
                foreach (IParamControl paramControl in m_CurrentParamControls)
                {
                    // The result of the cast is read directly, so every control shown in tabs must
                    // implement IIndicatorIcon.
                    IIndicatorIcon iIndicatorIcon = paramControl as IIndicatorIcon;

                    TabPage tabPage = m_TabControl.TabPages[tabPageIndex];
                    if (iIndicatorIcon.ErrorMessage.Length > 0)
                    {
                        tabPage.ImageKey = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.String_erroricon;
                        tabPage.ToolTipText = iIndicatorIcon.ErrorMessage;
                    }
                    else if (iIndicatorIcon.WarningMessage.Length > 0)
                    {
                        tabPage.ImageKey = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.String_warningicon;
                        tabPage.ToolTipText = iIndicatorIcon.WarningMessage;
                    }
                    else if (iIndicatorIcon.ChangeMessage.Length > 0)
                    {
                        tabPage.ImageKey = Agilent.MassMelvavelmetry.DataAnalysis.Properties.Resources.String_changeicon;
                        tabPage.ToolTipText = iIndicatorIcon.ChangeMessage;
                    }
                    else
                    {
                        // Clears the icon and tooltip, so a tab whose problem has gone away stops
                        // showing the old icon.
                        tabPage.ImageKey = string.Empty;
                        tabPage.ToolTipText = string.Empty;
                    }
                    tabPageIndex++;
                }
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged, keeping its stack trace.
                throw;
            }
        }

        /// <summary>
        /// An empty help string leaves the control unchanged. Otherwise F1 on the control opens the
        /// given string as a topic id in the HelpNamespace file.
        /// </summary>
        private void InitializeOurHelp(Control control, string helpString)
        {
            if (helpString.Length > 0)
            {
                m_helpProvider.SetHelpKeyword(control, helpString);
                m_helpProvider.SetShowHelp(control, true);
                m_helpProvider.SetHelpNavigator(control, HelpNavigator.TopicId);
            }
        }

        /// <summary>
        /// Recursive, depth first: every descendant text box or combo box gets the shared menu. The
        /// control passed in does not get it.
        /// </summary>
        private void SetRightClickMenu(Control parentControl)
        {
            foreach (Control control in parentControl.Controls)
            {
                SetRightClickMenu(control);
                if ((control is TextBoxBase) || (control is ComboBox))
                {
                    control.ContextMenu = m_rightClickMenu;
                }
            }
        }

        /// <summary>
        /// Recomputes the four button flags. Default needs at least one control. Reset also needs a
        /// change. Save also needs no errors and a current item. Run needs a current item not in
        /// the Run group, no errors and a defined run operation. With overrideValid true, the slow
        /// queries are skipped and the data counts as changed and error-free. For example, two
        /// controls with one changed and none invalid enable Default, Reset and Save.
        /// </summary>
        private void UpdateButtonStates(bool overrideValid)
        {
            StringBuilder sb = new StringBuilder("Disabled");
            bool bDefChanged = false;
            bool bDatavalid = HasData();
            bool bDataChanged = true; // Lazy Initialization because HasChanges can be slow
            // Despite its name, bDataError is true when there are no errors, because it holds the
            // negation of HasAnyErrors.
            bool bDataError = true; // Lazy Initialization because HasChanges can be slow
            if (!overrideValid)
            {
                bDataChanged = HasChanges(false);
                bDataError = !HasAnyErrors(false);
            }

            if (m_SettingsItem != null)
            {
                bDefChanged = m_SettingsItem.RunButtonOperationDefined;
                if (bDefChanged)
                {
                    // When a run operation is defined, the text lists each run button name on its
                    // own line. Otherwise it stays "Disabled".
                    sb = new StringBuilder();
                    foreach (string key in m_SettingsItem.RunButtonNames)
                    {
                        sb.AppendLine(key);
                    }
                }
            }

            m_defaultButton_Enabled = bDatavalid;
            m_resetButton_Enabled = bDatavalid && (bDataChanged);
            m_saveButton_Enabled = bDatavalid && (bDataChanged) && (bDataError);
            if (m_DataItem != null)
            {
                // Items in the Run group never enable Run, and their run text is left unchanged
                // from before.
                if (m_DataItem.ItemGroup == ItemGroup.Run)
                {
                    m_runButton_Enabled = false;
                }
                else
                {
                    m_runButton_Enabled = bDatavalid && (bDataError) && bDefChanged;
                    m_runButton_Text = sb.ToString();
                }
            }
            else
            {
                // With no current item, Run and Save are forced off whatever the data state.
                m_runButton_Enabled = false;
                m_saveButton_Enabled = false;
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Instructs UI to provide a Run data state.
        /// </summary>
        public bool RunButton
        {
            get { return m_runButton_Enabled; }
        }

        /// <summary>
        /// Provides a tooltip string that can be applied to the Run button.
        /// </summary>
        public string RunButtonTooltip
        {
            get
            {
                return m_runButton_Text;
            }
        }

        /// <summary>
        /// Instructs UI to provide a Save data state.
        /// </summary>
        public bool SaveButton
        {
            get { return m_saveButton_Enabled; }
        }

        /// <summary>
        /// Instructs UI to provide a Reset data state.
        /// </summary>
        public bool ResetButton
        {
            get { return m_resetButton_Enabled; }
        }

        /// <summary>
        /// Instructs UI to provide a Default data state.
        /// </summary>
        public bool DefaultButton
        {
            get { return m_defaultButton_Enabled; }
        }

        /// <summary>
        /// Returns true when any control reports its sets differ from the originals. There is no
        /// early exit, so with forceValidation every control is validated. With no controls the
        /// result is false.
        /// </summary>
        private bool HasChanges(bool forceValidation)
        {
            bool hasChanges = false;

            foreach (IParamControl pc in m_CurrentParamControls)
            {
                if (forceValidation)
                {
                    pc.ForceValidation();
                }
                hasChanges |= !pc.AreParameterSetsEqual();
            }

            return hasChanges;
        }

        /// <summary>
        /// Returns true when any control reports its current set as invalid. It visits every
        /// control so each one is validated when forceValidation is set. With no controls the
        /// result is false.
        /// </summary>
        private bool HasAnyErrors(bool forceValidation)
        {
            bool hasAnyErrors = false;
            foreach (IParamControl pc in m_CurrentParamControls)
            {
                if (forceValidation)
                {
                    pc.ForceValidation();
                }
                hasAnyErrors |= !pc.IsCurrentSetValid();
            }
            return hasAnyErrors;
        }
        #endregion
        #region Private Event Consumers
        /// <summary>
        /// IParamControl instances must inform us of any changes in the parameters they are handling. We need
        /// to update the button states when a change happens. Because ParamControl instances
        /// are externally added, we cannot guarantee that RaisePropertyChanged is called on the main thread...
        /// So we may need to call the action on the main thread if this event fires from a locally created thread.
        /// </summary>
        /// <param name="sender">The IParamControl instance that sent this event.</param>
        private void OnParamControl_PartialDataChangeEvent(object sender, EventArgs e)
        {
            // Runs when any hosted control reports a partial change. It checks the validity of all
            // other controls, leaving out the sender. Only if all of them are valid does it
            // refresh the buttons with overrideValid true and then refresh the tab icons.
            try
            {
                if (m_CurrentUserControls.Length == 0)
                {
                    // No controls to update, we are already called back from a ParamControl that is being reset
                    return;
                }
                // The first hosted control stands in for the whole UI thread when deciding whether
                // a marshal is needed.
                if (!m_CurrentUserControls[0].InvokeRequired)
                {
                    // Good to go.  Execute in this context.
                    bool dataIsValid = true;
                    foreach (IParamControl paramControl in m_CurrentParamControls)
                    {
                        if (paramControl != sender as IParamControl)
                        {
                            // The sender is left out of this check. The override call below then
                            // treats the data as both changed and valid.
                            dataIsValid &= paramControl.IsCurrentSetValid();
                        }
                    }

                    if (dataIsValid)
                    {
                        UpdateButtonStates(true);
                        UpdateTabIconDisplay();
                    }
                }
                else
                {
                    // Must be on the same thread as the control forbeing updated
                    // Need to make this method occur on the correct thread for the user interface control being updated
                    Trace.WriteLineIf(ts.TraceInfo, "InvokeRequired = true", "OnParamControl_PartialDataChangeEvent");
                    EventHandler eventHandler = new EventHandler(OnParamControl_PartialDataChangeEvent);
                    try
                    {
                        // Posts the same handler to the UI thread and returns at once. The posted
                        // call repeats every check on that thread.
                        BeginInvoke(eventHandler, sender, e);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// IParamControl instances get asked to update their IIndicator's when needed.
        /// </summary>
        private void OnParamControl_IndicatorIconChangeEvent(object sender, EventArgs e)
        {
            // Redraws the tab icons when a control's indicator changes, moving the call to the UI
            // thread first when needed.
            try
            {
                if (m_TabControl == null)
                {
                    // No tabs, this event does not apply---we are already called back from a ParamControl that is being reset
                    return;
                }
                // The TabControl decides here whether a call must be moved to the UI thread.
                if (!m_TabControl.InvokeRequired)
                {
                    UpdateTabIconDisplay();
                }
                else
                {
                    // Must be on the same thread as the control being updated
                    // Need to make this method occur on the correct thread for the user interface control being updated
                    Trace.WriteLineIf(ts.TraceInfo, "InvokeRequired = true", "OnParamControl_IndicatorIconChangeEvent");
                    EventHandler eventHandler = new EventHandler(OnParamControl_IndicatorIconChangeEvent);
                    try
                    {
                        // Posts this handler to the UI thread without waiting. The second run
                        // finds InvokeRequired false and redraws.
                        BeginInvoke(eventHandler, sender, e);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
        }
        #endregion
        #region IUIUpdateDisplay Event Definitions

        /// <summary>
        /// Not Implemented
        /// </summary>
        public event UIUpdateHighlightEventHandler ChangeHighlightEvent;
        /// <summary>
        /// Each On* raiser passes this editor as the sender to EventHelper.FireEventSynchronously,
        /// together with the given arguments.
        /// </summary>
        protected void OnChangeHighlightEvent(UIUpdateHighlightEventArgs e) { EventHelper.FireEventSynchronously(ChangeHighlightEvent, this, e); }

        /// <summary>
        /// Not Implemented
        /// </summary>
        public event UIUpdateHighlightManyEventHandler ChangeHighlightManyEvent;
        protected void OnChangeHighlightManyEvent(UIUpdateHighlightManyEventArgs e) { EventHelper.FireEventSynchronously(ChangeHighlightManyEvent, this, e); }

        /// <summary>
        /// Not Implemented
        /// </summary>
        public event UIUpdateMarkEventHandler ChangeMarkEvent;
        protected void OnChangeMarkEvent(UIUpdateMarkEventArgs e) { EventHelper.FireEventSynchronously(ChangeMarkEvent, this, e); }

        /// <summary>
        /// Not Implemented
        /// </summary>
        public event UIUpdateDeleteEventHandler DeleteEvent;
        protected void OnDeleteEvent(EventArgs e) { EventHelper.FireEventSynchronously(DeleteEvent, this, e); }

        /// <summary>
        /// Raised on a right mouse click to request the settings editor context menu.
        /// </summary>
        public event UIUpdateContextMenuEventHandler ShowContextMenuEvent;
        /// <summary>
        /// Raised by OnMouseDown on a right click over the editor, its tabs or its hosted controls.
        /// </summary>
        protected void OnShowContextMenuEvent(UIDisplayContextMenuEventArgs e) { EventHelper.FireEventSynchronously(ShowContextMenuEvent, this, e); }

        /// <summary>
        /// Not Implemented
        /// </summary>
        public event UIUpdateHighlightPeaksEventHandler HighlightPeaksEvent;
        protected void OnHighlightPeaksEvent(UIDisplayHighlightPeaksEventArgs e) { EventHelper.FireEventSynchronously(HighlightPeaksEvent, this, e); }

        #endregion

        #region IUIUpdateDisplay Methods

        /// <summary>
        /// Display the appropriate item in the DataItem collection. A new user control will be created,
        /// based on the information contained in the DataObj. Display of the control will occur when 
        /// the DisplayPreferences Highlight flag is set.
        /// </summary>
        /// <param name="dataItem">Target item for display</param>
        public void AddItem(IDataItem dataItem, bool initiatedHere)
        {
            // Items of another type are ignored. An added item is shown only if it is already
            // highlighted, otherwise nothing changes.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (dataItem.ItemType != m_myItemType)
                {
                    return;
                }

                if (dataItem.DisplayPreferences.Highlighted == true)
                {
                    DisplayDataItem(dataItem, DataAction.ItemAdded);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Not Implemented
        /// </summary>
        public void ChangeDisplayState(IDataItem dataItem, bool initiatedHere)
        {
            // Calling this always throws NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not Implemented
        /// </summary>
        public void ChangeHighlight(IDataItem dataItem, bool initiatedHere)
        {
            // Calling this always throws NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Display the selected DataItems. Abort if this object does not contain any data.
        /// </summary>
        /// <param name="dataActionItem">The data to display.</param>
        public void UpdateItem(IDataActionItem dataActionItem, bool initiatedHere)
        {
            // Forwards an action if the item is highlighted or is the one on display. An update to
            // the item on display therefore reaches DisplayDataItem even after its highlight is
            // cleared. There, a ChangedHighlight on a no-longer-highlighted item returns without
            // changes.
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (dataActionItem.DataItem.ItemType != m_myItemType)
                {
                    return;
                }

                if ((dataActionItem.DataItem.DisplayPreferences.Highlighted == true) ||
                    ((m_DataItem != null) && (dataActionItem.DataItem.ItemID == m_DataItem.ItemID)))
                {
                    DisplayDataItem(dataActionItem.DataItem, dataActionItem.Action);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Clears the display when the displayed item is deleted.
        /// </summary>
        public void DeleteItem(IDataItem dataItem)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Only deleting the item on display clears the editor. Deletes of other items do
                // nothing.
                if ((m_DataItem != null) && (dataItem.ItemID == m_DataItem.ItemID))
                {
                    ClearDisplay();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        /// <summary>
        /// Get the Display name.
        /// </summary>
        public string GetTitle()
        {
            // An empty string means no settings item is on display.
            if (m_SettingsItem == null)
            {
                return string.Empty;
            }

            return m_SettingsItem.TitleName;
        }

        /// <summary>
        /// Display any data that this object may contain.
        /// </summary>
        public bool HasData()
        {
            // True when at least one param control is on display. This is also the Default
            // button's enable condition.
            return !(m_CurrentParamControls.Length == 0);
        }

        /// <summary>
        /// Not Implemented
        /// </summary>
        public bool HasHighlightedData()
        {
            return false;
        }

        /// <summary>
        /// Pause all displaying operations, so for example layouts can be consolidated.
        /// </summary>
        public void Pause()
        {
            // Must be paired with Resume, which resumes layout on this control and on any tabs.
            SuspendLayout();
        }

        /// <summary>
        /// Not Implemented
        /// </summary>
        public void Reorder(IDataItem[] items)
        {
        }

        /// <summary>
        /// Clears all data and restores order.
        /// </summary>
        public void Reset()
        {
            // Same effect as ClearDisplay: the cached controls and remembered tab indexes are
            // kept.
            ClearDisplay();
        }

        /// <summary>
        /// Restart the display of data after its elements have been consolidated.
        /// </summary>
        public void Resume()
        {
            // Also resumes the tab pages, which AddPageToTabControl leaves with layout suspended.
            if (m_TabControl != null)
            {
                foreach (TabPage tp in m_TabControl.TabPages)
                {
                    tp.ResumeLayout(true);
                }
                m_TabControl.ResumeLayout(true);
            }
            ResumeLayout(true);
        }
        #endregion
        #region IUISettingsDisplay Methods

        /// <summary>
        /// Raised by the Save and Run click handlers, carrying the current settings item.
        /// </summary>
        public event UISettingsButtonPressEventHandler ButtonPressedEvent;
        protected void OnButtonPressedEvent(UISettingsButtonPressEventArgs e) { EventHelper.FireEventSynchronously(ButtonPressedEvent, this, e); }

        public IDataItem DataItem
        {
            get { return m_DataItem; }
        }

        /// <summary>
        /// Asks every current control to validate. Null entries are skipped, and nothing happens
        /// when no controls are shown.
        /// </summary>
        public void FlushUserData()
        {
            foreach (IParamControl paramControl in m_CurrentParamControls) 
            {
                if (paramControl != null)
                {
                    paramControl.ForceValidation();
                }
            }
        }

        public void OnSaveButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                if (m_SettingsItem != null)
                {
                    // Save passes the flags false, true, and Run passes true, false. Save does not
                    // check for errors here; the Save flag already requires error-free data.
                    UISettingsButtonPressEventArgs buttonPressEvent = new UISettingsButtonPressEventArgs(m_SettingsItem, false, true);
                    OnButtonPressedEvent(buttonPressEvent);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        public void OnRunButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // HasAnyErrors(true) validates every control before the check, so Run is raised
                // only when all controls are valid after validation.
                if ((m_SettingsItem != null) && !HasAnyErrors(true))
                {
                    UISettingsButtonPressEventArgs buttonPressEvent = new UISettingsButtonPressEventArgs(m_SettingsItem, true, false);
                    OnButtonPressedEvent(buttonPressEvent);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        public void OnResetButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);

                // Needed to reset the data if user had changed but not saved
                if ((m_DataItem != null) && (m_SettingsItem != null) && (m_CurrentParamControls.Length > 0))
                {
                    // Every control is reset before any gets its sets again, in two separate
                    // passes.
                    foreach (IParamControl pc in m_CurrentParamControls)
                    {
                        if (pc != null)
                        {
                            pc.Reset();
                        }
                    }
                    foreach (IParamControl pc in m_CurrentParamControls)
                    {
                        try
                        {
                            // Every control receives the full PSets here, whatever split
                            // DisplayDataItem used.
                            pc.ParameterSets = m_SettingsItem.PSets;
                        }
                        catch
                        {
                            ClearDisplay();
                            throw;
                        }
                    }
                }
                // Passing false queries the controls again, so the flags match the restored data.
                UpdateButtonStates(false);
                UpdateTabIconDisplay();
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }

        public void OnDefaultButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Start);
                // Same two-pass pattern as Reset, but each control goes to its defaults first.
                if ((m_DataItem != null) && (m_SettingsItem != null) && (m_CurrentParamControls.Length > 0))
                {
                    foreach (IParamControl pc in m_CurrentParamControls)
                    {
                        if (pc != null)
                        {
                            pc.Default();
                        }
                    }
                    foreach (IParamControl pc in m_CurrentParamControls)
                    {
                        try
                        {
                            // A control that rejects its sets empties the display before the
                            // exception propagates.
                            pc.ParameterSets = m_SettingsItem.PSets;
                        }
                        catch
                        {
                            ClearDisplay();
                            throw;
                        }
                    }
                }
                UpdateButtonStates(false);
                UpdateTabIconDisplay();
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, Tm.Caught, ex.Message);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, Tm.Finish);
            }
        }
        #endregion
        #region Private Event Consumers
        /// <summary>
        /// Requests the context menu on mouse right-click.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Only the right button requests a menu. The request names the settings-editor
            // location and the current item, which may be null.
            if (e.Button == MouseButtons.Right)
            {
                OnShowContextMenuEvent(new UIDisplayContextMenuEventArgs(ContextMenuLocation.SettingsEditor, m_DataItem, null));
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // Enter starts a run when the item defines a run operation. The RunButton flag is not
            // consulted, so the only other gate is the error check in OnRunButton_Click.
            if (keyEventArgs.KeyCode == Keys.Enter)
            {
                // Press RUN button if data state permits, otherwise nothing happens.
                if (m_SettingsItem != null)
                {
                    if (m_SettingsItem.RunButtonOperationDefined)
                    {
                        // The EventArgs argument is null here; OnRunButton_Click does not read it.
                        OnRunButton_Click(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Points help on the tab control at the selected page's help string, when one exists at
        /// that index. It then records the index under the item's TitleName. It also fires when
        /// DisplayDataItem sets SelectedIndex itself.
        /// </summary>
        void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_SettingsItem.HelpStrings != null && m_SettingsItem.HelpStrings.Length > m_TabControl.SelectedIndex)
            {
                InitializeOurHelp(m_TabControl, m_SettingsItem.HelpStrings[m_TabControl.SelectedIndex]);
            }
            if (m_TabControl != null)
            {
                if (m_SettingsItemLastTabIndex.ContainsKey(m_SettingsItem.TitleName))
                {
                    m_SettingsItemLastTabIndex[m_SettingsItem.TitleName] = m_TabControl.SelectedIndex;
                }
                else
                {
                    m_SettingsItemLastTabIndex.Add(m_SettingsItem.TitleName, m_TabControl.SelectedIndex);
                }
            }
        }
        
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Disposes the container holding the designer tooltip, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: the tooltip joins the components container so Dispose frees it. A right
        /// click on an empty area of the editor also reaches OnMouseDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // SettingsEditor
            // 
            this.Name = "SettingsEditor";
            this.Size = new System.Drawing.Size(509, 354);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
