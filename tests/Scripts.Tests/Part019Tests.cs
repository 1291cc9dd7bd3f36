using System.Linq;
using Xunit;

namespace Scripts.Tests
{
    public class Part019Tests
    {
        const string Node = "node=Plant/Pump.Pressure";

        [Fact]
        public void TheKeysThatBuiltAnotherModulesTwinBuildTheirOwn()
        {
            const string user = "91f80792-ed64-40f9-aefc-a3bb637a60a4", description = "10f9d2b5-4670-4a44-aa7d-952f98cb6228";
            // Both keys must write their own note, the first for a description change and the
            // second for a low limit change.
            var zalrarel = Run.Key("Zalrarel", Node, user + "=Ivan", description + "=old", "then", description + "=new");
            Assert.Contains("event Plant.Pump.Pressure: severity 3, code 500: Ivan. Изменено описание параметра.", zalrarel.Lines);

            const string lowUser = "7d6da843-2518-4bc0-9cce-6ff300ce2016", low = "1ab11a4d-f1a5-49f7-ae64-a96bf8300107";
            var twin = Run.Key("Kruge754fd09d17346fbb0304bb5a129fbfe", Node, lowUser + "=Ivan", low + "=1", "then", low + "=2");
            Assert.Contains("event Plant.Pump.Pressure: severity 3, code 500: Ivan. Изменена нижняя предупредительная граница.", twin.Lines);
        }

        [Fact]
        public void SetNameNamesTheParameterAfterItsObject()
        {
            const string name = "206a3f55-f462-4a67-b989-3acbc504b1d7";
            // The name is the part of the node path after the dot: "Plant/Pump.Pressure" gives
            // "Pressure".
            Assert.Equal("Pressure", Run.Key("Alteren", Node, name + "=x").Value(name));
        }

        // A caller sets the four limits from the nominal value moved by the percents, times coef; an unbound one is skipped.
        [Fact]
        public void SetLimitsWritesTheFourLimitsFromTheNominalValue()
        {
            const string hihi = "e098f128-1945-4a95-8ce2-c22cda52af12", hi = "4a4fd019-33bb-4521-a22f-2f80567c7737",
                low = "b1747d42-c9d4-45f9-b3d9-d39e7dd24326", lowlow = "bcb7a7ce-a999-42c2-8263-42d74fe41cf8", call = "call=SetLimits(100,10,20,2)";
            // SetLimits(100,10,20,2): 100·1.2·2 = 240, 100·1.1·2 = 220, 100·0.9·2 = 180, 100·0.8·2
            // = 160, all as floats.
            var all = Run.Key("Alteren", Node, hihi + "=0", hi + "=0", low + "=0", lowlow + "=0", "then", call);
            Assert.Equal(new object[] { 240f, 220f, 180f, 160f }, new[] { hihi, hi, low, lowlow }.Select(all.Value));
            // With the low limit unbound, the other three keep the same values; nothing shifts
            // into the missing slot.
            var three = Run.Key("Alteren", Node, hihi + "=0", hi + "=0", lowlow + "=0", "then", call);
            Assert.Equal(new object[] { 240f, 220f, 160f }, new[] { hihi, hi, lowlow }.Select(three.Value));
        }
    }
}
