/*
 * Pairs an item's integer id with a new boolean state.
 */
using System.Resources;
using System.Xml.Serialization;


namespace Agilent.MassMelvavelmetry.DataAnalysis
  {
  public struct ItemStateChange
    {
    public int itemId;
    public bool newState;
    }
  }
