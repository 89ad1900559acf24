/*
 * Exposes actuals: whether any are present, their names, a DataSet at a time in minutes, and x/y
 * arrays per name.
 */
using System;
using System.Data;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IActuals
    {
        bool IsActualsPresent();
        DataSet GetActuals(double timeInMins);
        string[] GetActualNames();
        void GetActualValue(string actualDisplayName, out Double[] xArray, out Double[] yArray);
    }
}
