/*
 * View settings: the organization mode and the anchored chromatogram and spectrum modes, with
 * subnode expansion and an organization-changed event.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IUIViewDisplay
	{
        DataView OrganizationMode { get; set; }
		bool AnchoredChromatogramMode { get; set; }
		bool AnchoredSpectrumMode { get; set; }

		void ExpandAllSubnodes(IDataItem item);
		event UIViewOrganizationChangedEventHandler OrganizationChangedEvent;
	}
}
