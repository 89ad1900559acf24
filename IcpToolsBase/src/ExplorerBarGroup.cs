/*
 * Describes an explorer bar group read from XML, with an id, a large image key, an expanded flag
 * and tool definitions, and applies it to an Infragistics explorer bar group. SetupGroup reads the
 * caption and image from the toolbars manager's resource manager, and adds the image to the
 * manager's large image list when it is not there yet.
 */
namespace Agilent.MassMelvavelmetry.Icpms
{
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Resources;
    using System.Drawing;

    using Infragistics.Win.UltraWinExplorerBar;
    using Infragistics.Win;

    public class ExplorerBarGroup 
    {
        [XmlAttribute("id")]
        public string Id
        {
            set { m_id = value; }
            get { return m_id; }
        }
        [XmlAttribute("largeImage")]
        public string LargeImage
        {
            set { m_image = value; }
            get { return m_image; }
        }
        [XmlAttribute("expanded")]
        public bool Expanded
        {
            get { return m_expanded; }
            set { m_expanded = value; }
        }
        /// <summary>
        /// Each element name selects the subclass, so mixed Button, CheckButton and Separator
        /// elements form one array in document order.
        /// </summary>
        [
        XmlElement("CheckButton", typeof(CheckButtonDefinition)),
        XmlElement("Separator", typeof(SeparatorDefinition)),
        XmlElement("Button", typeof(ButtonDefinition))
        ]
        public ToolDefinitionBase[] Tools
        {
            set { m_tools = value; }
            get { return m_tools; }
        }
        internal void SetupGroup(ToolbarsManagerBase toolbarsMgr, UltraExplorerBarGroup group)
        {
            ResourceManager resMgr = toolbarsMgr.ResourceManager;
            // The resource key is built from the id, so id "Print" looks up "Caption.Tool.Print".
            // With no resource manager, the caption counts as not found.
            string caption = (null != resMgr)? resMgr.GetString("Caption.Tool." + Id) : null;
            if (null == caption)
            {
                Trace.WriteLineIf(ts.TraceWarning, "Caption is not found in resource. Group: " + Id, CatWarning);
                caption = Id;
            }
            // Every ampersand goes, so "&Print" shows as "Print".
            caption = caption.Replace("&", "");	// Remove accelerator        
            group.Text = caption;
            group.Expanded = m_expanded;
            if (null != m_image)
            {
                // ExplorerBars' image lists are not shared.
                // Add image if the image is not found in the list.
                if (false == toolbarsMgr.ImageListLarge.Images.ContainsKey(m_image) 
                    && null != resMgr)
                {
                    object resObj = resMgr.GetObject(m_image);
                    if( resObj is Image )
                    {
                        toolbarsMgr.ImageListLarge.Images.Add(m_image, resObj as Image);
                    }
                }
                // IndexOfKey gives -1 if the image was neither present nor added, and the group
                // then gets no image.
                int iIndex = toolbarsMgr.ImageListLarge.Images.IndexOfKey(m_image);
                if (0 <= iIndex)
                {
                    group.Settings.AppearancesLarge.HeaderAppearance.Image = iIndex;
                    group.Settings.AppearancesLarge.Appearance.Image = iIndex;
                }
            }
        }

        private const string CatBase = "ExplorerBarGroup";
        private const string CatWarning = "[WARNING] ExplorerBarGroup";
        private string m_id;
        /// <summary>
        /// Defaults to true, so a group without an expanded attribute starts expanded.
        /// </summary>
        private bool m_expanded = true;
        private ToolDefinitionBase[] m_tools;
        private string m_image;
    }
}
