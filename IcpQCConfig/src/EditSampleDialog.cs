namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;
    using Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Properties;

    /// <summary>
    /// Edits the category and the QC criteria of one QC sample: the category, the reference and
    /// prep-blank samples, and for the filter and main criteria the measured value with its lower
    /// and upper reference values. The measured values offered follow the category and the
    /// reference values follow the measured value. DataList holds the columns that were changed.
    /// </summary>
    internal class EditSampleDialog : Form
    {
        // The categories that have measured-value lists (MeasValueListBuilderFactory).
        private static readonly QCCategory[] s_categories = new QCCategory[]
        {
            QCCategory.Sample, QCCategory.Blank, QCCategory.Calib, QCCategory.CalibCheck,
            QCCategory.Spike, QCCategory.Duplicate, QCCategory.Dilution, QCCategory.ISTD
        };

        private const string NoSampleText = "(none)";

        private QCConfigDataSet.QCSampleRow m_row;
        private bool m_wasIstd;
        private List<NameValue> m_dataList = new List<NameValue>();

        private ComboBox m_category = new ComboBox();
        private ComboBox m_refSample = new ComboBox();
        private ComboBox m_pbSample = new ComboBox();
        private ComboBox m_filterCheck = new ComboBox();
        private ComboBox m_filterMeas = new ComboBox();
        private ComboBox m_filterLow = new ComboBox();
        private ComboBox m_filterUpper = new ComboBox();
        private ComboBox m_mainMeas = new ComboBox();
        private ComboBox m_mainLow = new ComboBox();
        private ComboBox m_mainUpper = new ComboBox();

        internal EditSampleDialog(QCConfigGridControl grid, short groupID, short sampleID)
        {
            m_row = grid.QCConfigDataSet.QCSample.FindByQCSampleIDGroupID(sampleID, groupID);
            if (m_row == null)
            {
                throw new ExecuterException(Resources.ErrMsg_InvalidData);
            }
            m_wasIstd = !m_row.IsISTDFlagNull() && m_row.ISTDFlag;

            InitializeComponent();

            foreach (QCCategory qcCategory in s_categories)
            {
                m_category.Items.Add(new CategoryComboItem(qcCategory));
            }
            m_refSample.Items.Add(NoSampleText);
            m_pbSample.Items.Add(NoSampleText);
            foreach (QCConfigDataSet.QCSampleRow row in grid.QCConfigDataSet.QCSample.Select(string.Format("GroupID = {0}", groupID)))
            {
                if (row.QCSampleID == sampleID || row.IsShortNameNull() || (!row.IsISTDFlagNull() && row.ISTDFlag))
                {
                    continue;
                }
                m_refSample.Items.Add(new RefSampleComboItem(groupID, row.QCSampleID, row.ShortName));
                if (!row.IsCategoryNull() && row.Category == QCCategory.Blank.ToString())
                {
                    m_pbSample.Items.Add(new PBSampleComboItem(groupID, row.QCSampleID, row.ShortName));
                }
            }
            m_filterCheck.Items.Add(new FilterYesNoComboItem(YesNo.Yes));
            m_filterCheck.Items.Add(new FilterYesNoComboItem(YesNo.No));

            string category = m_row.IsCategoryNull() ? QCCategory.Sample.ToString() : m_row.Category;
            SelectItem(m_category, delegate(object item) { return ((CategoryComboItem)item).ItemValue == category; });
            SelectItem(m_refSample, delegate(object item) { RefSampleComboItem r = item as RefSampleComboItem; return (m_row.IsReferenceSampleIDNull()) ? r == null : (r != null && r.ReferenceSampleID == m_row.ReferenceSampleID); });
            SelectItem(m_pbSample, delegate(object item) { PBSampleComboItem p = item as PBSampleComboItem; return (m_row.IsPrepBlankSampleIDNull()) ? p == null : (p != null && p.PBSampleID == m_row.PrepBlankSampleID); });
            bool filterOn = !m_row.IsFilterCheckOnNull() && m_row.FilterCheckOn;
            SelectItem(m_filterCheck, delegate(object item) { return ((FilterYesNoComboItem)item).YesNo == (filterOn ? YesNo.Yes : YesNo.No); });

            FillMeasLists(
                m_row.IsFilterMeasuredValueNull() ? null : m_row.FilterMeasuredValue,
                m_row.IsMainMeasuredValueNull() ? null : m_row.MainMeasuredValue);
            FillRefLists(m_filterMeas, m_filterLow, m_filterUpper, true,
                m_row.IsFilterLowerReferenceValueNull() ? null : m_row.FilterLowerReferenceValue,
                m_row.IsFilterUpperReferenceValueNull() ? null : m_row.FilterUpperReferenceValue);
            FillRefLists(m_mainMeas, m_mainLow, m_mainUpper, false,
                m_row.IsMainLowerReferenceValueNull() ? null : m_row.MainLowerReferenceValue,
                m_row.IsMainUpperReferenceValueNull() ? null : m_row.MainUpperReferenceValue);
            UpdateFilterEnabled();

            m_category.SelectedIndexChanged += delegate
            {
                FillMeasLists(SelectedValue(m_filterMeas), SelectedValue(m_mainMeas));
                FillRefLists(m_filterMeas, m_filterLow, m_filterUpper, true, SelectedValue(m_filterLow), SelectedValue(m_filterUpper));
                FillRefLists(m_mainMeas, m_mainLow, m_mainUpper, false, SelectedValue(m_mainLow), SelectedValue(m_mainUpper));
            };
            m_filterMeas.SelectedIndexChanged += delegate { FillRefLists(m_filterMeas, m_filterLow, m_filterUpper, true, SelectedValue(m_filterLow), SelectedValue(m_filterUpper)); };
            m_mainMeas.SelectedIndexChanged += delegate { FillRefLists(m_mainMeas, m_mainLow, m_mainUpper, false, SelectedValue(m_mainLow), SelectedValue(m_mainUpper)); };
            m_filterCheck.SelectedIndexChanged += delegate { UpdateFilterEnabled(); };
        }

        /// <summary>
        /// The sample was an ISTD before the edit.
        /// </summary>
        internal bool WasISTD
        {
            get { return m_wasIstd; }
        }

        /// <summary>
        /// The changed columns with their new values, after OK.
        /// </summary>
        internal List<NameValue> DataList
        {
            get { return m_dataList; }
        }

        private QCCategory SelectedCategory
        {
            get
            {
                CategoryComboItem item = m_category.SelectedItem as CategoryComboItem;
                return (item == null) ? QCCategory.Sample : item.QCCategory;
            }
        }

        private static string SelectedValue(ComboBox combo)
        {
            IComboItem item = combo.SelectedItem as IComboItem;
            return (item == null) ? null : item.ItemValue;
        }

        private static void SelectItem(ComboBox combo, Predicate<object> match)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                if (match(combo.Items[i]))
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
            if (combo.Items.Count > 0)
            {
                combo.SelectedIndex = 0;
            }
        }

        private void FillMeasLists(string filterValue, string mainValue)
        {
            IMeasValueListBuilder builder = MeasValueListBuilderFactory.GetInstance(SelectedCategory.ToString());
            FillCombo(m_filterMeas, (builder == null) ? new List<string>() : builder.GetFilterMeasList(), filterValue,
                delegate(string name) { return new FilterMeasListComboItem(ParseMeasValue(name)); });
            FillCombo(m_mainMeas, (builder == null) ? new List<string>() : builder.GetMainMeasList(), mainValue,
                delegate(string name) { return new MainMeasListComboItem(ParseMeasValue(name)); });
        }

        private void FillRefLists(ComboBox meas, ComboBox low, ComboBox upper, bool isFilter, string lowValue, string upperValue)
        {
            string measValue = SelectedValue(meas);
            IRefValueListBuilder builder = (measValue == null) ? null : RefValueListBuilderFactory.GetInstance(measValue);
            List<string> lowList = (builder == null) ? new List<string>(new string[] { RefValue.None.ToString() }) : builder.GetLowRefValueList(SelectedCategory);
            List<string> upperList = (builder == null) ? new List<string>(new string[] { RefValue.None.ToString() }) : builder.GetUpperRefValueList(SelectedCategory);
            FillCombo(low, lowList, lowValue,
                delegate(string name) { return new LowRefValueComboItem((RefValue)Enum.Parse(typeof(RefValue), name), isFilter); });
            FillCombo(upper, upperList, upperValue,
                delegate(string name) { return new UpperRefValueComboItem((RefValue)Enum.Parse(typeof(RefValue), name), isFilter); });
        }

        private static MeasValue ParseMeasValue(string name)
        {
            return (MeasValue)Enum.Parse(typeof(MeasValue), name);
        }

        /// <summary>
        /// Fills the combo with one item a name; the item whose value is the given one stays
        /// selected, else the first.
        /// </summary>
        private static void FillCombo(ComboBox combo, List<string> names, string selected, Converter<string, IComboItem> create)
        {
            combo.BeginUpdate();
            try
            {
                combo.Items.Clear();
                foreach (string name in names)
                {
                    combo.Items.Add(create(name));
                }
                // The stored value may be an alias of the listed name (the same enum value).
                SelectItem(combo, delegate(object item)
                {
                    return selected != null && SameValue(((IComboItem)item).ItemValue, selected);
                });
            }
            finally
            {
                combo.EndUpdate();
            }
        }

        private static bool SameValue(string a, string b)
        {
            if (a == b)
            {
                return true;
            }
            if (Enum.IsDefined(typeof(MeasValue), a) && Enum.IsDefined(typeof(MeasValue), b))
            {
                return Enum.Parse(typeof(MeasValue), a).Equals(Enum.Parse(typeof(MeasValue), b));
            }
            return false;
        }

        private void UpdateFilterEnabled()
        {
            bool on = SelectedValue(m_filterCheck) == YesNo.Yes.ToString();
            m_filterMeas.Enabled = on;
            m_filterLow.Enabled = on;
            m_filterUpper.Enabled = on;
        }

        private void OnOKClick(object sender, EventArgs e)
        {
            bool filterOn = SelectedValue(m_filterCheck) == YesNo.Yes.ToString();
            if (filterOn && SelectedValue(m_filterLow) == RefValue.None.ToString() && SelectedValue(m_filterUpper) == RefValue.None.ToString())
            {
                UiUtilities.ShowMessage(this, Resources.Msg_BothFilterRefNone, QCTableConfiguration.AppTitleQCConfig, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string mainMeas = SelectedValue(m_mainMeas);
            if ((mainMeas == null || mainMeas == MeasValue.None.ToString()) && SelectedValue(m_mainLow) == RefValue.None.ToString() && SelectedValue(m_mainUpper) == RefValue.None.ToString())
            {
                UiUtilities.ShowMessage(this, Resources.Msg_BothMainRefNone, QCTableConfiguration.AppTitleQCConfig, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            m_dataList.Clear();
            AddIfChanged(QCSchema.QCSample.Category, SelectedValue(m_category));
            RefSampleComboItem refItem = m_refSample.SelectedItem as RefSampleComboItem;
            AddIfChanged(QCSchema.QCSample.ReferenceSampleID, (refItem == null) ? (object)DBNull.Value : refItem.ReferenceSampleID);
            PBSampleComboItem pbItem = m_pbSample.SelectedItem as PBSampleComboItem;
            AddIfChanged(QCSchema.QCSample.PrepBlankSampleID, (pbItem == null) ? (object)DBNull.Value : pbItem.PBSampleID);
            AddIfChanged(QCSchema.QCSample.FilterCheckOn, filterOn);
            AddIfChanged(QCSchema.QCSample.FilterMeasuredValue, SelectedValue(m_filterMeas));
            AddIfChanged(QCSchema.QCSample.FilterLowerReferenceValue, SelectedValue(m_filterLow));
            AddIfChanged(QCSchema.QCSample.FilterUpperReferenceValue, SelectedValue(m_filterUpper));
            AddIfChanged(QCSchema.QCSample.MainMeasuredValue, SelectedValue(m_mainMeas));
            AddIfChanged(QCSchema.QCSample.MainLowerReferenceValue, SelectedValue(m_mainLow));
            AddIfChanged(QCSchema.QCSample.MainUpperReferenceValue, SelectedValue(m_mainUpper));
            // A bound counts in the criteria only with its sign; a new bound gets "<=".
            AddSignIfNew(QCSchema.QCSample.FilterLowerReferenceSign, SelectedValue(m_filterLow));
            AddSignIfNew(QCSchema.QCSample.FilterUpperReferenceSign, SelectedValue(m_filterUpper));
            AddSignIfNew(QCSchema.QCSample.MainLowerReferenceSign, SelectedValue(m_mainLow));
            AddSignIfNew(QCSchema.QCSample.MainUpperReferenceSign, SelectedValue(m_mainUpper));

            this.DialogResult = DialogResult.OK;
        }

        private void AddSignIfNew(string column, string refValue)
        {
            if (refValue != null && refValue != RefValue.None.ToString() && m_row.IsNull(column))
            {
                m_dataList.Add(new NameValue(column, "<="));
            }
        }

        private void AddIfChanged(string column, object value)
        {
            if (value == null)
            {
                value = DBNull.Value;
            }
            if (!object.Equals(m_row[column], value))
            {
                m_dataList.Add(new NameValue(column, value));
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            string[] labels = new string[]
            {
                "Category:", "Reference sample:", "Prep blank sample:",
                "Filter check:", "Filter measured value:", "Filter lower reference:", "Filter upper reference:",
                "Main measured value:", "Main lower reference:", "Main upper reference:"
            };
            ComboBox[] combos = new ComboBox[]
            {
                m_category, m_refSample, m_pbSample,
                m_filterCheck, m_filterMeas, m_filterLow, m_filterUpper,
                m_mainMeas, m_mainLow, m_mainUpper
            };
            for (int i = 0; i < combos.Length; i++)
            {
                int top = 12 + i * 28 + ((i >= 3) ? 10 : 0) + ((i >= 7) ? 10 : 0);
                Label label = new Label();
                label.Text = labels[i];
                label.Location = new Point(12, top + 3);
                label.Size = new Size(150, 20);
                combos[i].DropDownStyle = ComboBoxStyle.DropDownList;
                combos[i].Location = new Point(170, top);
                combos[i].Size = new Size(220, 21);
                combos[i].TabIndex = i;
                this.Controls.Add(label);
                this.Controls.Add(combos[i]);
            }

            Button ok = new Button();
            ok.Text = "OK";
            ok.Location = new Point(234, 320);
            ok.Size = new Size(75, 25);
            ok.Click += new EventHandler(this.OnOKClick);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(315, 320);
            cancel.Size = new Size(75, 25);
            this.Controls.Add(ok);
            this.Controls.Add(cancel);
            this.AcceptButton = ok;
            this.CancelButton = cancel;

            this.Text = "Edit Category and Criteria - " + (m_row.IsShortNameNull() ? string.Empty : m_row.ShortName);
            this.ClientSize = new Size(404, 357);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
