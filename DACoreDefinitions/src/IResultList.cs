/*
 * A list of results that can be searched by type, is told of item changes through ItemHasChanged,
 * and holds a change-notify reference.
 */
using System; using Agilent.MassMelvavelmetry.DataAnalysis;

namespace Agilent.MassMelvavelmetry.DataAnalysis
{
	public interface IResultList : ICoreList<IResult>, ICloneable, IConsistency, IChangeNotify
	{
		IResult ResultOfType(Type theType);
		void ItemHasChanged(IResult item); // used to determine when to notify listeners of a change
        IResultChangeNotify NotificationReference { get; set; }
        IResultList Clone();
	}

    /// <summary>
    /// Callback that receives the changed result and whether it was added.
    /// </summary>
    public interface IResultChangeNotify
    {
        void ResultChanged(IResult changedResult, bool wasAdded);
    }
}
