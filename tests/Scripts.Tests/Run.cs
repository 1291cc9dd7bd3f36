using System.Linq;
using Runtime;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Scripts.Tests
{
    // Runs a module through the start's own path: registry, loader, stand-in runtime.
    static class Run
    {
        /// <summary>
        /// It asserts there is no error here, so a broken run fails at once and not later on a null
        /// element.
        /// </summary>
        public static RunResult Key(params string[] args)
        {
            var result = Start.Run(args);
            Assert.Null(result.Error);
            return result;
        }

        public static T Element<T>(this RunResult result)
        {
            // Returns the element cast to T. A subtype passes; null or another type fails.
            return Assert.IsAssignableFrom<T>(result.Element);
        }

        public static object Value(this RunResult result, string guid)
        {
            return result.Bound[System.Guid.Parse(guid)].GetValue().AsObject;
        }

        public static string Line(this RunResult result, string start)
        {
            // Null when no line has this start; throws when more than one does.
            return result.Lines.SingleOrDefault(l => l.StartsWith(start));
        }
    }
}
