namespace Agilent.MassMelvavelmetry.DataAnalysis.treeview.treeviewcontrol
{
    /// <summary>
    /// Tooltip texts of the data tree and the method explorer, read from the resources of the
    /// same name.
    /// </summary>
    internal class treeresource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Agilent.MassMelvavelmetry.DataAnalysis.treeview.treeviewcontrol.treeresource", typeof(treeresource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string ChangeTooltip
        {
            get { return ResourceManager.GetString("ChangeTooltip"); }
        }

        internal static string ErrorTooltip
        {
            get { return ResourceManager.GetString("ErrorTooltip"); }
        }
    }
}
