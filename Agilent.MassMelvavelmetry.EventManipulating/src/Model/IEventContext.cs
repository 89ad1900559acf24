using System;

namespace Agilent.MassMelvavelmetry.EventManipulating.Model
{
	/// <summary>
	/// A stack of event manipulators: the top one receives the events of the registered controls.
	/// </summary>
	public interface IEventContext
	{
		void Push(IEventManipulator em);

		void Pop(IEventManipulator em);

		IEventManipulator Top { get; }

		int StackCount { get; }
	}
}
