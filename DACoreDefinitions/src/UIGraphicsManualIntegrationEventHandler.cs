/*
 * Defines the handler signature that takes a sender and UIGraphicsManualIntegrationEventArgs.
 */
using System;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
    public delegate void UIGraphicsManualIntegrationEventHandler(Object sender, UIGraphicsManualIntegrationEventArgs e);
}
