using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// An interface to <c>TitleElement</c>.  A <c>TitleElement</c> is a hierarchy of
    /// <c>TitleSubElements</c> that will make up the text of a title.  The hierarchy is made up of pairs
    /// of attributes and labels and represents the sequence that they will appear on your title.
    /// </summary>
    public interface ITitleElement : ICloneable
	{
        /// <summary>
        /// List of <c>TitleSubElement</c>.
        /// </summary>
        ICoreList<ITitleSubElement> SubElementList { get; set; }

        /// <summary>
        /// A string that starst with indicating the type of title element and a list of subelements
        /// surronded by <c>[</c> and <c>]</c> and seperated by <c>|</c>'s.
        /// e.x. "Chomatogram[Instrument Name][Vender][Type][Comment]"
        /// </summary>
        String DisplayName { get; }

        /// <summary>
        /// Every pair of <c>TitleSubElement</c> there is a seperator, used defaultly is "<c>.</c>".
        /// </summary>
        String Separator { get; set; }

        /// <summary>
        /// The type of this title element, it should be a <c>TitleElementType</c>, like "Spectrum".
        /// </summary>
        TitleElementType ElementType { get; }

        /// <summary>
        /// Returns an exact copy of itself.
        /// </summary>
        /// <returns>a copy of the element</returns>
       new ITitleElement Clone();

        /// <summary>
        /// Checks this and returns true if it is equal to the paramater.
        /// </summary>
        /// <param name="other">Another element</param>
        /// <returns><c>true</c>if it equals the paramater, <c>false</c> otherwise</returns>
        bool Equals(ITitleElement other);


	}
}
