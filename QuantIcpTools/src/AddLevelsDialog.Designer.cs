using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public class AddLevelsDialog : Form
    {
        private const String CatBase = "AddLevelsDialog";
        private const String CatEnter = "[Enter] AddLevelsDialog";
        private const String CatFinish = "[Finish] AddLevelsDialog";

        // 需要处理的数据
        private Dictionary<String, int> m_dict;

        private System.ComponentModel.IContainer components;

        public AddLevelsDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置基础级别
        /// </summary>
        public void SetLevelNames(Dictionary<String, int> dict)
        {
            m_dict = dict;

            // 清空基础级别集合
            m_listBox.Items.Clear();

            // 将名称插入到容器中
            List<string> list = new List<String>(dict.Keys);
            m_listBox.Items.AddRange(list.ToArray());
        }

        /// <summary>
        /// 返回级别数量
        /// </summary>
        public int GetLevelCount()
        {
            //  无选项
            if (0 == m_listBox.SelectedIndices.Count)
            {
                return -1;
            }

            // 取得级别的数量
            int index = m_listBox.SelectedIndices[0];
            String name = (String)m_listBox.Items[index];
            return m_dict[name];
        }

        protected override void OnLoad(EventArgs e)
        {
            Trace.WriteLineIf(TraceSettings.TraceInfo, "Enter - OnLoad", CatEnter);

            base.OnLoad(e);

            // 调整控件大小
            if (0 < m_listBox.Items.Count)
            {
                m_listBox.ClientSize = new Size(10, m_listBox.ItemHeight * m_listBox.Items.Count);
                m_listBox.Width = ClientSize.Width;
                this.ClientSize = new Size(ClientSize.Width, m_listBox.Bottom);
            }

            m_listBox.Capture = true;
            m_listBox.Focus();

            Trace.WriteLineIf(TraceSettings.TraceInfo, "Finish - OnLoad", CatFinish);
        }

        private void OnListBoxMouseCaptureChanged(object sender, EventArgs e)
        {
            Trace.WriteLineIf(TraceSettings.TraceInfo, "Enter - OnListBoxMouseCaptureChanged", CatEnter);

            if (!m_listBox.Capture)
            {
                m_listBox.Capture = true;
            }

            Trace.WriteLineIf(TraceSettings.TraceInfo, "Finish - OnListBoxMouseCaptureChanged", CatFinish);
        }

        private void OnListBoxKeyDown(Object sender, KeyEventArgs e)
        {
            // 使用 Esc 取消选择
            if (Keys.Escape == e.KeyCode)
            {
                DialogResult = DialogResult.Cancel;
            }

            // 使用 Enter 确认选择
            if (Keys.Return == e.KeyCode)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void OnListBoxMouseDown(object sender, MouseEventArgs e)
        {
            // 开始选择
            if (0 > m_startIndex)
            {
                m_startIndex = m_listBox.IndexFromPoint(e.Location);
                UpdateLabel(e.Location);

                if (0 > m_startIndex)
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        private void OnListBoxMouseMove(object sender, MouseEventArgs e)
        {
            // 仅当鼠标左键按下时选择有效
            if ((MouseButtons.Left == e.Button) && (0 <= m_startIndex))
            {
                UpdateLabel(e.Location);
            }
        }

        private void OnListBoxMouseUp(object sender, MouseEventArgs e)
        {
            // 确定完成选择
            if (0 <= m_startIndex)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void UpdateLabel(Point location)
        {
            int index = m_listBox.IndexFromPoint(location);

            if ((0 > index) && (0 < m_listBox.Items.Count))
            {
                Rectangle rcFirstItem = m_listBox.GetItemRectangle(0);

                if (rcFirstItem.Top > location.Y)
                {
                    index = 0;
                    return;
                }

                Rectangle rcLastItem = m_listBox.GetItemRectangle(m_listBox.Items.Count - 1);

                if (rcLastItem.Top < location.Y)
                {
                    index = m_listBox.Items.Count - 1;
                    return;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddLevelsDialog));
            this.m_listBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // m_listBox
            // 
            this.m_listBox.FormattingEnabled = true;
            resources.ApplyResources(this.m_listBox, "m_listBox");
            this.m_listBox.Name = "m_listBox";
            this.m_listBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseUp);
            this.m_listBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseMove);
            this.m_listBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseDown);
            this.m_listBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListBoxKeyDown);
            this.m_listBox.MouseCaptureChanged += new System.EventHandler(this.OnListBoxMouseCaptureChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_listBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CatBase;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion
        private ListBox m_listBox;
        private int m_startIndex = -1;
    }
}
