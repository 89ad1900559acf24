using System;
using System.Drawing;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IDisplayPreferences : IConsistency, ICloneable
    {
        /// <summary>
        /// Read-only property that returns the value of the primary color of the modified line
        /// definition object ILineDefinition.
        /// </summary>
        Color PrimaryColor { get; }

        /// <summary>
        /// Property that contains a link to the definition interface that contains pen properties
        /// used to draw a line component of an overlay view.      
        /// </summary>
        ILineDefinition LineDefinition { get; set; }

        /// <summary>
        /// Property that indicates whether the line is highlighted or not.
        /// </summary>
        bool Highlighted { get; set; }

        /// <summary>
        /// Property that indicates the check mark status of the line.
        /// </summary>
        CheckMarkStatus CheckMarkStatus { get; set; }

        /// <summary>
        /// Property that indicates the validation status of the item.
        /// </summary>
        ValidationStatus ValidationStatus { get; set; }

        /// <summary>
        /// Read/write property that contains a string the describes the data item uniquely relative
        /// to any other data item associated with this source.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Hide or show an item in a view.
        /// </summary>
        bool Exhibit { get; set; }

        /// <summary>
        /// The typed Clone hides ICloneable.Clone.
        /// </summary>
        IDisplayPreferences Clone();
    }
}
