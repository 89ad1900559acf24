/*
 * Two disposable wrappers: PeakAdapter stores one peak's indices, y-values and measurements as
 * public fields copied from its constructor, while PeakFinderAdapter owns a pointer to a native
 * PeakEngine. Calling PeakFinderAdapter.Dispose frees that engine.
 */
using System;
using System.Runtime.InteropServices;

public class PeakAdapter : IDisposable
{
    public int StartIndex;
    public int ApexIndex;
    public int EndIndex;
    public Double StartY;
    public Double ApexY;
    public Double EndY;
    public Double Height;
    public Double CenterX;
    public Double Width;
    public Double Area;
    public short Suspect;
    
    public PeakAdapter(int startIndex, int apexIndex, int endIndex, double startY, double apexY, double endY, double height, double centerX, double width, double area, short suspect)
    {
        StartIndex = startIndex;
        ApexIndex = apexIndex;
        EndIndex = endIndex;
        StartY = startY;
        ApexY = apexY;
        EndY = endY;
        Height = height;
        CenterX = centerX;
        Width = width;
        Area = area;
        Suspect = suspect;
    }

    /// <summary>
    /// Nothing is held here, so this method does nothing; it exists so derived classes can override
    /// it.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}

public class PeakFinderAdapter : IDisposable
{
    unsafe private PeakEngine* m_engine;
    private float m_saturationLevel;

    unsafe private void ReleaseEngine()
    {
        Module1.delete((void*)this.m_engine);
        // Clearing the field after deletion keeps it from pointing at the freed engine.
        this.m_engine = null;
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // The engine is released only when disposing is true, which is the case when it is called
        // from the public Dispose.
        if (disposing)
        {
            this.ReleaseEngine();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
