/*
 * Declares an event handler signature that takes a sender and plain EventArgs.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
  {
  public delegate void ParamControlPartialDataEventHandler(object sender, EventArgs e);
  }
