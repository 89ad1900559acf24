using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    // Stands in for the native side of this assembly that WTC_CalibrationPai.cs calls (Module1 of the
    // C++ modules Module1*.cs, which are not built): the TofCalibration object, a list of
    // calibration steps, and its allocation. WtcCalibration offers no way to add steps, so the
    // list stays empty.

    /// <summary>The step list of a TOF calibration (first, last and end of its storage).</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct TofCalibration
    {
        public int FirstStep;
        public int LastStep;
        public int EndOfSteps;
    }

    /// <summary>Allocation, construction and destruction of TofCalibration objects in unmanaged memory.</summary>
    internal static unsafe class Module1
    {
        public static void* @new(uint size)
        {
            return (void*)Marshal.AllocHGlobal((int)size);
        }

        public static void delete(void* pointer)
        {
            if (pointer != null)
            {
                Marshal.FreeHGlobal((IntPtr)pointer);
            }
        }

        /// <summary>An empty calibration.</summary>
        public static TofCalibration* ConstructTofCalibration(TofCalibration* self)
        {
            self->FirstStep = 0;
            self->LastStep = 0;
            self->EndOfSteps = 0;
            return self;
        }

        /// <summary>A copy of source.</summary>
        public static TofCalibration* ConstructTofCalibration(TofCalibration* self, TofCalibration* source)
        {
            *self = *source;
            return self;
        }

        public static void DestructTofCalibration(TofCalibration* self)
        {
            self->FirstStep = 0;
            self->LastStep = 0;
            self->EndOfSteps = 0;
        }
    }
}
