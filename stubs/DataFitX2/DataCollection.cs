// Stand-in for the DataFitX2 curve-fitting COM server (its DataCollection and DataSeries objects):
// named series of observations that a regression reads by regression key.
using System;
using System.Collections.Generic;

namespace DataFitX2
{
    /// <summary>A named list of double observations.</summary>
    public class DataSeries
    {
        private readonly List<double> observations;

        internal DataSeries(string name, int preAllocation)
        {
            Name = name;
            observations = new List<double>(Math.Max(preAllocation, 0));
        }

        internal string Name { get; private set; }

        /// <summary>The key ("X", "Y", "SD") under which a regression reads this series.</summary>
        public string RegressionKey { get; set; }

        public int NumObservations
        {
            get { return observations.Count; }
        }

        public void AddObservation(double Value)
        {
            observations.Add(Value);
        }

        /// <summary>The observations as a double[].</summary>
        public Array ExportToArray()
        {
            return observations.ToArray();
        }

        internal double this[int index]
        {
            get { return observations[index]; }
        }
    }

    /// <summary>A set of series, looked up by name.</summary>
    public class DataCollection
    {
        private readonly List<DataSeries> series = new List<DataSeries>();

        public DataSeries AddSeries(string Name, int PreAllocation)
        {
            DataSeries s = new DataSeries(Name, PreAllocation);
            series.Add(s);
            return s;
        }

        public DataSeries this[string name]
        {
            get
            {
                foreach (DataSeries s in series)
                {
                    if (string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return s;
                    }
                }
                throw new ArgumentException("No series named " + name);
            }
        }

        internal DataSeries FindByKey(string regressionKey)
        {
            foreach (DataSeries s in series)
            {
                if (string.Equals(s.RegressionKey, regressionKey, StringComparison.OrdinalIgnoreCase))
                {
                    return s;
                }
            }
            return null;
        }
    }
}
