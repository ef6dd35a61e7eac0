/*
 * Keeps an ordered list of StandardTarget items that can shift one place up or down and report
 * whether an item sits at either end.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZennoRia.CalBlock
{
	internal class CalTargetList : List<StandardTarget>
	{
		public void MoveTargetUp(StandardTarget target)
		{
			int index = IndexOf(target);
			if (Count > 1 && index > 0)
			{
				Remove(target);
				Insert(index - 1, target);
			}
		}
		public void MoveTargetDown(StandardTarget target)
		{
			int index = IndexOf(target);
			if (Count > 1 && index < Count - 1)
			{
				Remove(target);
				// After Remove the next item slides into index, so inserting at index + 1 puts the
				// target just after it: [A,B,C] moving A gives [B,A,C].
				Insert(index + 1, target);
			}
		}
		public bool IsFirst(StandardTarget target)
		{
			if (Count < 1) return false;

			return this[0] == target;
		}
		public bool IsLast(StandardTarget target)
		{
			if (Count < 1) return false;

			return this[Count - 1] == target;
		}
	}
}
