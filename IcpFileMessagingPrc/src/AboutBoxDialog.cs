using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// About box: the program's title, version and copyright, closed with OK. Key presses on the
    /// OK button reach <see cref="OnButtonOkKeyDown"/>, which derived dialogs may override.
    /// </summary>
    public class AboutBoxDialog : Form
    {
        public AboutBoxDialog()
        {
            Assembly asm = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            string title = asm.GetName().Name;
            var titleAttr = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyTitleAttribute));
            if (titleAttr != null && titleAttr.Title.Length > 0)
                title = titleAttr.Title;
            var copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(asm, typeof(AssemblyCopyrightAttribute));

            m_text = new Label();
            m_text.Location = new Point(12, 12);
            m_text.Size = new Size(296, 60);
            m_text.Text = title + Environment.NewLine
                + "Version " + asm.GetName().Version + Environment.NewLine
                + (copyright != null ? copyright.Copyright : string.Empty);

            m_ok = new Button();
            m_ok.Text = "OK";
            m_ok.DialogResult = DialogResult.OK;
            m_ok.Location = new Point(233, 80);
            m_ok.Size = new Size(75, 23);
            m_ok.KeyDown += new KeyEventHandler(OnButtonOkKeyDown);

            Text = "About " + title;
            ClientSize = new Size(320, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = m_ok;
            CancelButton = m_ok;
            Controls.Add(m_text);
            Controls.Add(m_ok);
        }

        protected virtual void OnButtonOkKeyDown(object sender, KeyEventArgs e)
        {
        }

        private Label m_text;
        private Button m_ok;
    }
}
