using System.Collections.Generic;
using System.Windows.Forms;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis.IcpFileMessagingPrc
{
    partial class QueueListView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueListView));
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            System.Windows.Forms.ColumnHeader m_colName;
            m_colName = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader m_colSubmitted;
            m_colSubmitted = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader m_colStatus;
            m_colStatus = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader m_colOwner;
            m_colOwner = new System.Windows.Forms.ColumnHeader();
            System.Windows.Forms.ColumnHeader m_colCompletion;
            m_colCompletion = new System.Windows.Forms.ColumnHeader();
            SuspendLayout();
            // 
            // m_colName
            // 
            resources.ApplyResources(m_colName, "name");
            // 
            // m_colSubmitted
            // 
            resources.ApplyResources(m_colSubmitted, "time");
            // 
            // m_colStatus
            // 
            resources.ApplyResources(m_colStatus, "status");
            // 
            // m_colOwner
            // 
            resources.ApplyResources(m_colOwner, "owner");
            // 
            // m_imageList
            // 
            this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.m_imageList, "m_imageList");
            this.m_imageList.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // m_colCompletion
            // 
            resources.ApplyResources(m_colCompletion, "completion");
            // 
            // QueueListView
            // 
            Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            m_colName,
            m_colSubmitted,
            m_colStatus,
            m_colOwner,
            m_colCompletion});
            FullRowSelect = true;
            GridLines = true;
            SmallImageList = this.m_imageList;
            View = System.Windows.Forms.View.Details;
            VirtualMode = true;
            ResumeLayout(false);

        }

        #endregion

        private ImageList m_imageList;
    }
}
