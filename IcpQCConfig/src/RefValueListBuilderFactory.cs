/*
 * Maps each measured-value name to a builder that lists the lower and upper reference values
 * allowed for it in a given QC category. The static constructor registers each name once, and
 * GetInstance returns the shared builder or null for an unknown name, so callers must check for
 * null.
 */
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
    public static class RefValueListBuilderFactory
    {
        private static Dictionary<string, IRefValueListBuilder> measValueTable =
            new Dictionary<string, IRefValueListBuilder>();
        static RefValueListBuilderFactory()
        {
            measValueTable.Add(MeasValue.None.ToString(), new NoneRefValueListBuilder());
            measValueTable.Add(MeasValue.Conc.ToString(), new ConcRefValueListBuilder());        
            measValueTable.Add(MeasValue.ConcDil.ToString(), new ConcDilRefValueListBuilder());
            measValueTable.Add(MeasValue.CPS.ToString(), new CPSRefValueListBuilder());

            // ConcBlank uses RefConc rules, so for Duplicate the lower list is None, 80%, 90%,
            // 110%, 120%.
            measValueTable.Add(MeasValue.ConcBlank.ToString(), new RefConcRefValueListBuilder());
            measValueTable.Add(MeasValue.ConcDilBlank.ToString(), new RefConcDilRefValueListBuilder());
            // CPSBlank uses RSD rules: the upper list is None, Unspecified, and the lower list
            // adds Unspecified only for ISTD.
            measValueTable.Add(MeasValue.CPSBlank.ToString(), new RSDRefValueListBuilder());

            measValueTable.Add(MeasValue.CorrCoef.ToString(), new CorCoefDilRefValueListBuilder());

            // All four spike values get None and Unspecified for both bounds, each from its own
            // instance.
            measValueTable.Add(MeasValue.SpikeRecovery.ToString(), new SpikeRecoveryRefValueListBuilder());
            measValueTable.Add(MeasValue.SpikePostRecovery.ToString(), new SpikeRecoveryRefValueListBuilder());
            measValueTable.Add(MeasValue.SpikeConc.ToString(), new SpikeRecoveryRefValueListBuilder());
            measValueTable.Add(MeasValue.SpikePostConc.ToString(), new SpikeRecoveryRefValueListBuilder());

            measValueTable.Add(MeasValue.RPDConc.ToString(), new RPDRefValueListBuilder());
            measValueTable.Add(MeasValue.RPDConcDil.ToString(), new RPDRefValueListBuilder());
            measValueTable.Add(MeasValue.RPDCPS.ToString(), new RPDRefValueListBuilder());
            measValueTable.Add(MeasValue.RPDCPSBlank.ToString(), new RPDRefValueListBuilder());

            // CPSRecovery inherits CPS rules, so for Calib its upper list holds only None.
            measValueTable.Add(MeasValue.CPSRecovery.ToString(), new CPSRecoveryRefValueListBuilder());
        }
        public static IRefValueListBuilder GetInstance(string measValueName)
        {
            if (measValueTable.ContainsKey(measValueName))
            {
                return measValueTable[measValueName];
            }
            return null;
        }
    }
}
