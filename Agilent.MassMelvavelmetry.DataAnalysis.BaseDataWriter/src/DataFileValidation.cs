/*
 * Provides a COM-visible object with a parameterless constructor and a Validate method that takes
 * a data file path and returns a boolean.
 */
using System;
using System.Runtime.InteropServices;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    [Guid("60D2113F-46ED-43e7-B7F8-CF0F1B1AF09E")]
    [ProgId("BaseDataWriter.DataFileValidation")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class DataFileValidation
    {
        public DataFileValidation()
        {
            //dummy implementation  
        }
        /// <summary>
        /// Returns true for any argument, including null or empty, and never reads the path.
        /// </summary>
        public bool Validate(string datafilepathname)
        {
            //dummy implementation
            return true;
        }
    }
}
