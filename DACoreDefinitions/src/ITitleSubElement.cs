using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// An interface to <c>TitleSubElement</c>.  A <c>TitleSubElement</c> is a pair of an
    /// attribute and a label.  These pairs are used to make up a title to identify a
    /// chromatogram or spectrum.
    /// </summary>
	public interface ITitleSubElement : ICloneable
	{
        /// <summary>
        /// Represents whether or not this pair is optional, if the element is not optional then
        /// it will always appear on the title and the control will not be able to be "<em>timesd</em>"
        /// out until further notice.
        /// </summary>
        bool IsOptional { get; }

        
        /// <summary>
        /// If true, then this element will appear on the title.
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// A string that is of the form "attribute[label]" to be printed on title
        /// e.x. <c>InstrumentVender[Comment]</c>
        /// </summary>
        string DisplayName { get; }


        /// <summary>
        /// A type that represents the label and attribute of this element
        /// </summary>
        TitleSubElementType SubElementType { get; }

        /// <summary>
        /// Returns this subelement exactly as it originally was, there for this
        /// can be used to copy elements
        /// <example>
        /// <code>
        /// ITitleSubElement temp = someElement.Clone();
        /// </code>
        /// </example>
        /// </summary>
        /// <returns>a copy of the element</returns>
        new ITitleSubElement Clone();

        /// <summary>
        /// Compares this element to another and returns <c>true</c> if they are equal and
        /// <c>false</c> otherwise.
        /// </summary>
        /// <param name="other">The element to compare</param>
        /// <returns><c>true</c> if they are equal and <c>false</c> otherwise</returns>
        bool Equals(ITitleSubElement other);


    }
}
