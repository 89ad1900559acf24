using Agilent.MassMelvavelmetry.Icpms;

// The programs load this assembly by name ("QuantIcpTools") and build their menus and toolbars
// from the tool definitions and captions embedded here; the main program's method tasks pane
// builds its groups from the method navigator definitions.
[assembly: ToolDefinitionAssembly(
    ToolDefinitionResourceName = "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Tools.xml",
    MethodNavigatorResourceName = "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.MethodNavigator.xml",
    ToolResourceName = "Agilent.MassMelvavelmetry.Icpms.DataAnalysis.Tools")]
