/*
 * Keeps distinct items up to MaxItems, evicting the oldest when a new item arrives at capacity.
 */
using System.Collections.Generic;

namespace SYTAREX.Services
{
    class FavoriteList<T> : List<T>
    {
        public int MaxItems = 10;

        public void Add(T item)
        {
            if (this.Contains(item))
                return;

            // Index 0 holds the earliest surviving item.
            if (Count == MaxItems)
                RemoveAt(0);

            base.Add(item);
        }
    }
}
