/*
 * Wraps a file extension for delimited text output; ToString yields it with its leading dot, e.g.
 * ".csv".
 */
namespace Agilent.MassMelvavelmetry.Icpms.DataAnalysis
{
  public class FieldSeparatorExt
  {
      private readonly string m_extention;
      /// <summary>
      /// Each get builds a new instance and Equals is not overridden, so two reads of CSV are
      /// unequal by reference; compare their ToString results.
      /// </summary>
      public static FieldSeparatorExt CSV
      {
          get { return new FieldSeparatorExt(".csv"); }
      }
      public static FieldSeparatorExt TSV
      {
          get { return new FieldSeparatorExt(".tsv"); }
      }

      public override string ToString()
      {
          return m_extention;
      }

      private FieldSeparatorExt(string extention)
      {
          m_extention = extention;
      }
  }
}
