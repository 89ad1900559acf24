using System;
using System.Windows.Forms;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    #region class PeakLabelsForm

    /// <summary>
    /// This is the dialog to change peak labels.
    /// </summary>
    internal partial class PeakLabelsForm : Form
    {
        #region Fields
        private int m_eicLabelTypeNum;
        private int m_peakLabelypeNum;
        private bool[] m_eicLabelState;
        private bool[] m_peelLabelState;
        private bool m_displayLabelNameState;
        internal bool IsInMethodEditor;
        #endregion 

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public PeakLabelsForm()
        {
            InitializeComponent();
            // InitializeVariables sizes the state arrays from the item counts, so the lists must
            // be filled first.
            InitializePeakLabelListBoxes();
            InitializeVariables();
            // Shown is raised only on the first showing, so the snapshot and lock state are also
            // taken each time the reused dialog becomes visible again.
            VisibleChanged += delegate(object sender, EventArgs e) { if (Visible) PeakLabelsForm_Shown(sender, e); };
        }// End PeakLabelsForm()
        #endregion

        /// <summary>
        /// Initialize peak label.
        /// </summary>
        private void InitializePeakLabelListBoxes()
        {
            PeakLabelItem eicItem1 = new PeakLabelItem(PeakLabelType.AnalyteName, ResICPChromSpec.AnalyteName);
            PeakLabelItem eicItem2 = new PeakLabelItem(PeakLabelType.RetantionTime, ResICPChromSpec.RetantionTime);
            PeakLabelItem eicItem3 = new PeakLabelItem(PeakLabelType.Responce, ResICPChromSpec.Area);
            PeakLabelItem eicItem4 = new PeakLabelItem(PeakLabelType.Height, ResICPChromSpec.Heiht);

            // The EIC rows are, by index, AnalyteName, RetantionTime, Area and Height.
            m_clEICLabels.BeginUpdate();
            m_clEICLabels.Items.Add(eicItem1);
            m_clEICLabels.Items.Add(eicItem2);
            m_clEICLabels.Items.Add(eicItem3);
            m_clEICLabels.Items.Add(eicItem4);
            m_clEICLabels.EndUpdate();

            PeakLabelItem peakItem1 = new PeakLabelItem(PeakLabelType.RetantionTime, ResICPChromSpec.RetantionTime);
            PeakLabelItem peakItem2 = new PeakLabelItem(PeakLabelType.Responce, ResICPChromSpec.Area);
            PeakLabelItem peakItem3 = new PeakLabelItem(PeakLabelType.ScanNumber, ResICPChromSpec.ScanNumber);
            PeakLabelItem peakItem4 = new PeakLabelItem(PeakLabelType.Height, ResICPChromSpec.Heiht);

            // peakItem4 is added before peakItem3, so the rows are, by index, RetantionTime, Area,
            // Height and ScanNumber. Code reading checks by index must follow this order.
            m_clPeakLabels.BeginUpdate();
            m_clPeakLabels.Items.Add(peakItem1);
            m_clPeakLabels.Items.Add(peakItem2);
            m_clPeakLabels.Items.Add(peakItem4);
            m_clPeakLabels.Items.Add(peakItem3);
            m_clPeakLabels.EndUpdate();
        }// End InitializePeakLabelListBoxes()

        /// <summary>
        /// Initialize variables.
        /// </summary>
        private void InitializeVariables()
        {
            m_eicLabelTypeNum = m_clEICLabels.Items.Count;
            m_peakLabelypeNum = m_clPeakLabels.Items.Count;
            // There is one slot per row, false to start, matching the unchecked rows.
            m_eicLabelState = new bool[m_eicLabelTypeNum];
            m_peelLabelState = new bool[m_peakLabelypeNum];
            m_displayLabelNameState = false;
        }// End InitializeVariables()
        
        /// <summary>
        /// Function to handle cancel.
        /// </summary>
        private void CancelUserOperation()
        {
            // This puts back the check states captured when the form was shown.
            for (int i = 0; i < m_clEICLabels.Items.Count; i++)
            {
                m_clEICLabels.SetItemChecked(i, m_eicLabelState[i]);
            }
            for (int i = 0; i < m_clPeakLabels.Items.Count; i++)
            {
                m_clPeakLabels.SetItemChecked(i, m_peelLabelState[i]);
            }
            m_cbLabelNameOnOff.Checked = m_displayLabelNameState;
        }// End CancelUserOperation()

        /// <summary>
        /// Event raised when user clicks btnOK.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">Event arguments object for common event argument.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // The flag is cleared on closing, so the peak list is enabled on the next showing
            // unless the caller sets it again.
            IsInMethodEditor = false;
            this.Hide();
        }// End btnOK_Click()   
        
        /// <summary>
        /// Event raised when user clicks btnCancel.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">Event arguments object for common event argument.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelUserOperation();
            DialogResult = DialogResult.Cancel;
            IsInMethodEditor = false;
            this.Hide();
        }// End btnCancel_Click()   

        /// <summary>
        /// Event raised when user shows this form.
        /// </summary>
        /// <param name="sender">The object generating the event.</param>
        /// <param name="e">Event arguments object for common event argument.</param>
        private void PeakLabelsForm_Shown(object sender, EventArgs e)
        {
            // The snapshot taken here is what Cancel restores.
            for (int i = 0; i < m_clEICLabels.Items.Count; i++)
            {
                m_eicLabelState[i] = m_clEICLabels.GetItemChecked(i);
            }
            for (int i = 0; i < m_clPeakLabels.Items.Count; i++)
            {
                m_peelLabelState[i] = m_clPeakLabels.GetItemChecked(i);
            }

            m_displayLabelNameState = m_cbLabelNameOnOff.Checked;

            // In the method editor only the peak label list and its caption are locked. The EIC
            // list and the name checkbox stay editable.
            m_clPeakLabels.Enabled = !IsInMethodEditor;
            label2.Enabled = !IsInMethodEditor;
        }// End PeakLabelsForm_Shown()
    }
    #endregion class PeakLabelsForm
}
