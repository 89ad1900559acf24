using System;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    // refvalue select strategy double dispatch
    // Handles different kinds of Upper/Lower based on measvalue and category 
    public  abstract class RefValueListBuilder : IRefValueListBuilder
    {
        // Returns the LowerRefValue list based on category. Base implementation returns refvalue list with None
        public virtual List<string> GetLowRefValueList(QCCategory category)
        {
            // None is always the first entry, and every override except Clear-based ones keeps it
            // there.
            List<string> refList = new List<string>();
            refList.Add(RefValue.None.ToString());
            return refList;
        }

        // Returns the UpperRefValue list based on category. Base implementation returns refvalue list with None 
        public virtual List<string> GetUpperRefValueList(QCCategory category)
        {
            List<string> refList = new List<string>();
            refList.Add(RefValue.None.ToString());
            return refList;
        }
    }

    // refvalue list builder for None
    class NoneRefValueListBuilder : RefValueListBuilder
    {
    }

    // refvalue list builder for RSD
    class RSDRefValueListBuilder : RefValueListBuilder
    {
        // Returns the LowerRefValue list based on category. The result is overriden version.
        // None; ISTD adds Unspecified 
        public override List<string> GetLowRefValueList(QCCategory category)
        {
            List<string> refList = base.GetLowRefValueList(category);

            // Only ISTD gets Unspecified on the lower side; every other category gets None alone.
            if (category.Equals(QCCategory.ISTD))
            {
                refList.Add(RefValue.Unspecified.ToString());
            }
            return refList;
        }

        // Returns the UpperRefValue list based on category. The result is overriden version.
        // Points 2 items: None, Unspecified 
        public override List<string> GetUpperRefValueList(QCCategory category)
        {
            // Built from the lower-side base list, which currently holds None just like the
            // upper-side base, giving None, Unspecified for every category.
            List<string> refList = base.GetLowRefValueList(category);
            refList.Add(RefValue.Unspecified.ToString());
            return refList;
        }

    }

    // refvalue list builder for CPS
    class CPSRefValueListBuilder : RefValueListBuilder
    {
        // Returns the LowerRefValue list based on category. The result is overriden version.
        // Points 2 items: None, Unspecified
        public override List<string> GetLowRefValueList(QCCategory category)
        {
            List<string> refList = base.GetLowRefValueList(category);
            refList.Add(RefValue.Unspecified.ToString());
            return refList;
        }

        // Returns the UpperRefValue list based on category. The result is overriden version.
        // None, Unspecified.  Except for Calibration
        public override List<string> GetUpperRefValueList(QCCategory category)
        {
            List<string> refList = base.GetUpperRefValueList(category);
            // Calibration gets None alone on the upper side; every other category also gets
            // Unspecified.
            if (!category.Equals(QCCategory.Calib))
            {
                refList.Add(RefValue.Unspecified.ToString());
            }
            return refList;
        }
    }


    // refvalue list builder for concenration, RefConc
    class RefConcRefValueListBuilder : RefValueListBuilder
    {
        // Returns the LowerRefValue list based on category. The result is overriden version. 
        // Duplicate points 5 items: None, 80%, 90%, 110%, 120% 
        public override List<string> GetLowRefValueList(QCCategory category)
        {
            List<string> refList = base.GetLowRefValueList(category);

            // Only Duplicate gets the percentage limits; every other category gets None alone.
            if (category.Equals(QCCategory.Duplicate))
            {
                refList.Add(RefValue.EightyPer.ToString());
                refList.Add(RefValue.NinetyPer.ToString());
                refList.Add(RefValue.HundredTenPer.ToString());
                refList.Add(RefValue.HundredTwentyPer.ToString());
            }

            return refList;
        }

        // Returns the UpperRefValue list based on category. The result is overriden version.
        // None; Spike adds Unspecified, Duplicate adds 10x 
        public override List<string> GetUpperRefValueList(QCCategory category)
        {
            List<string> refList = base.GetUpperRefValueList(category);

            // Spike gets None, Unspecified; Duplicate gets None, TenTimes; all others get None.
            if (category.Equals(QCCategory.Spike))
            {
                refList.Add(RefValue.Unspecified.ToString());
            }
            else if (category.Equals(QCCategory.Duplicate))
            {
                refList.Add(RefValue.TenTimes.ToString());
            }

            return refList;
        }
    }

    // refvalue list builder for concenration_dilution, RefConcDil
    class RefConcDilRefValueListBuilder : RefValueListBuilder
    {
        // Returns the LowerRefValue list based on category. The result is overriden version.
        // Dilution, add 3 items: 20x, 110%, 90%
        public override List<string> GetLowRefValueList(QCCategory category)
        {
            List<string> refList = base.GetLowRefValueList(category);

            // Order is TwentyTimes, HundredTenPer, NinetyPer, so the 110% entry comes before the
            // 90% entry.
            if (category.Equals(QCCategory.Dilution))
            {
                refList.Add(RefValue.TwentyTimes.ToString());
                refList.Add(RefValue.HundredTenPer.ToString());
                refList.Add(RefValue.NinetyPer.ToString());
            }
            return refList;
        }

        // Returns the UpperRefValue list based on category. The result is overriden version.
        // Dilution, add 3 items: 10x, 110%, 90%
        public override List<string> GetUpperRefValueList(QCCategory category)
        {
            List<string> refList = base.GetUpperRefValueList(category);
            // Same order as the lower side, but it starts with TenTimes instead of TwentyTimes.
            if (category.Equals(QCCategory.Dilution))
            {
                refList.Add(RefValue.TenTimes.ToString());
                refList.Add(RefValue.HundredTenPer.ToString());
                refList.Add(RefValue.NinetyPer.ToString());
            }
            return refList;
        }
    }

    // refvalue list builder for concenration, Conc
    class ConcRefValueListBuilder : RefValueListBuilder
    {
        // Returns the LowerRefValue list based on category. The result is overriden version.
        // None, Unspecified; Sample and CalibCheck add 80%, 90%, 110%, 120% 
        public override List<string> GetLowRefValueList(QCCategory category)
        {
            List<string> refList = base.GetLowRefValueList(category);

            // Unspecified is added for every category before the category-specific limits.
            refList.Add(RefValue.Unspecified.ToString());
            if (category.Equals(QCCategory.Sample) ||
                category.Equals(QCCategory.CalibCheck))
            {
                refList.Add(RefValue.EightyPer.ToString());
                refList.Add(RefValue.NinetyPer.ToString());
                refList.Add(RefValue.HundredTenPer.ToString());
                refList.Add(RefValue.HundredTwentyPer.ToString());
            }
            return refList;
        }

        // Returns the UpperRefValue list based on category. The result is overriden version.
        // None, Unspecified; Sample adds 10x and ObsSud, Blank adds 80%, 90%, 110%, 120%, CalibCheck adds ObsSud 
        public override List<string> GetUpperRefValueList(QCCategory category)
        {
            List<string> refList = base.GetUpperRefValueList(category);

            refList.Add(RefValue.Unspecified.ToString());

            // Each category takes at most one branch, because these are else-if branches.
            if (category.Equals(QCCategory.Sample))
            {
                refList.Add(RefValue.TenTimes.ToString());
                refList.Add(RefValue.ObsSud.ToString());
            }
            else if (category.Equals(QCCategory.Blank))
            {
                refList.Add(RefValue.EightyPer.ToString());
                refList.Add(RefValue.NinetyPer.ToString());
                refList.Add(RefValue.HundredTenPer.ToString());
                refList.Add(RefValue.HundredTwentyPer.ToString());
            }
            else if (category.Equals(QCCategory.CalibCheck))
            {
                refList.Add(RefValue.ObsSud.ToString());
            }

            return refList;
        }
    }

    // refvalue list builder for correlation coefficient, CorCoef
    class CorCoefDilRefValueListBuilder : RefValueListBuilder
    {
        // Returns the LowerRefValue list based on category. The result is overriden version.
        // None, Unspecified.
        public override List<string> GetLowRefValueList(QCCategory category)
        {
            // Upper side is not overridden, so it is the base list of None alone.
            List<string> refList = base.GetLowRefValueList(category);
            refList.Add(RefValue.Unspecified.ToString());
            return refList;
        }
    }

    // refvalue list builder for spike recovery, SpikeRecovery
    class SpikeRecoveryRefValueListBuilder : RefValueListBuilder
    {
        // Returns the LowerRefValue list based on category. The result is overriden version.
        // None, Unspecified.
        public override List<string> GetLowRefValueList(QCCategory category)
        {
            List<string> refList = base.GetLowRefValueList(category);
            refList.Add(RefValue.Unspecified.ToString());
            return refList;
        }

        // Returns the UpperRefValue list based on category. The result is overriden version.
        // None, Unspecified.
        public override List<string> GetUpperRefValueList(QCCategory category)
        {
            List<string> refList = base.GetUpperRefValueList(category);
            refList.Add(RefValue.Unspecified.ToString());
            return refList;
        }
    }

    // refvalue list builder for relative percent difference, RPD
    class RPDRefValueListBuilder : RefValueListBuilder
    {
        // Returns the LowerRefValue list based on category. The result is overriden version.
        // None and Unspecified.
        public override List<string> GetLowRefValueList(QCCategory category)
        {
            List<string> refList = base.GetLowRefValueList(category);
            refList.Add(RefValue.Unspecified.ToString());
            return refList;
        }

        // Returns the UpperRefValue list based on category. The result is overriden version.
        // None and Unspecified.
        public override List<string> GetUpperRefValueList(QCCategory category)
        {
            List<string> refList = base.GetUpperRefValueList(category);
            refList.Add(RefValue.Unspecified.ToString());
            return refList;
        }
    }

    // refvalue list builder for concenration_dilution, ConcDil
    class ConcDilRefValueListBuilder : ConcRefValueListBuilder
    {
        // Returns the LowerRefValue list based on category. The result is overriden version.
        // For category dilution the list is None and CPSRecovery
        public override List<string> GetLowRefValueList(QCCategory category)
        {
            List<string> refList = base.GetLowRefValueList(category);

            if (category.Equals(QCCategory.Dilution))
            {
                // For Dilution the inherited Conc entries are thrown away and replaced with
                // exactly None, CPSRecovery.
                refList.Clear();
                refList.Add(RefValue.None.ToString());
                refList.Add(RefValue.CPSRecovery.ToString());
            }

            return refList;
        }

        // Returns the UpperRefValue list based on category. The result is overriden version.
        // For category dilution the list is None and CPSRecovery
        public override List<string> GetUpperRefValueList(QCCategory category)
        {
            List<string> refList = base.GetUpperRefValueList(category);

            // As on the lower side, Dilution discards the inherited Conc upper list.
            if (category.Equals(QCCategory.Dilution))
            {
                refList.Clear();
                refList.Add(RefValue.None.ToString());
                refList.Add(RefValue.CPSRecovery.ToString());
            }

            return refList;
        }
    }

    // refvalue list builder for CPS_Recovery
    class CPSRecoveryRefValueListBuilder : CPSRefValueListBuilder
    {
    }
}
