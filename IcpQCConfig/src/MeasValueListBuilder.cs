using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    //measValue Select Strategy double dispatch
    public  abstract class MeasValueListBuilder : IMeasValueListBuilder
    {
        // Returns a list of measValues for filter. Base implementation returns CPSBlank and CPS.
        public virtual List <string>  GetFilterMeasList() {
            // Filter list used by Sample, Blank and CalibCheck, which do not override it: CPSBlank
            // then CPS.
            List<string> measList = new List<string>();
            measList.Add(MeasValue.CPSBlank.ToString());
            measList.Add(MeasValue.CPS.ToString());
            return measList;
        }

        // Returns a list of measValues for main.  Base implementation returns Conc, ConcDil.
        public virtual List<string> GetMainMeasList()
        {
            // Each call builds a new list, so an override can append to or clear the result
            // without touching other callers.
            List<string> measList = new List<string>();
            measList.Add(MeasValue.Conc.ToString());
            measList.Add(MeasValue.ConcDil.ToString());
            return measList;
        }
    }

    // measValue list builder for sample
    class SampleMeasValueListBuilder : MeasValueListBuilder 
    {

    }

    // measValue list builder for blank
    class BlankMeasValueListBuilder : MeasValueListBuilder
    {
        // Constructor
        public BlankMeasValueListBuilder()
        {
        }

        // Returns a list of measValues for main. The result is overriden version.
        // Points 3 items: Conc, ConcDil, CPSBlank
        public override List<string> GetMainMeasList() {
            // Extends the base list, giving Conc, ConcDil, CPSBlank in that order.
            List<string> measList = base.GetMainMeasList();
            measList.Add(MeasValue.CPSBlank.ToString());
            return measList;        
        }
    }

    // measValue list builder for calibcheck
    class CalibCheckMeasValueListBuilder : MeasValueListBuilder
    {
        // Constructor
        public CalibCheckMeasValueListBuilder()
        {
        }

        // Returns a list of measValues for main. The result is overriden version.
        // Points 4 items: Conc, ConcDil, CorrCoef, CPSBlank
        public override List<string> GetMainMeasList()
        {
            // Appended after the base items, giving Conc, ConcDil, CorrCoef, CPSBlank.
            List<string> measList = base.GetMainMeasList();
            measList.Add(MeasValue.CorrCoef.ToString());
            measList.Add(MeasValue.CPSBlank.ToString());
            return measList;        
        }
    }

    // measvalue list builder for spike(post spike)
    class SpikeMeasValueListBuilder : MeasValueListBuilder
    {
        // Returns a list of measValues for filter. The result is overriden version. 
        // Adding ConcBlank to the base list is the result
        public override List<string> GetFilterMeasList()
        {
            // Gives CPSBlank, CPS, ConcBlank; it extends the base instead of replacing it, unlike
            // the other filter overrides.
            List<string> measList = base.GetFilterMeasList();
            measList.Add(MeasValue.ConcBlank.ToString());
            return measList;        
        }

        // Returns a list of measValues for main. The result is overriden version.
        // Points 4 items: SpikeRecovery, SpikePostRecovery, SpikeConc, SpikePostConc
        public override List<string> GetMainMeasList()
        {
            // Replaces the base list, so Conc and ConcDil are not offered for Spike.
            List<string> measList = new List<string>();
            measList.Add(MeasValue.SpikeRecovery.ToString());
            measList.Add(MeasValue.SpikePostRecovery.ToString());
            measList.Add(MeasValue.SpikeConc.ToString());
            measList.Add(MeasValue.SpikePostConc.ToString());
            return measList;
        }
    }

    // measvalue list builder for duplicate
    class DuplicateMeasValueListBuilder : MeasValueListBuilder
    {
        // Returns a list of measValues for filter. The result is overriden version.
        // Points 1 item: ConcBlank
        public override List<string> GetFilterMeasList()
        {
            // Replaces the base list, so CPSBlank and CPS are not offered for Duplicate.
            List<string> measList = new List<string>();
            measList.Add(MeasValue.ConcBlank.ToString());
            return measList;        
        }

        // Returns a list of measValues for main. The result is overriden version.
        // Points 2 item: RPDConc, RPDCPS
        public override List<string> GetMainMeasList()
        {
            // RPDConcDil and RPDCPSBlank have ref-value builders in the factory but are not
            // offered here.
            List<string> measList = new List<string>();
            measList.Add(MeasValue.RPDConc.ToString());
            measList.Add(MeasValue.RPDCPS.ToString());
            return measList;
        }
    }

    // measvalue list builder for dilution
    class DilutionMeasValueListBuilder : MeasValueListBuilder
    {
        // Returns a list of measValues for filter. The result is overriden version.
        // Points 1 item: ConcDilBlank
        public override List<string> GetFilterMeasList()
        {
            List<string> measList = new List<string>();
            measList.Add(MeasValue.ConcDilBlank.ToString());
            return measList;        
        }

        // Returns a list of measValues for main. The result is overriden version.
        // Points 1 item: ConcDil
        public override List<string> GetMainMeasList()
        {
            List<string> measList = new List<string>();
            measList.Add(MeasValue.ConcDil.ToString());
            return measList;
        }
    }

    // measvalue list builder for calibration
    class CalibrationMeasValueListBuilder: MeasValueListBuilder
    {
        // Returns a list of measValues for filter. The result is overriden version.
        // Points 1 item: CPS
        public override List<string> GetFilterMeasList()
        {
            // Replaces the base filter list, leaving only CPS.
            List<string> measList = new List<string>();
            measList.Add(MeasValue.CPS.ToString());
            return measList;        
        }

        // Returns a list of measValues for main. The result is overriden version.
        // Points 1 item: CPSBlank
        public override List<string> GetMainMeasList()
        {
            List<string> measList = new List<string>();
            measList.Add(MeasValue.CPSBlank.ToString());
            return measList;
        }

    }

    // measvalue list builder for ISTD
    class ISTDMeasValueListBuilder: MeasValueListBuilder
    {

        // Returns a list of measValues for filter. The result is overriden version.
        // Points 1 item: CPS
        public override List<string> GetFilterMeasList()
        {
            List<string> measList = new List<string>();
            measList.Add(MeasValue.CPS.ToString());
            return measList;
        }

        // Returns a list of measValues for main. The result is overriden version.
        // Points 2 items: CPSRecovery, CPSBlank;
        public override List<string> GetMainMeasList()
        {
            // CPSRecovery comes first, ahead of CPSBlank.
            List<string> measList = new List<string>();
            measList.Add(MeasValue.CPSRecovery.ToString());
            measList.Add(MeasValue.CPSBlank.ToString());
            return measList;
        }
    }
}
