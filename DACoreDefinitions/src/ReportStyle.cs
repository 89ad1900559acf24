namespace Agilent.MassMelvavelmetry.DataAnalysis
  {
  }
