/*
 * Shows method validation messages in a grid with a severity icon, a task name and the message
 * text. SetMessages refills one list that stays bound as the grid's data source, adds a localized
 * task mode name to each message, and then rebinds. OnInitializeLayout builds the icon list and
 * orders or hides the columns. Double-clicking a row sends that message's table, column and row
 * back to the edit state, so SetPresentationState must be called before any row is double-clicked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    // --------------------------------------------------------------------------------
    /// <summary>
    /// Control for displaying method validation error messages.
    /// </summary>
    // --------------------------------------------------------------------------------
    public class MethodErrorListGridCtrl : GridControlBase
    {
        // --------------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        // --------------------------------------------------------------------------
        public MethodErrorListGridCtrl()
        {
            InitializeComponent();

            // The list is created once and kept as the data source, so SetMessages changes this
            // same instance and never replaces it.
            m_messages = new List<MethodValidationMessage>();
            DataSource = m_messages;
        }

        // --------------------------------------------------------------------------
        public void SetPresentationState(PresentationState state)
        {
            m_state = state;
        }

        // --------------------------------------------------------------------------
        public void SetMessages(IEnumerable<MethodValidationMessage> messages)
        {
            // Clearing first makes each call replace the earlier messages instead of adding to
            // them.
            m_messages.Clear();

            // TaskMode display names are added to save calling LocalizeEnumString as the grid band is initialised
            foreach (MethodValidationMessage msg in messages)
            {
                // The name is set on each message before it is added, so the TaskModeName column
                // has its text ready when it is shown.
                msg.TaskModeName = EnumUtils.LocalizeEnumString(msg.TaskMode);
            }

            m_messages.AddRange(messages);

            // Rebinding after the list is filled lets the grid show the new contents.
            DataBind();
        }

        // --------------------------------------------------------------------------
        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            base.OnInitializeLayout(e);

            // Message is placed last (position 2), so it is the column stretched to the remaining
            // width.
            e.Layout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            // Configure value list of severity icons
            if (!e.Layout.ValueLists.Exists(ColMessageType))
            {
                // The Exists check keeps a second layout pass from adding this value list again.
                ValueList vl = e.Layout.ValueLists.Add(ColMessageType);
                foreach (ValidationMessageType value in Enum.GetValues(typeof(ValidationMessageType)))
                {
                    // Each severity gets a blank display text, so its cell shows only the icon set
                    // below.
                    vl.ValueListItems.Add(value, " ");
                }

                Bitmap bitmap;

                bitmap = Properties.Resources.ERROR;
                // Magenta pixels in the resource image become transparent, so the icon blends with
                // the cell background.
                bitmap.MakeTransparent(Color.Magenta);
                vl.FindByDataValue(ValidationMessageType.Error).Appearance.Image = bitmap;

                bitmap = Properties.Resources.WARNING;
                bitmap.MakeTransparent(Color.Magenta);
                vl.FindByDataValue(ValidationMessageType.Warning).Appearance.Image = bitmap;

                bitmap = Properties.Resources.INFORMATION;
                bitmap.MakeTransparent(Color.Magenta);
                vl.FindByDataValue(ValidationMessageType.Info).Appearance.Image = bitmap;
            }

            // With no band there are no columns to set up, so the method returns after the value
            // list is prepared.
            UltraGridBand band = e.Layout.Bands.Count > 0 ? e.Layout.Bands[0] : null;
            if (band == null)
            {
                return;
            }

            UltraGridColumn column;

            // Column keys must match the bound property names of MethodValidationMessage.
            column = band.Columns[ColMessageType];
            column.ValueList = e.Layout.ValueLists[ColMessageType];
            column.Header.Caption = Properties.Resources.ErrorListColumn_MessageType;
            column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
            column.CellAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
            column.MinWidth = 56;
            // Visible positions 0, 1 and 2 order the columns as icon, task, then message.
            column.Header.VisiblePosition = 0;

            column = band.Columns[ColTaskModeName];
            column.Header.Caption = Properties.Resources.ErrorListColumn_MessageTask;
            column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
            column.Hidden = false;
            column.MinWidth = 156;
            column.Header.VisiblePosition = 1;

            column = band.Columns[ColMessage];
            column.Header.Caption = Properties.Resources.ErrorListColumn_Message;
            column.Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
            column.Header.VisiblePosition = 2;

            // Table, column, row id and task mode stay hidden but remain on the bound object,
            // where the double-click handler reads them.
            column = band.Columns[ColTableName];
            column.Hidden = true;

            column = band.Columns[ColColumnName];
            column.Hidden = true;

            column = band.Columns[ColRowId];
            column.Hidden = true;

            column = band.Columns[ColTaskMode];
            column.Hidden = true;
        }

        // --------------------------------------------------------------------------
        protected override void OnDoubleClickRow(DoubleClickRowEventArgs e)
        {
            base.OnDoubleClickRow(e);

            // Rows whose list object is not a MethodValidationMessage are ignored.
            MethodValidationMessage message = e.Row.ListObject as MethodValidationMessage;
            if (message == null)
            {
                return;
            }

            // Highlight the row and column in the table where the error occured
            if (m_state.EditingMethod)
            {
                // The wait cursor is shown until both highlight requests return.
                using (new ShowWaitCursor())
                {
                    m_state.EditMethodState.RequestHighlightMethodInfo(message.RowId, message.TableName, message.ColumnName);
                    // This second request also passes the task mode, which the first request does
                    // not take.
                    m_state.EditMethodState.RequestIcpHighlightMethodInfo(message.RowId, message.TableName, message.ColumnName, message.TaskMode);
                }
            }
        }

        // --------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the designer container, and only when one exists.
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
            (this as System.ComponentModel.ISupportInitialize).BeginInit();
            this.SuspendLayout();
            
            // Error list grid
            (this as System.ComponentModel.ISupportInitialize).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// These keys name the columns created from the message's properties.
        /// </summary>
        private const string ColMessageType = "MessageType";
        private const string ColMessage = "Message";
        private const string ColColumnName = "ColumnName";
        private const string ColTableName = "TableName";
        private const string ColRowId = "RowId";
        private const string ColTaskMode = "TaskMode";
        private const string ColTaskModeName = "TaskModeName";

        /// <summary>
        /// Set by SetPresentationState; OnDoubleClickRow reads it with no null check.
        /// </summary>
        private PresentationState m_state;
        private List<MethodValidationMessage> m_messages;
        private System.ComponentModel.IContainer components;
    }
}
