/*
 * Maps data value types to data units and is enumerable as key-value pairs, with an int indexer
 * that returns the key at a position.
 */
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public interface IUnitDictionary : IEnumerable<KeyValuePair<DataValueType, DataUnit>>
    {
        int Count { get; }
        void Add(DataValueType dvType, DataUnit dvUnit);
	    bool ContainsKey(DataValueType dvType);
        DataUnit this[DataValueType dvType] { get; set; }
        DataValueType this[int index] {get;}
    }
}
