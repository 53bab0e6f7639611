/*
 * Merge yields the single item first, then each array element in order, running only as the caller
 * enumerates.
 */
using System.Collections.Generic;

namespace DranoNor.WebDrive.WebDriveServerLogic.Helpers;

internal static class CollectionHelpers
{
    public static IEnumerable<T> Merge<T>(T item, T[] array)
    {
        yield return item;
        // A null array throws only once enumeration reaches this loop, after the item has been
        // yielded.
        foreach (var subItem in array)
        {
            yield return subItem;
        }
    }
}
