using System;
using System.Collections.Generic;
using System.Globalization;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    /// <summary>
    /// The chromatograms to extract, in order: definition i is the PSetExtractChrom held under
    /// GetKeyForOrderIndex(i). The set holds nothing else, so Count is the number of definitions.
    /// </summary>
    [Serializable]
    public class PSetChromDefinitions : ParameterSet
    {
        private const string KeyPrefix = "Chrom";

        /// <summary>No chromatograms.</summary>
        public PSetChromDefinitions()
        {
        }

        public PSetChromDefinitions(PSetChromDefinitions source)
            : this()
        {
            if (source != null)
            {
                VCopyFrom(source, false);
            }
        }

        public string GetKeyForOrderIndex(int orderIndex)
        {
            return KeyPrefix + orderIndex.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The definition at orderIndex, the set's own.</summary>
        public IPSetExtractChrom GetPSetExtractChrom(int orderIndex)
        {
            return (IPSetExtractChrom)GetParameter(GetKeyForOrderIndex(orderIndex));
        }

        /// <summary>Puts a copy of psetExtractChrom at orderIndex in place of the definition there.</summary>
        public void SetPSetExtractChrom(int orderIndex, IPSetExtractChrom psetExtractChrom)
        {
            List<IPSetExtractChrom> definitions = TakeDefinitions();
            definitions[orderIndex] = psetExtractChrom.Clone();
            PutDefinitions(definitions);
        }

        /// <summary>Adds extractPSet (itself, not a copy) after the last definition; returns its key.</summary>
        public string Append(IPSetExtractChrom extractPSet)
        {
            string key = GetKeyForOrderIndex(Count);
            extractPSet.UsageKey = key;
            AddParameter(key, extractPSet);
            RaiseValueChangeEvent();
            return key;
        }

        /// <summary>Removes the definition at orderIndex, moving the later ones up.</summary>
        public void RemoveByIndex(int orderIndex)
        {
            List<IPSetExtractChrom> definitions = TakeDefinitions();
            definitions.RemoveAt(orderIndex);
            PutDefinitions(definitions);
        }

        /// <summary>Swaps the definition at orderIndex with the one before it.</summary>
        public void MoveUp(int orderIndex)
        {
            Swap(orderIndex - 1, orderIndex);
        }

        /// <summary>Swaps the definition at orderIndex with the one after it.</summary>
        public void MoveDown(int orderIndex)
        {
            Swap(orderIndex, orderIndex + 1);
        }

        protected override IParameter MakeClone()
        {
            return new PSetChromDefinitions(this);
        }

        private void Swap(int first, int second)
        {
            List<IPSetExtractChrom> definitions = TakeDefinitions();
            IPSetExtractChrom moved = definitions[first];
            definitions[first] = definitions[second];
            definitions[second] = moved;
            PutDefinitions(definitions);
        }

        /// <summary>Removes every definition, returning them in order.</summary>
        private List<IPSetExtractChrom> TakeDefinitions()
        {
            List<IPSetExtractChrom> definitions = new List<IPSetExtractChrom>();
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                definitions.Add(GetPSetExtractChrom(i));
                RemoveParameter(GetKeyForOrderIndex(i));
            }
            return definitions;
        }

        private void PutDefinitions(List<IPSetExtractChrom> definitions)
        {
            foreach (IPSetExtractChrom definition in definitions)
            {
                Append(definition);
            }
        }
    }
}
