/*
 * Defines the handler signature that takes a sender and UIUpdateHighlightManyEventArgs.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public delegate void UIUpdateHighlightManyEventHandler(Object sender, UIUpdateHighlightManyEventArgs e);
}
