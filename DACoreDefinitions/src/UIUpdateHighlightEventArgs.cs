using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Event handler to communicate a graphics-object being highlighted over a 
    /// UIMgr.
    /// </summary>
    /// <remarks>
    /// <para>There are many coordinates in an MS spectrum.  This method 
    /// does not designate which should be used.</para>
    /// <para>This event handler is motivated by the need to highlight
    /// both a peak and a text listing of the peak, so the text can 
    /// be read within the context of the UIAcquisition user interface.</para>
    /// </remarks>
    public class UIUpdateHighlightEventArgs : System.EventArgs
    {
        /// <summary>
        /// Only the element id is carried. Receivers resolve the element themselves.
        /// </summary>
        private int m_ElementID;
        /// <summary>
        /// Event when DataElement is selected.
        /// </summary>
        /// <param name="elementID">ElementID of DataElement</param>
        public UIUpdateHighlightEventArgs(int elementID)
        {
            // The id is stored as given, with no check.
            m_ElementID = elementID;
        }
        /// <summary>
        /// Element ID of DataElement.
        /// </summary>
        public int ElementId
        {
            get
            {
                return m_ElementID;
            }
        }
    }
    /// <summary>
    /// Event handler to communicate a graphics-object being checkmarked over a 
    /// UIMgr.
    /// </summary>
    /// <remarks>
    /// <para>There are many coordinates in an MS spectrum.  This method 
    /// does not designate which should be used.</para>
    /// <para>This event handler is motivated by the need to highlight
    /// both a peak and a text listing of the peak, so the text can 
    /// be read within the context of the UIAcquisition user interface.</para>
    /// </remarks>
    public class UIUpdateMarkEventArgs : System.EventArgs
    {
        /// <summary>
        /// This has the same shape as the highlight arguments. The event type alone tells a
        /// checkmark apart from a highlight.
        /// </summary>
        private int m_ElementID;
        /// <summary>
        /// Event when DataElement is checkmarked.
        /// </summary>
        /// <param name="elementID">ElementID of DataElemnt</param>
        public UIUpdateMarkEventArgs(int elementID)
        {
            m_ElementID = elementID;
        }
        /// <summary>
        /// Element ID of DataElement.
        /// </summary>
        public int ElementId
        {
            get
            {
                return m_ElementID;
            }
        }
    }
    /// <summary>
    /// EventHandler to signal that multiple <see cref="IDataItem" />s have updated Highlight state.
    /// </summary>
    /// <remarks>In the past, we had an event signal for this, but each associated 
    /// <see cref="IDataItem" />'s would signal a change in <see cref="IDisplayPreferences" />.
    /// This version of event allows event subscribers to handle an arbitrary number of 
    /// <see cref="IDataItem" />s with one event.</remarks>
    public class UIUpdateHighlightManyEventArgs : System.EventArgs
    {
        /// <summary>
        /// The array is kept by reference. Handlers see any later change the sender makes to it,
        /// and the getter returns that same array.
        /// </summary>
        private ItemStateChange[] m_Items;

        /// <summary>
        /// Construct an instance of this type, for use as a parameter to an event firing.
        /// </summary>
        /// <param name="items">State changes of the <see cref="IDataItem"/>s to which this event applies.</param>
        public UIUpdateHighlightManyEventArgs(ItemStateChange[] items )
        {
            // Null is stored as given, so handlers must allow a null Items.
            m_Items = items;
        }
        /// <summary>
        ///  Read the state changes of the <see cref="IDataItem" />s to which this event applies.
        /// </summary>
        public ItemStateChange[] Items
        {
            get
            {
                return m_Items;
            }
        }
    }
    /// <summary>
    /// Event handler to communicate a context menu to be displayed over data items.
    /// </summary>
    /// <remarks>This event handler will be used to allow 
    /// developers to implement a common interface for accessing 
    /// auto-peak-picker and auto-integrator settings, via the most
    /// intuitive menu interface for setting these.</remarks>
    public class UIDisplayContextMenuEventArgs : System.EventArgs 
    {
        /// <summary>
        /// Location of right-click.
        /// </summary>
        protected ContextMenuLocation m_location;
        /// <summary>
        /// The <see cref="IDataItem" /> on which the mouse was when it was last over a graphics object.
        /// </summary>
        /// <remarks>Right-click external to the plot region (elsewhere in the graphics object), 
        /// the <see cref="DataItem" />  here will repeat the one from the last time the 
        /// right-click was inside the graphics object.</remarks>
        protected IDataItem m_dataItem;
        /// <summary>
        /// The list of <see cref="IPeakValue" />s considered "highlighted" or "checkmarked" by the graphics object.
        /// </summary>
        /// <remarks>This is a list of either all "highlighed" items or all "checkmarked" items.  And
        /// we emphasize: all are of one or the other type; never both.</remarks>
        protected int[] m_peakNumbers;
        /// <summary>
        /// Construct the event parameter.
        /// </summary>
        /// <param name="location">Where the right click occurred.</param>
        /// <param name="dataItem">Where the last mouse over occurred.</param>
        /// <param name="peakNumbers">List of marked or highlighted peaks, whichever apply to the graphics 
        /// object that invoked the context menu.</param>
        public UIDisplayContextMenuEventArgs(
            ContextMenuLocation location, IDataItem dataItem, int[] peakNumbers
            )
        {
            // All three values are stored as passed. The array and the data item are kept by
            // reference.
            m_location = location;
            m_dataItem = dataItem;
            // This array holds either highlighted or checkmarked peak numbers, never both. Which
            // one it holds depends on the graphics object that raised the menu.
            m_peakNumbers = peakNumbers;
        }
        /// <summary>
        /// The indicated location in which right-click occurred.
        /// </summary>
        public ContextMenuLocation Location
        {
            get
            {
                // ContextMenuLocation is a flags enum, so a location may combine several places.
                return m_location;
            }
        }
        /// <summary>
        /// The <see cref="IDataItem" /> for which structure was displayed in graphics.
        /// </summary>
        /// <remarks>Since this event is applicable to all types of graphics, this event parameter passes
        /// a general data container.</remarks>
        public IDataItem DataItem
        {
            get
            {
                return m_dataItem;
            }
        }
        /// <summary>
        /// The list of <see cref="IPeakValue" /> ids for which click applies.
        /// </summary>
        public int[] PeakNumbers
        {
            get
            {
                return m_peakNumbers;
            }
        }
    }
    /// <summary>
    /// Right click event for plot,
    /// </summary>
    public class UIDisplayPlotContextMenuEventArgs : UIDisplayContextMenuEventArgs
    {
        /// <summary>
        /// These three fields add plot-specific data. The base class keeps location, item and
        /// peaks.
        /// </summary>
        private IDataItem[] m_items;
        private RangeCollection m_ranges;
        private bool m_unzoom;
        /// <summary>
        /// Construct the event parameter.
        /// </summary>
        /// <param name="location">Where the right click occurred.</param>
        /// <param name="dataItem">Where the last mouse over occurred.</param>
        /// <param name="peakNumbers">List of marked or highlighted peaks, whichever apply to the graphics 
        /// object that invoked the context menu.</param>
        /// <param name="items">The data items in the graphics object.</param>
        /// <param name="ranges">The ranges of the data in the graphics object.</param>
        /// <param name="unzoom">Boolean flag to unzoom all if local unzoom is enabled.</param>
        public UIDisplayPlotContextMenuEventArgs(
            ContextMenuLocation location, IDataItem dataItem, int[] peakNumbers,
            IDataItem[] items, RangeCollection ranges, bool unzoom
            )
            : base(location, dataItem, peakNumbers)
        {
            // The items and ranges are kept by reference.
            m_items = items;
            m_ranges = ranges;
            // This is true when the handler should unzoom everything and not only locally.
            m_unzoom = unzoom;
        }
        /// <summary>
        /// Items to plot.
        /// </summary>
        public IDataItem[] Items
        {
            get
            {
                return m_items;
            }
        }
        /// <summary>
        /// The x and y ranges that encompass the items.
        /// </summary>
        public RangeCollection Ranges
        {
            get
            {
                return m_ranges;
            }
        }
        /// <summary>
        /// Unzoom all.
        /// </summary>
        public bool Unzoom
        {
            get
            {
                return m_unzoom;
            }
        }
    }
    /// <summary>
    /// Event parameter for right click in table.
    /// </summary>
    /// <remarks>At this time (11/2007), we are still dealing with DataTables instead of <see cref="IDataItem" />s.
    /// </remarks>
    public class UIDisplayTableContextMenuEventArgs : UIDisplayContextMenuEventArgs
    {
        /// <summary>
        /// This is the row hierarchy level that has focus. No range is checked.
        /// </summary>
        private int m_level;
        /// <summary>
        /// Hidden and visible column names are stored as given, with no check that the two lists
        /// are disjoint.
        /// </summary>
        private string[] m_hiddenColumns;
        private string[] m_visibleColumns;
        /// <summary>
        /// The column that was right-clicked. It may be null when the click was not on a column.
        /// </summary>
        private string m_indicatedColumn;
        /// <summary>
        /// Construct the event parameter.
        /// </summary>
        /// <param name="location">Where the right click occurred.</param>
        /// <param name="dataItem">Where the last mouse over occurred.</param>
        /// <param name="peakNumbers">List of marked or highlighted peaks, whichever apply to the graphics 
        /// object that invoked the context menu.</param>
        /// <param name="indicatedColumn">The right-clicked column name.</param>
        /// <param name="level">The row hierarchy level that has focus.</param>
        /// <param name="hiddenColumns">List of hidden column names.</param>
        /// <param name="visibleColumns">List of visible column names.</param>
        public UIDisplayTableContextMenuEventArgs(
            ContextMenuLocation location, IDataItem dataItem, int[] peakNumbers, 
            int level, string[] hiddenColumns, string[] visibleColumns,
            string indicatedColumn
            ) : base(location, dataItem, peakNumbers)
        {
            m_level = level;
            m_hiddenColumns = hiddenColumns;
            m_visibleColumns = visibleColumns;
            m_indicatedColumn = indicatedColumn;
        }
        /// <summary>
        /// The table row hierarchy level that has focus.
        /// </summary>
        public int Level
        {
            get
            {
                return m_level;
            }
        }
        /// <summary>
        /// The hidden columns.
        /// </summary>
        public string[] HiddenColumns
        {
            get
            {
                return m_hiddenColumns;
            }
        }
        /// <summary>
        /// The visible columns.
        /// </summary>
        public string[] VisibleColumns
        {
            get
            {
                return m_visibleColumns;
            }
        }
        /// <summary>
        /// The right-clicked column.
        /// </summary>
        public string IndicatedColumn
        {
            get
            {
                return m_indicatedColumn;
            }
        }
    }
    /// <summary>
    /// EventHandler to signal that multiple <see cref="IPeakValue" />s have updated Highlighted state.
    /// </summary>
    public class UIDisplayHighlightPeaksEventArgs : System.EventArgs
    {
        /// <summary>
        /// The element id names the single data item that owns all the peaks listed in Items.
        /// </summary>
        private int m_ElementID;
        private ItemStateChange[] m_Items;

        /// <summary>
        /// Construct an instance of this type, for use as a parameter to an event firing.
        /// </summary>
        /// <param name="elementID">Id of the involved <see cref="IDataItem"/>.</param>
        /// <param name="items">State changes of the <see cref="IPeakValue"/>s to which this event applies.</param>
        public UIDisplayHighlightPeaksEventArgs(int elementID, ItemStateChange[] items)
        {
            m_ElementID = elementID;
            m_Items = items;
        }
        /// <summary>
        ///  Read the state changes of the <see cref="IPeakValue" />s to which this event applies.
        /// </summary>
        public ItemStateChange[] Items
        {
            get
            {
                return m_Items;
            }
        }
        /// <summary>
        /// Read the id of the involved <see cref="IDataItem" />.
        /// </summary>
        public int ElementId
        {
            get
            {
                return m_ElementID;
            }
        }
    }
    /// <summary>
    /// Event handler to communicate a graphics-object being set to its default or home state
    /// over a <see cref="IUIMgr" />. 
    /// Handler then propagates extraction range collection as well.
    /// </summary>
    public class UIGraphicsExtractDefaultEventArgs : System.EventArgs
    {
        /// <summary>
        /// The extraction ranges travel with the event, so handlers can restore the home view and
        /// re-extract in one step.
        /// </summary>
        private RangeCollection m_RangeCollection;
        private IDataItem m_Item;

        /// <summary>
        /// Construct an instance of this type, for use as a parameter to an event firing.
        /// </summary>
        /// <param name="rangeCollection">Extraction range.</param>
        /// <param name="item">The <see cref="IDataItem"/> to which this event applies.</param>
        public UIGraphicsExtractDefaultEventArgs(RangeCollection rangeCollection, IDataItem item)
        {
            m_RangeCollection = rangeCollection;
            m_Item = item;
        }
        /// <summary>
        ///  Extraction range.
        /// </summary>
        public RangeCollection RangeCollection
        {
            get
            {
                return m_RangeCollection;
            }
        }
        /// <summary>
        /// Read the <see cref="IDataItem" /> to which this event applies.
        /// </summary>
        public IDataItem Item
        {
            get
            {
                return m_Item;
            }
        }
    }
    #region Event Handler Mouse Mode Event Args
    /// <summary>
    /// Contains event data for the MouseModeChanged event.
    /// </summary>
    public class UIGraphicsMouseModeEventArgs : System.EventArgs
    {
        //--------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the UIGraphicsMouseModeEventArgs class.
        /// </summary>
        /// <param name="mouseMode">MouseModes - the name identifying the Mouse tool selected.</param>
        //--------------------------------------------------------------------------
        public UIGraphicsMouseModeEventArgs(MouseTool mouseMode)
        {
            // The tool is stored without validation.
            m_MouseMode = mouseMode;
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// This property returns a MouseModes value specifying the currently selected 
        /// Mouse Tool in the parent plot.
        /// </summary>
        //--------------------------------------------------------------------------
        public MouseTool MouseMode
        {
            get
            {
                return m_MouseMode;
            }
        }
        /// <summary>
        /// The backing field is declared after the property that reads it. Declaration order has no
        /// effect in C#.
        /// </summary>
        private MouseTool m_MouseMode;		// MouseMode Identifier
    }
    #endregion
    #region Event Handler Overlay Mode Event Args
    /// <summary>
    /// This carries the plot display mode. True means overlaid and false means split.
    /// </summary>
    public class UIGraphicsOverlaidModeEventArgs : System.EventArgs
    {
        //--------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the UIGraphicsOverlaidModeEventArgs class.
        /// </summary>
        /// <param name="OverlaidModeEnabled"> bool status "true" for overlaid and "false" for Split mode.</param>
        //--------------------------------------------------------------------------
        public UIGraphicsOverlaidModeEventArgs(bool OverlaidModeEnabled)
        {
            m_OverlaidModeEnabled = OverlaidModeEnabled;
        }
        //--------------------------------------------------------------------------
        /// <summary>
        /// This property returns the bool status specifying the display mode of the 
        /// plot.
        /// </summary>
        //--------------------------------------------------------------------------
        public bool OverlaidModeEnabled
        {
            get
            {
                return m_OverlaidModeEnabled;
            }
        }
        private bool m_OverlaidModeEnabled;
    }
    #endregion
    #region Event Handler ManualIntegration Event Args
    /// <summary>
    /// Contains event data for the ManualIntegration event.
    /// </summary>
    public class UIGraphicsManualIntegrationEventArgs : System.EventArgs
    {
        /// <summary>
        /// The start and end points are stored in the order the caller gives them. Start is not
        /// guaranteed to be left of end.
        /// </summary>
        private int m_itemId;
        private double m_startX;
        private double m_startY;
        private double m_endX;
        private double m_endY;

        //--------------------------------------------------------------------------
        /// <summary>
        /// Initializes a new instance of the UIGraphicsManualIntegrationEventArgs class.
        /// </summary>
        /// <param name="itemId"> Item Id of the event's initiator.</param>
        /// <param name="startX"> Start point of the integration x axis.</param>
        /// <param name="startY"> Start point of the integration y axis.</param>
        /// <param name="endX"> End point of the integration x axis.</param>
        /// <param name="endY"> End point of the integration y axis.</param>
        //--------------------------------------------------------------------------
        public UIGraphicsManualIntegrationEventArgs(int itemId, double startX, double startY, double endX, double endY)
        {
            // No ordering or range check is applied to the coordinates.
            m_itemId = itemId;
            m_startX = startX;
            m_startY = startY;
            m_endX = endX;
            m_endY = endY;
        }
        /// <summary>
        /// Read's the item Id of the event's initiator.
        /// </summary>
        public int ItemId
        {
            get
            {
                return m_itemId;
            }
        }
        /// <summary>
        /// Read start X of manual integration.  
        /// </summary>
        public double startX
        {
            get
            {
                return m_startX;
            }
        }
        /// <summary>
        /// Read start Y of manual integration.   
        /// </summary>
        public double startY
        {
            get
            {
                return m_startY;
            }
        }

        /// <summary>
        /// Read end X of manual integration.  
        /// </summary>
        public double endX
        {
            get
            {
                return m_endX;
            }
        }
        /// <summary>
        /// Read end Y of manual integration.   
        /// </summary>
        public double endY
        {
            get
            {
                return m_endY;
            }
        }
    }
    #endregion
    /// <summary>
    /// Event Argument for Changing threhold for possible peaks.
    /// </summary>
    public class UIGraphicsAdjustPeakThresholdEventArgs : System.EventArgs
    {
        /// <summary>
        /// When false, the plot is only redrawn and newThreshold can be ignored.
        /// </summary>
        private bool m_changeThreshold;
        private double m_newThreshold;

        /// <summary>
        /// Default arguments for Changing threhold for possible peaks.
        /// </summary>
        /// <param name="changeThreshold">Yes -> Chance, No -> Plot redrawn</param>
        /// <param name="newThreshold">New Threashold Value if changed</param>
        public UIGraphicsAdjustPeakThresholdEventArgs(bool changeThreshold, double newThreshold)
        {
            m_changeThreshold = changeThreshold;
            m_newThreshold = newThreshold;
        }

        /// <summary>
        /// Yes -> Chance, No -> Plot redrawn
        /// </summary>
        public bool ChangeThreshold
        {
            get
            {
                return m_changeThreshold;
            }
        }

        /// <summary>
        /// New Threashold Value if changed
        /// </summary>
        public double NewThreshold
        {
            get
            {
                return m_newThreshold;
            }
        }
    }
    /// <summary>
    ///         External MS Spectrum Settings Editor Event Args Save / Run
    /// </summary>
    public class UISettingsButtonPressEventArgs : System.EventArgs
    {
        /// <summary>
        /// Run and Save are independent flags, so both or neither may be true.
        /// </summary>
        private bool m_Run;
        private bool m_Save;
        private ISettingsEditorItem m_SettingsItem;

        /// <summary>
        /// To indicate the RUN / SAVE button press.
        /// </summary>
        /// <param name="settingsItem">The pointer to the calling instance of ExternalMSSpectrumSetttingsEditor</param>
        /// <param name="run">True if Run button is pressed</param>
        /// <param name="save">True if Save button is pressed</param>
        public UISettingsButtonPressEventArgs(ISettingsEditorItem settingsItem, bool run, bool save)
        {
            m_Run = run;
            m_Save = save;
            m_SettingsItem = settingsItem;
        }
        /// <summary>
        /// Read Save button.
        /// </summary>
        public bool Save
        {
            get
            {
                return m_Save;
            }
        }
        /// <summary>
        /// Read Run Button.
        /// </summary>
        public bool Run
        {
            get
            {
                return m_Run;
            }
        }
        /// <summary>
        /// Read Editor raising event.
        /// </summary>
        public ISettingsEditorItem SettingsEditorItem
        {
            get
            {
                return m_SettingsItem;
            }
        }
    }
    /// <summary>
    /// Event arguments for <see cref="Agilent.MassMelvavelmetry.DataAnalysis.IUIMgr.OnViewOrganizationChanged">IUIMgr Views Change event</see>.
    /// </summary>
    public class UIViewOrganizationChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// This is expected to be AnalysisCentric or DataCentric. Other integer values are not
        /// rejected.
        /// </summary>
        private DataView m_Organization;
        /// <summary>
        /// Constructor for creating event arguments.
        /// </summary>
        /// <param name="organization">One of the two possible values : 
        /// <see cref="DataView.AnalysisCentric" /> and <see cref="DataView.DataCentric" />.</param>
        public UIViewOrganizationChangedEventArgs(DataView organization)
        {
            m_Organization = organization;
        }
        /// <summary>
        /// Read the new organization.
        /// </summary>
        public DataView Organization
        {
            get
            {
                return m_Organization;
            }
        }
    }
    /// <summary>
    /// Event notification for selection of formula hits.
    /// </summary>
    public class UIFormulaSelectedChangedEventArgs : EventArgs
    {
        #region Event Argument members
        /// <summary>
        /// Possible Changed categories.
        /// </summary>
        public enum ChangeCategoryFlag
        {
            /// <summary>
            /// Best formula change.
            /// </summary>
            BestFormula,
            /// <summary>
            /// Highlighted formula change.
            /// </summary>
            HighlightedFormula,
        }
        /// <summary>
        /// The category tells handlers whether m_ids lists best-formula changes or highlight
        /// changes.
        /// </summary>
        private ChangeCategoryFlag m_changeCategory;
        private IDataItem m_dataItem;
        /// <summary>
        /// The formula ids are kept by reference.
        /// </summary>
        private int[] m_ids;
        #endregion

        /// <summary>
        /// Create this event argument.
        /// </summary>
        /// <param name="dataItem">The item with the new best formula.</param>
        /// <param name="changeCategory">Category of change.</param>
        /// <param name="ids">Formula result ids that have changed.</param>
        public UIFormulaSelectedChangedEventArgs(
            IDataItem dataItem, ChangeCategoryFlag changeCategory, int[] ids
            )
        {
            m_changeCategory = changeCategory;
            m_dataItem = dataItem;
            m_ids = ids;
        }

        /// <summary>
        /// Read changed category.
        /// </summary>
        public ChangeCategoryFlag ChangeCategory { get { return m_changeCategory; } }
        /// <summary>
        /// Read data item for changed formula hit selections.
        /// </summary>
        public IDataItem DataItem { get { return m_dataItem; } }
        /// <summary>
        /// Read the ids of the selected formulas.
        /// </summary>
        public int[] Ids { get { return m_ids; } }
    }
    /// <summary>
    /// Handles Invalid XY data.
    /// </summary>
    /// <remarks>
    ///  made public to be used with COM for DASocket use.
    /// </remarks>
    public class InvalidXYDataException : System.ApplicationException
    {
        const string invalidXYDataMessage = "Invalid XY data.";
        /// <summary>
        /// Call default constructor.
        /// </summary>
        public InvalidXYDataException() : 
            base(Resources.Invalid_XY_Data)
        {
        }
        /// <summary>
        /// Constructor for using custom exception message
        /// </summary>
        /// <param name="auxMessage">custom exception message</param>
        public InvalidXYDataException(string auxMessage) :
            base(string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                "{0} - {1}", Resources.Invalid_XY_Data, auxMessage))
        {
        }

        /// <summary>
        /// Constructor for using custom exception message and 
        /// a reference to an inner exception 
        /// </summary>
        /// <param name="auxMessage">custom exception message</param>
        /// <param name="inner">inner exception</param>
        public InvalidXYDataException(string auxMessage, Exception inner) :
            base(string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                "{0} - {1}", Resources.Invalid_XY_Data, auxMessage),
                inner)
        {
        }
    }
    /// <summary>
    /// Data transfer class for passing arguments to DAEmbedDlg.SetXYZoomRange()
    /// </summary>
    public class SetXYZoomRangeParam
    {
        /// <summary>
        /// This class is a plain immutable carrier. The ranges are kept by reference and may be
        /// null.
        /// </summary>
        int m_dataItemId;
        IRange m_XZoomRange;
        IRange m_YZoomRange;

        /// <summary>
        /// Data transfer class constructor
        /// </summary>
        /// <param name="dataItemId">data item ID</param>
        /// <param name="xZoomRange">X range</param>
        /// <param name="yZoomRange">Y range</param>
        public SetXYZoomRangeParam(int dataItemId, IRange xZoomRange, IRange yZoomRange)
        {
            // The values are stored as given, with no validation.
            m_dataItemId = dataItemId;
            m_XZoomRange = xZoomRange;
            m_YZoomRange = yZoomRange;
        }

        /// <summary>
        /// data item ID
        /// </summary>
        public int DataItemId { get { return m_dataItemId; } }
        /// <summary>
        ///  X range
        /// </summary>
        public IRange XZoomRange { get { return m_XZoomRange; } }
        /// <summary>
        /// Y range
        /// </summary>
        public IRange YZoomRange { get { return m_YZoomRange; } }
    }
}
