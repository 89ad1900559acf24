/*
 * Defines the handler signature that takes a sender and UIFormulaSelectedChangedEventArgs.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public delegate void UIFormulaSelectedChangedEventHandler(Object sender, UIFormulaSelectedChangedEventArgs e);
}
