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
            var failed = new List<string>();
            int keys = 0;
            foreach (var registry in Start.Registries())
                foreach (var key in registry.Value.Keys)
                {
                    keys++;
                    var result = Start.Run(key);
                    if (result.Error != null)
                        failed.Add(key + ": " + result.Error.Message);
                }
            Assert.Empty(failed);
            Assert.True(keys > 0);
        }
    }
}
