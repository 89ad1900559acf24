using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Agilent.MassMelvavelmetry.GUI.Plot
{
    /// <summary>
    /// A Gridlines instance represents both minor or major gridlines in the
    /// interior of the Plot, from some <see cref="Axis"/>, either X or Y.
    /// </summary>
    public abstract class Gridlines
    {
        /// <summary>
        /// Controls whether gridlines are visible or not.
        /// </summary>
        public abstract bool Visible {get;set;}

        /// <summary>
        /// Controls the gridlines color
        /// </summary>
        public abstract Color Color {get;set;}

        /// <summary>
        /// Controls the width of the gridlines
        /// </summary>
        public abstract int Thickness {get;set;}

        /// <summary>
        /// Controls the dash style for the pen used to draw the gridlines.
        /// </summary>
        public abstract DashStyle DashStyle {get;set;}

        /// <summary>
        /// Create a new Gridlines instance
        /// </summary>
        protected Gridlines()
        {
        }

        /// <summary>
        /// The finalizer passes false, so overrides must not touch other managed objects on this
        /// path.
        /// </summary>
        ~Gridlines() 
        {
            Dispose(false);
        }

        /// <summary>
        /// Internal, and the class does not implement IDisposable, so only code in this assembly
        /// can dispose gridlines.
        /// </summary>
        internal void Dispose()
        {
            Dispose(true);
            // Disposal is done, so the finalizer need not run.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
