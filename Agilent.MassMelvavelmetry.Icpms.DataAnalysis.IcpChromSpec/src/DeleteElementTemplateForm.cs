using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// Lists the element templates laid over the spectrum; the ones selected when OK is pressed
    /// are removed by the caller.
    /// </summary>
    internal class DeleteElementTemplateForm : Form
    {
        internal ListBox m_displayedElement;
        private Button m_ok;
        private Button m_cancel;

        internal DeleteElementTemplateForm()
        {
            m_displayedElement = new ListBox();
            m_displayedElement.SelectionMode = SelectionMode.MultiExtended;
            m_displayedElement.Location = new Point(12, 12);
            m_displayedElement.Size = new Size(200, 160);
            m_ok = new Button();
            m_ok.Text = "OK";
            m_ok.DialogResult = DialogResult.OK;
            m_ok.Location = new Point(56, 184);
            m_cancel = new Button();
            m_cancel.Text = "Cancel";
            m_cancel.DialogResult = DialogResult.Cancel;
            m_cancel.Location = new Point(137, 184);
            Text = "Delete Element Template";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(224, 219);
            AcceptButton = m_ok;
            CancelButton = m_cancel;
            Controls.AddRange(new Control[] { m_displayedElement, m_ok, m_cancel });
        }
    }
}
