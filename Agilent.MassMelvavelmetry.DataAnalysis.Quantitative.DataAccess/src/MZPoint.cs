/*
 * Holds one m/z and abundance pair; one constructor scales the abundance as the point is created,
 * and both values are read-only after construction.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Represents a mz abundance point.
    /// </summary>
    public class MZPoint
    {
        #region Fields

        double mz;
        double y;

        #endregion

        #region Constructors

        public MZPoint(double mz, double y)
        {
            this.mz = mz;
            this.y = y;
        }

        /// <summary>
        /// Only y is scaled: y 250 with scaleFactor 0.5 stores 125, while mz is kept as given.
        /// </summary>
        public MZPoint(double mz, double y, double scaleFactor)
        {
            this.mz = mz;
            this.y = y * scaleFactor;
        }

        #endregion

        #region Public Properties

        public double MZ
        {
            get { return mz; }
        }

        public double Y
        {
            get { return y; }
        }
        #endregion
    }
}
