using System;
using System.Collections.Generic;
using System.Linq;
using Runtime;
using Xunit;

namespace Scripts.Tests
{
    public class RegistryTests
    {
        [Fact]
        public void EveryKeyOfEveryRegistryLoadsRefreshesAndStops()
        {
            // Failures are gathered, not asserted one by one, so a single run lists every broken
            // key.
            var failed = new List<string>();
            int keys = 0;
            foreach (var registry in Start.Registries())
                foreach (var key in registry.Value.Keys)
                {
                    keys++;
                    // Start.Run rather than Run.Key, because Run.Key asserts on the first error
                    // and would end the loop.
                    var result = Start.Run(key);
                    if (result.Error != null)
                        failed.Add(key + ": " + result.Error.Message);
                }
            Assert.Empty(failed);
            // Without this check, an empty set of registries would pass.
            Assert.True(keys > 0);
        }

        // A key named Krug<hex> names its module's namespace: the factory builds that module, not another's.
        [Fact]
        public void AKrugKeyBuildsTheModuleOfItsName()
        {
            // Calling the factory builds the module. Keys that aren't in the lowercase 32-hex form
            // are skipped.
            var wrong = Start.Registries().SelectMany(r => r.Value)
                .Where(e => System.Text.RegularExpressions.Regex.IsMatch(e.Key, "^Krug[0-9a-f]{32}$") && e.Value().GetType().Namespace != e.Key)
                .Select(e => e.Key);
            Assert.Empty(wrong);
        }
    }
}
