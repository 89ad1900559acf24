/*
 * Holds six show/hide flags for a print or export options control and tells listeners whenever any
 * of them is set. Each property setter stores its value in a private field and then raises
 * DisplaySettingsChangeEvent through ThrowDisplaySettingsChangeEvent, so subscribers can react at
 * once. The getters only read the field.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public class BasePrintExportControl : BaseUIParamControl, IPrintExportOptions
    {
        public BasePrintExportControl()
            : base()
        {
        }

        #region IPrintExportOptions Members
        public bool ShowOnlyVisibleColumnsCheckBox
        {
            get
            {
                return m_bShowOnlyVisibleColumnsCheckBox;
            }
            // The event is raised on every assignment, including one that repeats the current
            // value, so handlers should tolerate redundant calls.
            set
            {
                m_bShowOnlyVisibleColumnsCheckBox = value;
                ThrowDisplaySettingsChangeEvent();
            }
        }

        public bool ShowCheckmarkBox
        {
            get
            {
                return m_bShowCheckmarkBox;
            }
            set
            {
                m_bShowCheckmarkBox = value;
                ThrowDisplaySettingsChangeEvent();
            }
        }

        public bool ShowOnlyHighlightedCheckBox
        {
            get
            {
                return m_bShowHighlightedBox;
            }
            set
            {
                m_bShowHighlightedBox = value;
                ThrowDisplaySettingsChangeEvent();
            }
        }

        public bool ShowPeakLimitControl
        {
            get
            {
                return m_bShowPeakLimitControl;
            }
            set
            {
                m_bShowPeakLimitControl = value;
                ThrowDisplaySettingsChangeEvent();
            }
        }

        public bool ShowPrintPreview
        {
            get
            {
                return m_bShowPrintPreview;
            }
            set
            {
                m_bShowPrintPreview = value;
                ThrowDisplaySettingsChangeEvent();
            }
        }

        public bool UsingRowData
        {
            get
            {
                return m_bUsingRowData;
            }
            set
            {
                m_bUsingRowData = value;
                ThrowDisplaySettingsChangeEvent();
            }
        }
        public event DisplaySettingsChangedEventHandler DisplaySettingsChangeEvent;
        /// <summary>
        /// All six setters call this. It passes the event, this control as sender and
        /// EventArgs.Empty to EventHelper.FireEventSynchronously instead of invoking the delegate
        /// directly.
        /// </summary>
        private void ThrowDisplaySettingsChangeEvent()
        {
            Agilent.MassMelvavelmetry.DataAnalysis.EventHelper.FireEventSynchronously( DisplaySettingsChangeEvent, this, System.EventArgs.Empty );
        }
        #endregion

        /// <summary>
        /// By default the three check box options start shown, while peak limit, print preview and
        /// row data start off. No event is raised for these initial values because they do not go
        /// through the setters.
        /// </summary>
        private bool m_bUsingRowData = false;
        private bool m_bShowOnlyVisibleColumnsCheckBox = true;
        private bool m_bShowCheckmarkBox = true;
        private bool m_bShowHighlightedBox = true;
        private bool m_bShowPeakLimitControl = false;
        private bool m_bShowPrintPreview = false;

    }

}
