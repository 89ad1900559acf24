using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// Items form a tree through ParentID and ItemID, and DataSourceID names the file they come
    /// from.
    /// </summary>
    public interface IDataItem
    {
        int ParentID { get; }

        int ItemID { get; }

        int DataSourceID { get; }

        ItemType ItemType { get; }

        ItemGroup ItemGroup { get; }

        object DataObj { get; }

            /// <summary>
        /// This returns the data item contained within an IChromPeak or ISpetrumPeak item.
        /// If the data item does not contain a peak (ie ItemType is not IChromPeak or ISpectrumPeak,
        /// the DataObj is returned.)
        /// </summary>
        object InnerDataObject { get; }

        IDisplayPreferences DisplayPreferences { get; }

        /// <summary>
        /// Gives the relative order of this item and op2.
        /// </summary>
        ItemOrder Order(IDataItem op2);

        /// <summary>
        /// Overrides are keyed by string and take the place of DisplayPreferences where a key
        /// applies.
        /// </summary>
        Dictionary<string, IDisplayPreferences> DisplayPreferencesOverrides { get;}
    }
}
