/*
 * Lazily turns each string into an int.
 */
using System.Collections.Generic;

namespace Melteria.Shared.Extensions
{
    public static class ListExtensions
    {
        public static IEnumerable<int> ConvertToIntList(this IEnumerable<string> stringList)
        {
            foreach (var item in stringList)
            {
                // TryParse leaves result at 0 on failure, so "12x" and null both yield 0.
                int.TryParse(item, out var result);
                yield return result;
            }
        }
    }
}
