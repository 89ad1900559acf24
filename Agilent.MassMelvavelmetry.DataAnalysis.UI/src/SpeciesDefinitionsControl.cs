/*
 * Edits a list of species definitions through a checked list box, a formula text box and
 * add/delete buttons. Setting SpeciesDefListParameter loads an original/current parameter pair.
 * Each check, add or delete then edits the current list, writes it back into the current
 * parameter's Value and calls CheckForChange. CheckForChange compares current against original,
 * shows or clears the change icon and raises ValueChanged. List box item i always stands for list
 * entry i, so both must be added to and removed from in step. The option properties limit which
 * checks, deletions and additions are accepted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class SpeciesDefinitionsControl : BaseUIParamControl
    {
        /// <summary>
        /// The parameter being edited; its Value is reassigned after every edit so that
        /// CheckForChange compares up-to-date data.
        /// </summary>
        private ISpeciesDefinitionListParameter m_CurrSpeciesDefListParam;
        /// <summary>
        /// List taken from the current parameter's Value; its indices match the list box item
        /// indices one for one.
        /// </summary>
        private ICoreList<ISpeciesDefinition> m_CurrSpeciesList;
        /// <summary>
        /// Baseline that CheckForChange compares the current parameter against.
        /// </summary>
        private ISpeciesDefinitionListParameter m_OriSpeciesDefListParam;
        /// <summary>
        /// Array exactly as passed to the setter: slot 0 holds the original parameter and slot 1
        /// the current one.
        /// </summary>
        private ISpeciesDefinitionListParameter[] m_Params;
        /// <summary>
        /// When true, Add builds a neutral-loss definition from the typed text instead of an adduct
        /// with a modifier formula.
        /// </summary>
        private bool m_supportNeutralLoss = false;
        private System.Windows.Forms.CheckedListBox m_ListBox;
        private System.Windows.Forms.Button m_BtnAdd;
        private System.Windows.Forms.Button m_BtnDelete;
        private System.Windows.Forms.TextBox m_TextFormula;
        private bool m_ShowIndicatorIcons = false;
        /// <summary>
        /// Raised at the end of every CheckForChange call, whether or not anything differs from the
        /// original.
        /// </summary>
        public event EventHandler ValueChanged;


        #region Private Data Member

        /// <summary>
        /// Display strings (as built by GetItemDisplayString) whose checkbox cannot be cleared;
        /// they are matched against the selected item's text.
        /// </summary>
        private List<string> m_nonDeselectableItems = new List<string>();
        /// <summary>
        /// Display strings for which the delete button is disabled while that item is selected.
        /// </summary>
        private List<string> m_nonRemovableItems = new List<string>();
        /// <summary>
        /// When false, the last checked item can neither be unchecked nor deleted.
        /// </summary>
        private bool m_allowAllItemsUncheck = true;
        /// <summary>
        /// When false, Add rejects any formula containing '['.
        /// </summary>
        private bool m_allowIsotopes = true;

        /// <summary>
        /// Chooses which of two sign values Add passes to the SpeciesDefinition constructor.
        /// </summary>
        private bool m_PositiveIonControl = false;

        #endregion

        #region Constructor
        public SpeciesDefinitionsControl()
        {
            InitializeComponent();
            // Two slots, matching the original/current layout the setter expects.
            m_Params = new ISpeciesDefinitionListParameter[2];
            EnableEventHandlers();
            m_ChangeProvider.SetIconAlignment(this, ErrorIconAlignment.TopRight);
            m_ErrorProvider.SetIconAlignment(this, ErrorIconAlignment.TopRight);
            ShowIndicatorIcons = true;

            // InitializeComponent creates the add button disabled, so it is enabled here; delete
            // stays disabled until an item is selected.
            m_BtnAdd.Enabled = true;
            //remove the white background
            Bitmap bmp = Properties.Resources.DELETE;
            bmp.MakeTransparent();
            m_BtnDelete.Image = bmp;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Enable the event handlers for the controls.
        /// The event handlers that are enabled include.
        /// TextBox: TextChanged 
        /// TextBox: Validating
        /// TextBox: KeyPress
        /// CheckedListBox: ItemCheck
        /// CheckedListBox: SelectedIndexChanged
        /// </summary>
        private void EnableEventHandlers()
        {
            // Used by the constructor and after the list is reloaded. Calls must alternate with
            // DisableEventHandlers, because attaching twice would run each handler twice.
            this.m_TextFormula.TextChanged += new
            System.EventHandler(this.m_TextFormula_TextChanged);
            this.m_TextFormula.KeyPress += new KeyPressEventHandler(this.m_TextFormula_KeyPressed);
            this.m_TextFormula.Validating += new CancelEventHandler(this.m_TextFormula_Validating);
            this.m_ListBox.ItemCheck += new ItemCheckEventHandler(m_ListBox_ItemCheck);
            this.m_ListBox.SelectedIndexChanged += new EventHandler(m_ListBox_SelectedIndexChanged);

        }

        /// <summary>
        /// If ShowIndicatorIcons is true then only remove the error (i.e. the red square) from the form control. This occurs whenever the form control value (in this case m_TextFormula) changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_TextFormula_TextChanged(object sender, EventArgs e)
        {
            // Only the error provider is cleared here. The warning that Add sets is cleared by the
            // KeyPress handler instead.
            if(ShowIndicatorIcons)
            {
                m_ErrorProvider.SetError(m_TextFormula, "");
                UIControlUtilities.SetToolTip(m_ToolTip, m_TextFormula, "");
            }
        }

        /// <summary>
        /// If ShowIndicatorIcons is true and the form control shows an error or a warning, clear the icons from it whenever a key is pressed in it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_TextFormula_KeyPressed(object sender, KeyPressEventArgs e)
        {
            Control control = sender as Control;
            if (ShowIndicatorIcons)
            {
                // GetError returns an empty string when no icon is set, so ClearIcons runs only
                // while an error or warning is showing.
                if (m_ErrorProvider.GetError(control) != "" || m_WarningProvider.GetError(control) != "")
                {
                    UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                }
            }
        }

        /// <summary>
        /// Clears the text box icons whenever it validates. It never sets e.Cancel, so focus is
        /// always allowed to leave.
        /// </summary>
        private void m_TextFormula_Validating(object sender, CancelEventArgs e)
        {
            if (ShowIndicatorIcons)
            {
                Control control = sender as Control;
                UIControlUtilities.ClearIcons(control, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
            }
        }

        /// <summary>
        /// Disable the event handlers for the controls.
        /// </summary>
        private void DisableEventHandlers()
        {
            // Removing a newly created delegate works because delegates compare equal by target
            // and method.
            this.m_TextFormula.TextChanged -= new
            System.EventHandler(this.m_TextFormula_TextChanged);
            this.m_TextFormula.KeyPress -= new KeyPressEventHandler(this.m_TextFormula_KeyPressed);
            this.m_TextFormula.Validating -= new CancelEventHandler(this.m_TextFormula_Validating);
            this.m_ListBox.ItemCheck -= new ItemCheckEventHandler(m_ListBox_ItemCheck);
            this.m_ListBox.SelectedIndexChanged -= new EventHandler(m_ListBox_SelectedIndexChanged);
        }

        #endregion

        #region Event handler methods
        /// <summary>
        /// ItemCheck runs before the check state changes, so overriding e.NewValue decides the
        /// final state and CheckedItems still shows the old state. The non-deselectable rule is
        /// tested against the selected item, while Active is set on entry e.Index.
        /// </summary>
        private void m_ListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            CheckedListBox box = sender as CheckedListBox;
            if (box.SelectedItem != null)
            {
                if (m_nonDeselectableItems.Contains(box.SelectedItem.ToString()))
                {
                    if (e.NewValue == CheckState.Unchecked)
                    {
                        e.NewValue = CheckState.Checked;
                    }
                }
            }
            if (!m_allowAllItemsUncheck)
            {
                // Example: one item checked and the user unchecks it; Count is still 1 during this
                // event, so the check is forced back on.
                if (box.CheckedItems.Count == 1 && e.NewValue == CheckState.Unchecked)
                {
                    e.NewValue = CheckState.Checked;
                }
            }

            // An Indeterminate value leaves Active untouched; only Checked and Unchecked are
            // mirrored onto the entry.
            if (e.NewValue == CheckState.Checked)
            {
                m_CurrSpeciesList[e.Index].Active = true;
            }
            else if (e.NewValue == CheckState.Unchecked)
            {
                m_CurrSpeciesList[e.Index].Active = false;
            }
            m_CurrSpeciesDefListParam.Value = m_CurrSpeciesList;

            CheckForChange();
        }
        #endregion

        #region Public Method

        /// <summary>
        /// The getter casts the stored array to the concrete element type. Before the setter runs
        /// it returns null, because the constructor's array is of the interface type. The setter
        /// needs at least two elements: it reads slot 0 as the original and slot 1 as the current.
        /// </summary>
        public SpeciesDefinitionListParameter[] SpeciesDefListParameter
        {
            get
            {
                return m_Params as SpeciesDefinitionListParameter[];
            }
            set
            {

                m_OriSpeciesDefListParam = value[0];
                m_CurrSpeciesDefListParam = value[1];
                m_Params = value;
                m_CurrSpeciesList = m_CurrSpeciesDefListParam.Value;
                // Handlers are detached so that adding checked items does not run
                // m_ListBox_ItemCheck and write Active back while loading.
                DisableEventHandlers();
                m_ListBox.Items.Clear();
                for (int i = 0; i < m_CurrSpeciesList.Count; i++)
                {
                    ISpeciesDefinition def = m_CurrSpeciesList[i];
                    m_ListBox.Items.Add(GetItemDisplayString(def), def.Active);
                }
                // Runs before the handlers are reattached, but it still raises ValueChanged for
                // the freshly loaded values.
                CheckForChange();

                EnableEventHandlers();
                // Handlers are back on, so this selection runs m_ListBox_SelectedIndexChanged and
                // sets the delete button state for the first item.
                if (m_CurrSpeciesList.Count > 0)
                {
                    m_ListBox.SetSelected(0, true);
                }

            }
        }

        /// <summary>
        /// The delete button starts enabled on every selection change. It is then disabled for a
        /// non-removable item, or for the only checked item when AllowAllItemsUncheck is false.
        /// </summary>
        void m_ListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckedListBox box = sender as CheckedListBox;
            if (box != null)
            {
                m_BtnDelete.Enabled = true;
                if (box.SelectedIndex != -1)
                {
                    if (m_nonRemovableItems.Contains(box.SelectedItem.ToString()))
                    {
                        m_BtnDelete.Enabled = false;
                        return;
                    }
                    if (!m_allowAllItemsUncheck)
                    {
                        if (box.CheckedItems.Count == 1 && box.CheckedItems[0].Equals(box.SelectedItem))
                        {
                            m_BtnDelete.Enabled = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the text shown for an entry; this same text is what NonDeselectableItems and
        /// NonRemovableItems are compared with. Examples: an Adduct with formula Na gives "+Na", a
        /// Deduct gives "-Na", and an Nmer with BaseCount 6 gives "Nmer(6)". Any other type gives
        /// an empty string. Every branch that casts assumes the definition also implements
        /// IIonSpeciesDetails.
        /// </summary>
        private string GetItemDisplayString(ISpeciesDefinition def)
        {
            string str = "";
            if (def.SpeciesType == SpeciesType.Adduct)
            {
                str = "+" + ((IIonSpeciesDetails)def).ModifierFormula;
            }
            else if (def.SpeciesType == SpeciesType.Deduct)
            {
                str = "-" + ((IIonSpeciesDetails)def).ModifierFormula;
            }
            else if (def.SpeciesType == SpeciesType.Radical)
            {
                str = "Radical";
            }
            else if (def.SpeciesType == SpeciesType.Neutral)
            {
                str = "Neutral";
            }
            else if (def.SpeciesType == SpeciesType.NeutralLoss)
            {
                str = ((IIonSpeciesDetails)def).NeutralLoss;
            }
            else if (def.SpeciesType == SpeciesType.Nmer)
            {
                if (((IIonSpeciesDetails)def).BaseCount == 2)
                    str = "Dimer";
                else if (((IIonSpeciesDetails)def).BaseCount == 3)
                    str = "Trimer";
                else if (((IIonSpeciesDetails)def).BaseCount == 4)
                    str = "Tetramer";
                else if (((IIonSpeciesDetails)def).BaseCount == 5)
                    str = "Pentamer";
                else
                    str = "Nmer(" + ((IIonSpeciesDetails)def).BaseCount.ToString() + ")";
            }
            return str;
        }
        public bool PositiveIonControl
        {
            get { return m_PositiveIonControl; }
            set
            {
                m_PositiveIonControl = value;
            }
        }
        /// <summary>
        /// Builds a definition from the trimmed text and validates it. If it is valid and has no
        /// existing match, the definition is appended to both the list and the list box; if it is
        /// invalid, a warning is shown.
        /// </summary>
        private void m_BtnAdd_Click(object sender, EventArgs e)
        {
            if(ShowIndicatorIcons)
            {
                // Clears any warning left by an earlier failed add before the new text is checked.
                m_WarningProvider.SetError(m_TextFormula, "");
                UIControlUtilities.SetToolTip(m_ToolTip, m_TextFormula, "");
            }

            ISpeciesDefinition def;
            string modifer = m_TextFormula.Text.Trim();
            if (m_supportNeutralLoss)
            {
                // In neutral-loss mode the definition is built with the Neutral type value and the
                // typed text is stored as its NeutralLoss.
                def = new SpeciesDefinition((int)SpeciesType.Neutral, 0, 0, null, true);
                ((IIonSpeciesDetails)def).NeutralLoss = modifer;
            }
            else
            {
                // The two branches differ only in the second constructor argument: -1 for a
                // positive-ion control, 1 otherwise.
                if (m_PositiveIonControl)
                {
                    def = new SpeciesDefinition(1, -1, 1, modifer, true);
                }
                else
                {
                    def = new SpeciesDefinition(1, 1, 1, modifer, true);
                }
            }
            bool isAddValid = true;
            // Example: with isotopes disallowed, any text containing '[' sets isAddValid to false
            // and falls through to the warning branch.
            if (!m_allowIsotopes)
            {
                int indexOfIsotope = modifer.IndexOf('[');
                if (indexOfIsotope >= 0)
                {
                    isAddValid = false;
                }
            }
            if (isAddValid && def.IsValid())
            {

                // Becomes true when an existing entry of the matching type already has the same
                // text. In that case nothing is added and no warning is shown.
                bool insertOK = false;
                if (m_supportNeutralLoss)
                {
                    for (int i = 0; i < m_CurrSpeciesList.Count; i++)
                    {
                        if (((IIonSpeciesDetails)def).NeutralLoss == ((IIonSpeciesDetails) m_CurrSpeciesList[i]).NeutralLoss
                            && m_CurrSpeciesList[i].SpeciesType == SpeciesType.NeutralLoss)
                        {
                            insertOK = true;
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < m_CurrSpeciesList.Count; i++)
                    {
                        if (((IIonSpeciesDetails) def).ModifierFormula == ((IIonSpeciesDetails) m_CurrSpeciesList[i]).ModifierFormula
                            && m_CurrSpeciesList[i].SpeciesType == SpeciesType.Adduct)
                        {
                            insertOK = true;
                            break;
                        }
                    }
                }
                if (!insertOK)
                {
                    if (def.IsValid())
                    {
                        m_CurrSpeciesList.Add(def);
                    }
                    m_CurrSpeciesDefListParam.Value = m_CurrSpeciesList;
                    //Add to the list
                    m_ListBox.Items.Add(GetItemDisplayString(def), def.Active);
                    // Selecting the new last item runs the SelectedIndexChanged handler, which
                    // sets the delete button state for it.
                    m_ListBox.SetSelected(m_ListBox.Items.Count - 1, true);
                    CheckForChange();
                    return;
                }
            }
            else
            {
                // With indicator icons off, a rejected formula is dropped without any feedback.
                if (ShowIndicatorIcons)
                {
                    string message = "";
                    if (modifer != "")
                    {
                        message = modifer + " is not a valid formula";
                    }
                    else
                    {
                        message = "Empty is not a valid formula";
                    }

                    m_WarningProvider.SetError(m_TextFormula, message);
                    UIControlUtilities.SetToolTip(m_ToolTip, m_TextFormula, message);
                    m_TextFormula.Focus();
                }
            }
        }

        /// <summary>
        /// Removes the selected entry from the list and the list box at the same index, then moves
        /// the selection to a neighbouring item. With nothing selected, nothing is removed, but
        /// CheckForChange still runs.
        /// </summary>
        private void m_BtnDelete_Click(object sender, EventArgs e)
        {
            bool cantDeleteUncheck = false;
            if (m_ListBox.SelectedIndex != -1)
            {
                m_BtnDelete.Enabled = true;
                // This flags the case where the only checked item is the selected one; it blocks
                // deletion only when AllowAllItemsUncheck is false.
                if (m_ListBox.CheckedItems.Count == 1 && m_ListBox.CheckedItems[0].Equals(m_ListBox.SelectedItem))
                {
                    cantDeleteUncheck = true;
                }
                // If AllowAllItemsUncheck is false and this is the only item checked (and it is the seleced item) then you can't delete it.
                if (!m_allowAllItemsUncheck)
                {
                    if (cantDeleteUncheck)
                    {
                        return;
                    }
                }
                int currSelectIndex = m_ListBox.SelectedIndex;
                m_CurrSpeciesList.RemoveAt(currSelectIndex);
                m_CurrSpeciesDefListParam.Value = m_CurrSpeciesList;

                // Example: with 3 items and the last (index 2) selected, index 1 is selected after
                // removal. With the middle one selected, index 1 stays selected and now shows the
                // former third item. With a single item, selectIndex becomes -1 and nothing is
                // selected.
                int selectIndex = m_ListBox.SelectedIndex;
                if (m_ListBox.SelectedIndex == m_ListBox.Items.Count - 1)
                {
                    selectIndex = m_ListBox.Items.Count - 2;
                }
                m_ListBox.Items.RemoveAt(currSelectIndex);
                if (selectIndex != -1)
                {
                    m_ListBox.SetSelected(selectIndex, true);
                }
                if (m_ListBox.Items.Count == 0)
                {
                    m_BtnDelete.Enabled = false;
                }
            }
            CheckForChange();
        }
        #endregion

        /// <summary>
        /// Returns false as soon as an inactive H adduct is met. Example: H active, Na active and K
        /// inactive give count 1, so the result is false. Because &amp;&amp; binds tighter than ||,
        /// entries whose formula is K or NH4 are counted whatever their species type. A null list
        /// also returns false.
        /// </summary>
        public bool EnableSaltDominated
        {
            get
            {
                //if H is checked and at least two of Sodium/Potassium/Ammonium are checked, then return true, otherwise false.
                if (m_CurrSpeciesList != null)
                {
                    int count = 0;
                    bool containsH = false;
                    for (int i = 0; i < m_CurrSpeciesList.Count; i++)
                    {
                        if (m_CurrSpeciesList[i].SpeciesType == SpeciesType.Adduct 
                            && ((IIonSpeciesDetails) m_CurrSpeciesList[i]).ModifierFormula == "H")
                        {
                            if (!m_CurrSpeciesList[i].Active)
                            {
                                return false;
                            }
                            containsH = true;
                        }
                        else if (m_CurrSpeciesList[i].SpeciesType == SpeciesType.Adduct
                                 && ((IIonSpeciesDetails)m_CurrSpeciesList[i]).ModifierFormula == "Na" || ((IIonSpeciesDetails)m_CurrSpeciesList[i]).ModifierFormula == "K" ||((IIonSpeciesDetails)m_CurrSpeciesList[i]).ModifierFormula == "NH4")
                        {
                            if (m_CurrSpeciesList[i].Active)
                            {
                                count++;
                            }
                        }
                    }
                    if (containsH && count >= 2)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }
        #region helper methods
        /// <summary>
        /// Clears the icons on the whole control before setting the change marker, so the change
        /// icon replaces any error or warning. Because ValueChanged fires on every call, listeners
        /// are notified even when an edit restores the original values.
        /// </summary>
        private void CheckForChange()
        {
            //check to see if there is a change
            if (!m_CurrSpeciesDefListParam.Equals(m_OriSpeciesDefListParam))
            {
                if (ShowIndicatorIcons)
                {
                    UIControlUtilities.ClearIcons(this, m_ErrorProvider, m_ChangeProvider, m_WarningProvider, m_ToolTip);
                    m_ChangeProvider.SetError(this, "This value has changed");
                }
            }
            else
            {
                if (ShowIndicatorIcons)
                {
                    m_ChangeProvider.SetError(this, "");
                }
            }
            EventHelper.FireEventSynchronously(this.ValueChanged, new object[] { this, EventArgs.Empty });
        }
        #endregion

        #region Property
        /// <summary>
        /// The setter appends to the existing entries rather than replacing them, so repeated
        /// assignments accumulate; a null array throws. The getter returns a new array each time.
        /// </summary>
        public string[] NonDeselectableItems
        {
            get { return m_nonDeselectableItems.ToArray(); }
            set 
            { 
                foreach (string item in value)
                {
                    m_nonDeselectableItems.Add(item);
                }
            }
        }
        /// <summary>
        /// Like NonDeselectableItems, assignments append rather than replace, and the getter
        /// returns a copy.
        /// </summary>
        public string[] NonRemovableItems
        {
            get { return m_nonRemovableItems.ToArray(); }
            set 
            {
                foreach(string item in value)
                {
                    m_nonRemovableItems.Add(item);
                }
            }
        }

        public bool AllowAllItemsUncheck
        {
            get { return m_allowAllItemsUncheck; }
            set { m_allowAllItemsUncheck = value; }
        }
        public bool ShowIndicatorIcons
        {
            get { return m_ShowIndicatorIcons; }
            set { m_ShowIndicatorIcons = value; }
        }
        /// <summary>
        /// Read only when the add button is clicked, so changing it affects later additions only.
        /// </summary>
        public bool AllowIsotopes
        {
            get { return m_allowIsotopes; }
            set { m_allowIsotopes = value; }
        }
        /// <summary>
        /// Read by Add both when building the definition and when choosing which entries count as
        /// duplicates.
        /// </summary>
        public bool SupportsNeutralLoss
        {
            get { return m_supportNeutralLoss; }
            set
            {
                m_supportNeutralLoss = value;
            }
        }
        #endregion

        #region Windows.Form Designer

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and lays them out. The change, error and warning providers
        /// used here are not created in this method. CheckOnClick makes a single click toggle an
        /// item, which raises ItemCheck.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ListBox = new System.Windows.Forms.CheckedListBox();
            this.m_BtnAdd = new System.Windows.Forms.Button();
            this.m_BtnDelete = new System.Windows.Forms.Button();
            this.m_TextFormula = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ListBox
            // 
            this.m_ListBox.CheckOnClick = true;
            this.m_ListBox.FormattingEnabled = true;
            this.m_ListBox.Location = new System.Drawing.Point(7, 3);
            this.m_ListBox.Name = "m_ListBox";
            this.m_ListBox.Size = new System.Drawing.Size(159, 109);
            this.m_ListBox.TabIndex = 0;
            // 
            // m_BtnAdd
            // 
            this.m_BtnAdd.Enabled = false;
            this.m_BtnAdd.Font = new System.Drawing.Font("Impact", 10.2F);
            this.m_BtnAdd.Location = new System.Drawing.Point(99, 122);
            this.m_BtnAdd.Name = "m_BtnAdd";
            this.m_BtnAdd.Size = new System.Drawing.Size(28, 23);
            this.m_BtnAdd.TabIndex = 2;
            this.m_BtnAdd.Text = "+";
            this.m_BtnAdd.UseVisualStyleBackColor = true;
            this.m_BtnAdd.Click += new System.EventHandler(this.m_BtnAdd_Click);
            // 
            // m_BtnDelete
            // 
            this.m_BtnDelete.Enabled = false;
            this.m_BtnDelete.Location = new System.Drawing.Point(138, 122);
            this.m_BtnDelete.Name = "m_BtnDelete";
            this.m_BtnDelete.Size = new System.Drawing.Size(28, 23);
            this.m_BtnDelete.TabIndex = 3;
            this.m_BtnDelete.UseVisualStyleBackColor = true;
            this.m_BtnDelete.Click += new System.EventHandler(this.m_BtnDelete_Click);
            // 
            // m_TextFormula
            // 
            this.m_TextFormula.Location = new System.Drawing.Point(7, 123);
            this.m_TextFormula.Name = "m_TextFormula";
            this.m_TextFormula.Size = new System.Drawing.Size(73, 20);
            this.m_TextFormula.TabIndex = 1;
            // 
            // SpeciesDefinitionsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.m_TextFormula);
            this.Controls.Add(this.m_BtnDelete);
            this.Controls.Add(this.m_BtnAdd);
            this.Controls.Add(this.m_ListBox);
            this.Location = new System.Drawing.Point(4, 4);
            this.Name = "SpeciesDefinitionsControl";
            this.Size = new System.Drawing.Size(170, 151);
            this.Controls.SetChildIndex(this.m_ListBox, 0);
            this.Controls.SetChildIndex(this.m_BtnAdd, 0);
            this.Controls.SetChildIndex(this.m_BtnDelete, 0);
            this.Controls.SetChildIndex(this.m_TextFormula, 0);
            ((System.ComponentModel.ISupportInitialize)(this.m_ChangeProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_WarningProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
