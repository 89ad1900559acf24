using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    /// <summary>
    /// The factors of a multiply-concentration request, keyed by calibration level name.
    /// </summary>
    public class MultiplyConcSetEventArgs : EventArgs
    {
        private Dictionary<string, object> m_multiply;

        public MultiplyConcSetEventArgs(Dictionary<string, object> multiply)
        {
            m_multiply = multiply;
        }

        public Dictionary<string, object> Multiply
        {
            get { return m_multiply; }
        }
    }

    /// <summary>
    /// Asks for one factor per calibration level of the full quant grid; OK raises MultiplyConcSet
    /// with the factors typed, as typed, for the levels given one (the grid changes those levels
    /// only: it converts the factors, and clears cells of a factor that is not a number).
    /// </summary>
    internal class MultiplyConcDialog : Form
    {
        private Dictionary<string, TextBox> m_factors = new Dictionary<string, TextBox>();

        public event EventHandler<MultiplyConcSetEventArgs> MultiplyConcSet;

        internal MultiplyConcDialog(FullQuantTableGridControl grid)
        {
            Text = "Multiply Concentration";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.AutoSize = true;
            table.Dock = DockStyle.Fill;
            foreach (string level in grid.GetCurrentLevelNames)
            {
                if (m_factors.ContainsKey(level))
                    continue;
                Label label = new Label();
                label.Text = "Level " + level;
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                TextBox factor = new TextBox();
                m_factors.Add(level, factor);
                table.Controls.Add(label);
                table.Controls.Add(factor);
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            Button ok = new Button();
            ok.Text = "OK";
            ok.Click += new EventHandler(OnOK);
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);

            Controls.Add(table);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(260, 40 + 28 * Math.Max(1, m_factors.Count) + buttons.Height);
        }

        private void OnOK(object sender, EventArgs e)
        {
            Dictionary<string, object> multiply = new Dictionary<string, object>();
            foreach (KeyValuePair<string, TextBox> factor in m_factors)
            {
                if (factor.Value.Text.Trim().Length > 0)
                    multiply.Add(factor.Key, factor.Value.Text);
            }
            EventHandler<MultiplyConcSetEventArgs> handler = MultiplyConcSet;
            if (handler != null)
            {
                handler(this, new MultiplyConcSetEventArgs(multiply));
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
