/*
 * Parses the XML method strings for SQ factor correction and ISTD correction into SqStdElement
 * arrays. Both parsers read keys numbered 1, 2, 3 and so on, appended to a fixed item name. Each
 * stops at the first missing required key, so the numbering must have no gaps. Each element's
 * concentration unit is mapped to a multiplier by GetConversionMultiplier.
 */
using System;
using System.Collections.Generic;
using Agilent.MassMelvavelmetry.DataAnalysis.Quantitative;


namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    //======================================================
    internal class SqMethodParameter
    {
        // return null when no parameters
        public static SqStdElement[] ParseSqCorParameters(string sqCor, SqGlobalInfo sysParam)
        {
            // Each numbered entry needs its atomic number, concentration and unit keys. A missing
            // key ends the loop, while other parse errors propagate. Example: entries 1 and 2
            // present and 3 missing give two elements.
            if (sqCor == null)
            {
                return null;
            }

            Dictionary<string, string> itemsDict = XmlUtil.ParseXMLMethodItem(sqCor);
            int i = TableConst.H_AtomicNumber;
            List<SqStdElement> stdElemList = new List<SqStdElement>();
            while (i <= ConstNumber.MaxAtomicNumber)
            {
                try
                {
                    string atomicNum = itemsDict[SQFactorCorrectionParametersXmlItems.StdElementN_AtomicNumber.ToString() + i.ToString()];
                    string conc = itemsDict[SQFactorCorrectionParametersXmlItems.StdElementN_Concentration.ToString() + i.ToString()];
                    string unit = itemsDict[SQFactorCorrectionParametersXmlItems.StdElementN_Unit.ToString() + i.ToString()];
                    // ElemParam is indexed by atomic number minus 1. Elements with a negative
                    // BaseMass are skipped, but the numbering carries on past them.
                    if (sysParam.ElemParam[Convert.ToInt32(atomicNum) - 1].BaseMass < 0)
                    {
                        i++;
                        continue;
                    }

                    SqStdElement sqElem = new SqStdElement();
                    sqElem.atomicNumber = Convert.ToInt32(atomicNum);
                    sqElem.conc = Convert.ToDouble(conc);
                    sqElem.unit = unit;
                    sqElem.originalFactor = sysParam.ElemParam[sqElem.atomicNumber - 1].SemiqFactor;
                    sqElem.newFactor = sqElem.originalFactor;
                    // The ratio starts at 1.0 and newFactor equals the original SemiqFactor, so an
                    // element that is never adjusted changes nothing.
                    sqElem.ratio = 1.0;
                    sqElem.concMultiplier = GetConversionMultiplier(sqElem.unit);
                    stdElemList.Add(sqElem);
                    i++;
                }
                catch (KeyNotFoundException)
                {
                    //control reach here when no more parameter
                    break;
                }
            }
            return stdElemList.ToArray();
        }
        //---------------
        /// <summary>
        /// return null when no parameter, otherwise the parsed ISTD elements;
        /// the ISTD mode is returned in istdMode
        /// </summary>
        public static SqStdElement[] ParseSqISTDParameters(string sqISTD, ref SQISTDModes istdMode)
        {
            // The mode defaults to single-element before anything else, so a null input still
            // returns a defined mode.
            istdMode = SQISTDModes.singleElement;
            if (sqISTD == null)
            {
                return null;
            }

            // multiple std
            Dictionary<string, string> itemsDict = XmlUtil.ParseXMLMethodItem(sqISTD);
            int i = TableConst.H_AtomicNumber;
            List<SqStdElement> sqElemList = new List<SqStdElement>();

            while (i <= ConstNumber.MaxAtomicNumber)
            {
                string unit;
                string conc;
                string atomicNum;
                try
                {
                    // Only the atomic-number key is required. A missing concentration becomes "0",
                    // a missing unit becomes NgL, an unparsable concentration becomes 0, and an
                    // empty unit becomes PPM.
                    atomicNum = itemsDict[SQISTDCorrectionParametersXmlItems.ISTDElementN_AtomicNumber.ToString() + i.ToString()];
                    if (itemsDict.ContainsKey(SQISTDCorrectionParametersXmlItems.ISTDElementN_Concentration.ToString() + i.ToString()))
                    {
                        conc = itemsDict[SQISTDCorrectionParametersXmlItems.ISTDElementN_Concentration.ToString() + i.ToString()];
                    }
                    else
                    {
                        conc = "0";
                    }
                    if (itemsDict.ContainsKey(SQISTDCorrectionParametersXmlItems.ISTDElementN_Unit.ToString() + i.ToString()))
                    {
                        unit = itemsDict[SQISTDCorrectionParametersXmlItems.ISTDElementN_Unit.ToString() + i.ToString()];
                    }
                    else
                    {
                        unit = SQConcentrationUnits.NgL.ToString();
                    }

                    SqStdElement sqElem = new SqStdElement();
                    sqElem.atomicNumber = Convert.ToInt32(atomicNum);
                    try
                    {
                        sqElem.conc = Convert.ToDouble(conc);
                    }
                    catch
                    {
                        sqElem.conc = 0;
                    }
                    if (unit == "")
                    {
                        sqElem.unit = SQConcentrationUnits.PPM.ToString();
                    }
                    else
                    {
                        sqElem.unit = unit;
                    }
                    // An unknown unit name throws from Enum.Parse. Only KeyNotFoundException is
                    // caught here, so that error leaves the method.
                    sqElem.concMultiplier = GetConversionMultiplier(sqElem.unit);
                    sqElemList.Add(sqElem);
                    i++;
                }
                catch (KeyNotFoundException)
                {
                    //control reach here when no more parameter
                    break;
                }
            }
            // The mode key is read outside the try, so a string without ISTDMode throws
            // KeyNotFoundException to the caller.
            string context = itemsDict[SQISTDCorrectionParametersXmlItems.ISTDMode.ToString()];
            istdMode = (SQISTDModes)Enum.Parse(typeof(SQISTDModes), context);
            return sqElemList.ToArray();
        }

        /// <summary>
        /// Multiplier converts a concentration in the given unit to ppb (ug/L), e.g. 1000 for mg/L
        /// and 0.001 for ng/L; unknown names throw from Enum.Parse.
        /// </summary>
        private static double GetConversionMultiplier(string unit)
        {
            // For example, PPM gives 1000, NgL gives 0.001, and any enum unit in neither group
            // gives 1.0.
            SQConcentrationUnits enumUnit =
                (SQConcentrationUnits)Enum.Parse(typeof(SQConcentrationUnits), unit);
            double mul = 1.0;
            switch (enumUnit)
            {
                case SQConcentrationUnits.g_L:
                case SQConcentrationUnits.mg_L_Kg:
                case SQConcentrationUnits.pg_L:
                case SQConcentrationUnits.ug_L_L:
                case SQConcentrationUnits.NgL:
                case SQConcentrationUnits.PPT:
                case SQConcentrationUnits.PgMl:
                    mul = 0.001;
                    break;
                case SQConcentrationUnits.MgL:
                case SQConcentrationUnits.ug_L_Kg:
                case SQConcentrationUnits.PPM:
                case SQConcentrationUnits.mg_L_L:
                case SQConcentrationUnits.UgMl:
                    mul = 1000.0;
                    break;
                default:
                    mul = 1.0;
                    break;
            }
            return mul;
        }
    }
}//namespace
