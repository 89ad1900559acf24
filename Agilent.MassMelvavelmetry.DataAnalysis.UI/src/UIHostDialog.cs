/*
 * Builds a modal settings dialog at run time from an ISettingsEditorItem. Each class name it lists
 * is resolved by reflection and instantiated as an IParamControl that is also a UserControl. A
 * single control is placed directly in the host panel, and several controls each get their own tab
 * page. After placement, parameter sets are handed out: either the whole PSets array to every
 * control or one sorted list per control. The form is then resized to fit, F1 help is keyed per
 * control or per tab, and tab icons follow the error, warning and change messages of controls
 * implementing IIndicatorIcon. OK validates every control and lets each one veto closing, Cancel
 * resets every control, and Default restores defaults in every control.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Agilent.MassMelvavelmetry.DataAnalysis;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;


namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Standard dialog for ZenveDex Workstation. This dialog will be self-constructed with the
    /// given settings item and its UI control class names. A single control is hosted directly,
    /// several controls are shown on tabs.
    /// </summary>
    public class UIHostDialog : Form
    {
        /// <summary>
        /// Field initialisers, including the help provider, run before this body. The virtual
        /// InitializeUIComponents runs first, so a derived override executes before its own class's
        /// constructor body. UpdateComponent reads the title and the settings item, so both are
        /// assigned before it is called.
        /// </summary>
        public UIHostDialog(ISettingsEditorItem settingsItem, string helpnamespace)
        {
            InitializeUIComponents();
            
            m_helpProvider.HelpNamespace = helpnamespace;

            this.Text =  settingsItem.TitleName;
            m_uiSettingsItem = settingsItem;
            UpdateComponent();
        }

        protected virtual void InitializeUIComponents()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chooses how the sets are shared out. When the class-name count differs from the number
        /// of key-name lists, every control receives the full PSets array. When the counts match,
        /// control k gets sorted list k; for example, with three controls and three lists, control
        /// 0 gets list 0 and control 2 gets list 2. In that case PSetSortedLists must hold at least
        /// as many lists as there are controls.
        /// </summary>
        protected virtual void UpdateUIComponents()
        {
            //here apply the paramset name
            if (m_uiSettingsItem.UIParamControlClassNames.Length != m_uiSettingsItem.PSetUseKeyNameLists.Count)
            {
                //Apply all pset names to these UI controls
                foreach (IParamControl pcontrol in m_ParamControls)
                {
                    pcontrol.ParameterSets = m_uiSettingsItem.PSets;
                }
            }
            else
            {
                List<List<PSetReferences>>
                    listlist = m_uiSettingsItem.PSetSortedLists;

                for (int k = 0; k < m_ParamControls.Length; k++)
                {
                    m_ParamControls[k].ParameterSets = listlist[k].ToArray();
                }
            }
        }
        #region UI stuff

        /// <summary>
        /// Runs once, from the constructor. Layout stays suspended for the whole build and is
        /// resumed in finally, even when a MissingAttributeException escapes to the caller.
        /// </summary>
        private void UpdateComponent()
        {
            try
            {
                try
                {
                    SuspendLayout();

                    // Starts with all three buttons; the setter only hides buttons, so a derived
                    // dialog can narrow the set later.
                    ShowButtons = DialogButtons.All;

                    int ncontrols = m_uiSettingsItem.UIParamControlClassNames.Length;
                    m_ParamControls = new IParamControl[ncontrols];

                    // Convert IControlParams into Controls
                    m_UserControls = new UserControl[ncontrols];

                    // Process CLassName into Control
                    int i = 0;
                    Type t;
                    IParamControl p;
                    UserControl myControl;
                    // Each name must resolve to a type that has a parameterless constructor and
                    // implements IParamControl. Any failure in lookup or creation, whether thrown
                    // or returned as null, becomes a MissingAttributeException naming the class.
                    // The object is then used as a UserControl, so the type must also be one.
                    foreach (string className in m_uiSettingsItem.UIParamControlClassNames)
                    {
                        t = null;
                        try
                        {
                            t = CoreUtilities.GetTypeInfo(className);
                        }
                        catch
                        {
                            t = null;
                        }

                        if (t == null)
                        {
                            throw new MissingAttributeException(
                                                "UIHostDialog", className);
                        }

                        p = null;
                        try
                        {
                            p = Activator.CreateInstance(t) as IParamControl;
                        }
                        catch
                        {
                            p = null;
                        }

                        if (p == null)
                        {
                            throw new MissingAttributeException(
                                                "UIHostDialog", className);
                        }
                        m_ParamControls[i] = p;

                        myControl = m_ParamControls[i] as UserControl;
                        m_UserControls[i] = myControl;
                        myControl.BorderStyle = BorderStyle.None;
                        i++;
                    }

                    // An item that lists no class names is rejected, with the dialog title as the
                    // detail.
                    if (ncontrols == 0)
                    {
                        m_ParamControls = new IParamControl[0];
                        throw new MissingAttributeException(
                                                "UIHostDialog", Text);
                    }
                    if (ncontrols != i)
                    {
                        throw new MissingAttributeException(
                            "Failed to create all the UIParamControl classes.", Text);
                    }

                    // With a single control the tab control is not used. It gets no pages, which
                    // later makes UpdateTabIconDisplay return at once.
                    if (m_UserControls.Length == 1)
                    {
                        // If there is only one control, then just single UI control (ParamControl)
                        m_tabsControl.Visible = false;
                        m_UserControls[0].Parent = m_HostPanel;
                        //keep UI control name same as the parent UIHost.
                        m_UserControls[0].Name = Text;
                        ResizeForSingleControl();

                        m_UserControls[0].Focus();
                        InitializeOurHelp(m_UserControls[0], m_uiSettingsItem.HelpStrings[0]);
                    }
                    else
                    {
                        // Load the image list from the resources.
                        m_imageList = new ImageList();

                        // Icons are keyed by resource strings, and UpdateTabIconDisplay selects
                        // them by the same keys through TabPage.ImageKey.
                        m_imageList.Images.Add(Properties.Resources.String_erroricon,
                            Properties.Resources.erroricon);

                        m_imageList.Images.Add(Properties.Resources.String_warningicon,
                            Properties.Resources.warningicon);

                        m_imageList.Images.Add(Properties.Resources.String_changeicon,
                            Properties.Resources.changeicon);

                        // Assign the image list to the TabControl.
                        m_tabsControl.ImageList = m_imageList;

                        //There are many UI controls, so use tab control to display
                        // instead of a single UI control
                        i = 0;
                        // Icon-change events are subscribed before any tab exists; the handler and
                        // UpdateTabIconDisplay both return early when the tab control has no
                        // pages.
                        for (; i < m_ParamControls.Length; i++)
                        {
                            IIndicatorIcon 
                                iicon = m_ParamControls[i] as IIndicatorIcon;
                            if (iicon != null)
                            {
                                iicon.IndicatorIconChangeEvent += 
                                         new EventHandler(OnParamControl_IndicatorIconChangeEvent);
                            }
                        }

                        m_tabsControl.TabPages.Clear();

                        //Create the tabbed display dynamically for each non-empty control
                        CreateTabbedDisplay();

                        ResizeForTabbedControl();

                        // initialize with the first tabpage
                        m_tabsControl.SelectedTab = m_tabsControl.TabPages[0];
                        m_tabsControl.SelectedTab.Controls[0].Focus();
                        // The handler is called once by hand to set help for the first tab and is
                        // subscribed only afterwards, so this first call is not repeated by the
                        // event.
                        TabControl_SelectedIndexChanged(null, null);
                        m_tabsControl.SelectedIndexChanged += new
                            EventHandler(this.TabControl_SelectedIndexChanged);
                    }

                    // Parameter sets are handed out only after every control has been parented and
                    // the form resized, so each control fills in its fields and icons while
                    // already in place.
                    UpdateUIComponents();

                    // Sets the first tab icons from the messages the controls hold once they have
                    // received their sets.
                    UpdateTabIconDisplay();
                } // try
                catch (Exception)
                {
                    throw;
                }
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Changes the form by the difference between the control's preferred size and the host
        /// panel's size; the panel is anchored on all four sides, so it follows the form. Example:
        /// a 420x294 panel and a preferred size of 390x72 make the form 30 narrower and 222
        /// shorter.
        /// </summary>
        private void ResizeForSingleControl()
        {
            int verticalOffset, horizontalOffset;
            //Resize dialog box
            Size size = m_UserControls[0].PreferredSize;
            verticalOffset = size.Height - m_HostPanel.Size.Height;
            horizontalOffset = m_UserControls[0].PreferredSize.Width - m_HostPanel.Size.Width;
            Height += verticalOffset;
            Width += horizontalOffset;
        }

        /// <summary>
        /// Takes the largest preferred width and height among the tab control and all hosted
        /// controls, adds margins, then grows or shrinks the form by the difference from the host
        /// panel.
        /// </summary>
        private void ResizeForTabbedControl()
        {
            int verticalOffset, horizontalOffset;

             //Compute the Height and width to fit all tabbed display
            int height = m_tabsControl.PreferredSize.Height;
            int width = m_tabsControl.PreferredSize.Width;
            for (int i = 0; i < m_UserControls.Length; i++)
            {
                if (height < m_UserControls[i].PreferredSize.Height)
                    height = m_UserControls[i].PreferredSize.Height;
                if (width < m_UserControls[i].PreferredSize.Width)
                    width = m_UserControls[i].PreferredSize.Width;
            }
            // Margins are added unevenly: with every DefaultMargin side at 3, the height and the
            // width each gain 3 + 30 = 33 pixels.
            height += (DefaultMargin.Top + 10 * DefaultMargin.Bottom);
            width += (DefaultMargin.Left + 10 * DefaultMargin.Right);

            // adjust the Form (dialog) to allow for the tab control
            verticalOffset = height - m_HostPanel.Height;
            horizontalOffset = width - m_HostPanel.Width;

            Size size = Size;
            size.Height += verticalOffset;
            size.Width += horizontalOffset;
            Size = size;
        }//ResizeForTabbedControl

        /// <summary>
        /// A null or empty help string leaves the control without help. TopicId navigation means
        /// the keyword is used as a topic id within the help namespace given to the constructor.
        /// </summary>
        private void InitializeOurHelp(Control control, String helpString)
        {
            if (helpString != null && helpString.Length > 0)
            {
                m_helpProvider.SetHelpKeyword(control, helpString);
                m_helpProvider.SetShowHelp(control, true);
                m_helpProvider.SetHelpNavigator(control, HelpNavigator.TopicId);
            }
        }
        /// <summary>
        /// HelpStrings is indexed by the selected tab, so it needs one entry per tab. If the new
        /// tab has no help string, the form and the tab control keep the previous tab's keyword.
        /// </summary>
        private void TabControl_SelectedIndexChanged(Object sender, EventArgs e)
        {
            if (m_uiSettingsItem.HelpStrings[m_tabsControl.SelectedIndex] != null &&
                m_uiSettingsItem.HelpStrings[m_tabsControl.SelectedIndex].Length > 0)
            {
                // make the last UIParamControl overwrite the help keyword as well
                InitializeOurHelp(this, m_uiSettingsItem.HelpStrings[m_tabsControl.SelectedIndex]);
                InitializeOurHelp(m_tabsControl, m_uiSettingsItem.HelpStrings[m_tabsControl.SelectedIndex]);
            }
        }//TabControl_SelectedIndexChanged

        /// <summary>
        /// Requires one class name and one display name for each created control. Controls are
        /// placed on pages in array order, so page i always matches m_ParamControls[i], which
        /// UpdateTabIconDisplay relies on.
        /// </summary>
        private void CreateTabbedDisplay()
        {
            try
            {
                if ((m_uiSettingsItem.UIParamControlClassNames.Length != m_UserControls.Length) ||
                   (m_uiSettingsItem.UIParamControlClassDisplayNames.Length != m_UserControls.Length))
                {
                    throw new MissingAttributeException("UIHostDialog", 
                        "UIParamControlClassDisplayNames mismatch");
                }

                TabPage tp = null;
                UserControl userControl;
                String displayName;
                for (int i = 0; i < m_UserControls.Length; i++)
                {
                    userControl = m_UserControls[i];
                    displayName = m_uiSettingsItem.UIParamControlClassDisplayNames[i];
                    // An empty display name falls back to the control's own Name. The result also
                    // becomes the control's Name, which the OK handler prints before each error
                    // message.
                    if (displayName.Length == 0)
                    {
                        displayName = userControl.Name;
                    }
                    tp = new TabPage();
                    tp.TabIndex = i;
                    tp.Name = displayName;
                    userControl.Name = displayName;
                    tp.Text = displayName;
                    tp.Padding = new Padding(3);
                    tp.AutoScroll = true;
                    userControl.Parent = tp;
                    // Help is set on both the control and its page, so F1 works whether focus is
                    // inside the control or on the page.
                    if ((m_uiSettingsItem.HelpStrings[i] != null) && 
                        (m_uiSettingsItem.HelpStrings[i].Length > 0))
                    {
                        InitializeOurHelp(userControl, m_uiSettingsItem.HelpStrings[i]);
                        InitializeOurHelp(tp, m_uiSettingsItem.HelpStrings[i]);
                    }
                    m_tabsControl.Controls.Add(tp);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }//CreateTabbedDisplay

        /// <summary>
        /// Walks the controls and the pages in parallel and gives each page one icon, in the
        /// priority error, then warning, then change. With no message, the icon and tooltip are
        /// cleared. Every control must implement IIndicatorIcon and return non-null messages, since
        /// they are read without checks.
        /// </summary>
        private void UpdateTabIconDisplay()
        {
            //Possible some of the TabControl events are routed if they 
            // get subscribed prior to tab control creation
            if (m_tabsControl == null || m_tabsControl.TabPages.Count == 0)
            {
                return; 
            }

            int i=0;
            IIndicatorIcon
                iicon = null;
            TabPage tabPage = null;
            foreach (IParamControl pcontrol in m_ParamControls)
            {
                iicon = pcontrol as IIndicatorIcon;
                tabPage = m_tabsControl.TabPages[i];

                //The tabpage icon and tip get updated
                if (iicon.ErrorMessage.Length > 0)
                {
                    tabPage.ImageKey = Properties.Resources.String_erroricon;
                    tabPage.ToolTipText = iicon.ErrorMessage;
                }
                else if (iicon.WarningMessage.Length > 0)
                {
                    tabPage.ImageKey = Properties.Resources.String_warningicon;
                    tabPage.ToolTipText = iicon.WarningMessage;
                }
                else if (iicon.ChangeMessage.Length > 0)
                {
                    tabPage.ImageKey = Properties.Resources.String_changeicon;
                    tabPage.ToolTipText = iicon.ChangeMessage;
                }
                else
                {
                    tabPage.ImageKey = string.Empty;
                    tabPage.ToolTipText = string.Empty;
                }
                i++;
            }
        }//UpdateTabIconDisplay

        /// <summary>
        /// May be raised from another thread. When the tab control needs invoking, the same handler
        /// is queued on the UI thread with BeginInvoke, where InvokeRequired is false. In that case
        /// the icons update later rather than before this call returns.
        /// </summary>
        private void OnParamControl_IndicatorIconChangeEvent(object sender, EventArgs e)
        {
            //Possible some of the TabControl events are routed if they 
            // get subscribed prior to tab control creation
			try
            {
                if (m_tabsControl == null)
                {
                    return;
                }

                if (!m_tabsControl.InvokeRequired)
                {
                    UpdateTabIconDisplay();
                }
                else
                {
                    // For the case that this method is called from another thread.
                    EventHandler e1 = 
                                           new EventHandler(OnParamControl_IndicatorIconChangeEvent);
                    try
                    {
                        this.BeginInvoke(e1, new object[2] {sender, e});
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }//OnParamControl_IndicatorIconChangeEvent
        #endregion

        #region event hanlders
        /// <summary>
        /// Bound to the OK button, which is also the AcceptButton. Every control is validated with
        /// no early exit, so all error messages are gathered, one line each in the form
        /// Name:message.
        /// </summary>
        private void m_buttonOK_Click(object sender, EventArgs e)
        {
            bool valid = true;
            StringBuilder sb = new StringBuilder();
            foreach (IParamControl pcontrol in m_ParamControls)
            {
                bool oneOfTheControlIsValid = pcontrol.IsCurrentSetValid();
                valid &= oneOfTheControlIsValid;
                if (!oneOfTheControlIsValid)
                {
                    //Get the UI names to appropriately indicate the panel with the invalid parameters
                    UserControl userCtrl = pcontrol as UserControl;
                    String
                        controlerr = pcontrol.ErrorMessage;
					if (controlerr!= null && controlerr.Length > 0)
					{
						sb.Append(userCtrl.Name);
						sb.Append(":");
						sb.Append(controlerr);
                        sb.Append(Environment.NewLine);
					}
                }
            }

            // DialogResult None keeps the modal dialog open. If no invalid control supplied a
            // message, a generic error is shown instead.
            if (valid == false)
            {
                //The dialog will stay open
                DialogResult = DialogResult.None;

                if (sb.Length == 0)
                {
                    MessageBox.Show("Unidentified error", "Error", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show(sb.ToString(), "Error", MessageBoxButtons.OK);
                }
                
                return;
            }
            // Once everything is valid, each control implementing ICommonBaseParamControl may
            // still veto, in array order. The first false keeps the dialog open and skips the
            // remaining controls.
            DialogResult = DialogResult.OK;
            bool ok = true;

            //Do postprocessing for OKButton here now that the values of the parameters are valid
            foreach (IParamControl pcontrol in m_ParamControls)
            {
                ICommonBaseParamControl
                    bControl = pcontrol as ICommonBaseParamControl;

                if (bControl != null)
                {
                    ok = bControl.ContinueOKButtonPress();
                    if (ok == false)
                    {
                        DialogResult = System.Windows.Forms.DialogResult.None;
                        //Nothing to do if the dialog is to be closed. It means all validations
                        // are successful for the acceptance of the UI dialog values
                        return;
                    }
                }
            }
        }//m_buttonOK_Click

        /// <summary>
        /// Also runs on Esc, because the designer makes this button the form's CancelButton. Reset
        /// is called on every control, not only the visible tab.
        /// </summary>
        private void m_CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            //Apply the original values of the parameter sets by calling the "Reset" method
            // and if the OK button was successfully pressed, the original values would be replaced
            // by the current values.
            foreach (IParamControl pcontrol in m_ParamControls)
            {
                if (pcontrol != null)
                {
                    pcontrol.Reset();
                }
            }
        }

        /// <summary>
        /// Default is applied to every control, not only the visible tab, and the dialog stays
        /// open.
        /// </summary>
        private void m_buttonDefault_Click(object sender, EventArgs e)
        {
            //Apply the default values for the parameters
            foreach (IParamControl pcontrol in m_ParamControls)
            {
                if (pcontrol != null)
                {
                    pcontrol.Default();
                }
            }
        }
        #endregion


        #region properties
        /// <summary>
        /// Hiding works one way only: buttons hidden by an earlier call are not shown or moved back
        /// by a later one.
        /// </summary>
        public DialogButtons ShowButtons
        {
            get
            {
                return m_diaogButtons;
            }
            set
            {
                this.SuspendLayout();
                try
                {
					m_diaogButtons = value;
					bool showOk = false, showCancel = false, showDefault = false;

					//Prepare the controls to be displayed by checking thr passed value
					if ((DialogButtons)(DialogButtons.OK & m_diaogButtons) == DialogButtons.OK)
					{
						showOk = true;
					}

					if ((DialogButtons) (DialogButtons.Cancel & m_diaogButtons) == DialogButtons.Cancel)
					{
						showCancel = true;
					}

					if ((DialogButtons) (DialogButtons.Default & m_diaogButtons) == DialogButtons.Default)
					{
						showDefault = true;
					}

					// If the default button is not used, don't show it, and move the ok and cancel buttons to the right to take its
					// place at the bottom of the page.
					if (!showDefault)
					{
						this.m_buttonDefault.Enabled = false;
						this.m_buttonDefault.Visible = false;
						// From the designer positions OK 193, Cancel 271 and Default 349: without
						// Default, OK moves to 271 and Cancel to 349. If Cancel is hidden as well,
						// OK then takes Cancel's current spot, which is 349 here, or 271 when
						// Default is shown.
						this.m_buttonOK.Location
							= new System.Drawing.Point(this.m_CancelButton.Location.X, this.m_CancelButton.Location.Y);
						this.m_CancelButton.Location
							= new System.Drawing.Point(this.m_buttonDefault.Location.X, this.m_buttonDefault.Location.Y);
					}
					// If the cancel button is not used, don't show it, and move the ok button to the right to take its place
					// on the cancel button.
					if (!showCancel)
					{
						this.m_CancelButton.Enabled = false;
						this.m_CancelButton.Visible = false;
						this.m_buttonOK.Location
							= new System.Drawing.Point(this.m_CancelButton.Location.X, this.m_CancelButton.Location.Y);
					}
					// If the ok button is not used, don't show it, and don't move anything else over.
					if (!showOk)
					{
						this.m_buttonOK.Enabled = false;
						this.m_buttonOK.Visible = false;
					}
                }
                catch (Exception)
                {
                }
                finally
                {
                    ResumeLayout();
                }
            }
        }//ShowButtons

        /// <summary>
        /// Returns the settings item's full array, however UpdateUIComponents split it among the
        /// controls.
        /// </summary>
        public PSetReferences[] ParameterSets
        {
            get
            {
                return m_uiSettingsItem.PSets;
            }
        }
        #endregion

        #region member variables
        /// <summary>
        /// m_ParamControls and m_UserControls run in parallel: index i holds the same object typed
        /// two ways, and in tabbed mode it also matches tab page i.
        /// </summary>
        protected IParamControl[] m_ParamControls;
        protected ISettingsEditorItem m_uiSettingsItem;
        protected UserControl[] m_UserControls;
        private DialogButtons m_diaogButtons;
        /// <summary>
        /// Created only in tabbed mode; it stays null when the dialog hosts a single control.
        /// </summary>
        private ImageList m_imageList;

        #region Designer variables
        /// <summary>
        /// In single mode the control is parented here directly; in tabbed mode the docked tab
        /// control fills it. Its size is the reference for both resize methods.
        /// </summary>
        protected System.Windows.Forms.Panel m_HostPanel;

        protected System.Windows.Forms.TabControl m_tabsControl;

        protected System.Windows.Forms.Button m_buttonOK;

        protected System.Windows.Forms.Button m_CancelButton;

        protected System.Windows.Forms.Button m_buttonDefault;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        protected System.ComponentModel.IContainer components = null;
        #endregion Designer variables
        #endregion

        /// <summary>
        /// Help provider to dress up our little dialog.
        /// </summary>
        private HelpProvider m_helpProvider = new HelpProvider();

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only if something created it; the child controls are released
            // by the base Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_HostPanel = new System.Windows.Forms.Panel();
            this.m_tabsControl = new System.Windows.Forms.TabControl();
            this.m_buttonOK = new System.Windows.Forms.Button();
            this.m_CancelButton = new System.Windows.Forms.Button();
            this.m_buttonDefault = new System.Windows.Forms.Button();
            this.m_HostPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_HostPanel
            // 
            this.m_HostPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_HostPanel.Controls.Add(this.m_tabsControl);
            this.m_HostPanel.Location = new System.Drawing.Point(4, 4);
            this.m_HostPanel.Name = "m_HostPanel";
            this.m_HostPanel.Size = new System.Drawing.Size(420, 294);
            this.m_HostPanel.TabIndex = 0;
            // 
            // m_tabsControl
            // 
            this.m_tabsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabsControl.Location = new System.Drawing.Point(0, 0);
            this.m_tabsControl.Name = "m_tabsControl";
            this.m_tabsControl.SelectedIndex = 0;
            this.m_tabsControl.Size = new System.Drawing.Size(420, 294);
            this.m_tabsControl.TabIndex = 0;
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonOK.Location = new System.Drawing.Point(193, 306);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Size = new System.Drawing.Size(75, 23);
            this.m_buttonOK.TabIndex = 1;
            this.m_buttonOK.Text = "OK";
            this.m_buttonOK.UseVisualStyleBackColor = true;
            this.m_buttonOK.Click += new System.EventHandler(this.m_buttonOK_Click);
            // 
            // m_CancelButton
            // 
            this.m_CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_CancelButton.Location = new System.Drawing.Point(271, 306);
            this.m_CancelButton.Name = "m_CancelButton";
            this.m_CancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_CancelButton.TabIndex = 2;
            this.m_CancelButton.Text = "Cancel";
            this.m_CancelButton.UseVisualStyleBackColor = true;
            this.m_CancelButton.Click += new System.EventHandler(this.m_CancelButton_Click);
            // 
            // m_buttonDefault
            // 
            this.m_buttonDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonDefault.Location = new System.Drawing.Point(349, 306);
            this.m_buttonDefault.Name = "m_buttonDefault";
            this.m_buttonDefault.Size = new System.Drawing.Size(75, 23);
            this.m_buttonDefault.TabIndex = 3;
            this.m_buttonDefault.Text = "Default";
            this.m_buttonDefault.UseVisualStyleBackColor = true;
            this.m_buttonDefault.Click += new System.EventHandler(this.m_buttonDefault_Click);
            // 
            // UIHostDialog
            // 
            this.AcceptButton = this.m_buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_CancelButton;
            this.ClientSize = new System.Drawing.Size(430, 336);
            this.Controls.Add(this.m_buttonDefault);
            this.Controls.Add(this.m_CancelButton);
            this.Controls.Add(this.m_buttonOK);
            this.Controls.Add(this.m_HostPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UIHostDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.m_HostPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion
    }//class UIHostDialog
}//ns
