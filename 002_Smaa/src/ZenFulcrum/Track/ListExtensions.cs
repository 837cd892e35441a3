using System.Collections.Generic;

namespace ZenFulcrum.Track
{
	public static class ListExtensions
	{
		//Resize the array if needed so it can hold new elements at the end.
		//The new capacity will be List.Capacity + neededCount. If the array
		//already has at least `neededCount`, then it will not be grown.
		public static void EnsureSpace<T>( this List<T> list, int neededCount )
		{
			int spaceAvailable = list.Capacity - list.Count;
			if ( spaceAvailable < neededCount )
			{
				// For example, capacity 8 with 6 used and 4 needed becomes 12, not 10.
				list.Capacity = list.Capacity + neededCount;
			}
		}
	}
}
