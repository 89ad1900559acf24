/*
 * Declares the handler signature taking a sender and DAUIUpdateEventManipulatorEventArgs.
 */
namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	internal delegate void DAUIUpdateEventManipulatorEventHandler(object sender, DAUIUpdateEventManipulatorEventArgs e);
}
