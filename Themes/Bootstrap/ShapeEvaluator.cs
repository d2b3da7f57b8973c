/*
 * Counts how many named shapes in a dynamic model are non-null, and Classify turns that count into
 * a prefix-count class name.
 */
using System;
using System.Linq;

namespace Bootstrap
{
    public static class ShapeEvaluator
    {
        /// <summary>
        /// For example, prefix "cols" with count 3 gives "cols-3", while a count of 0 gives an
        /// empty string.
        /// </summary>
        private static readonly Func<string, int, string> toClass = (p, c) =>  c > 0 ? string.Concat(p, "-", c) : "";

        public static string Classify(dynamic model, string prefix, params string[] shapes)
        {
            Func<dynamic, bool> isNotNull = x => x != null;
            int count = Count(model, isNotNull, shapes);

            return toClass(prefix, count);
        }

        public static int Count(dynamic model, Func<dynamic, bool> condition, params string[] shapes)
        {
            // Each name is looked up through the model's indexer and tested once, so a name listed
            // twice is counted twice.
            return shapes.Count(x => condition(model[x]));
        }

        public static int NotNull(dynamic model, params string[] shapes)
        {
            Func<dynamic, bool> isNotNull = x => x != null;

            return Count(model, isNotNull, shapes);
        }
    }
}
