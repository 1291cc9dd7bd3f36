using System;
using Xunit;

namespace Scripts.Tests
{
    // Part 019's device events: each kind through its module and its "acc-..." twin.
    public class Part019DeviceTests
    {
        /// <summary>
        /// A state attribute under the device; events give its path with dots instead of slashes.
        /// </summary>
        const string Meter = "node=Plant/Meter.State";

        [Theory]
        [InlineData("Krug731264879e7c41c395fc502e26bcd205")]
        [InlineData("Krug09ff6277342844dab2c811e43d995223")]
        public void LinkLostAndRestored(string key)
        {
            const string active = "c3f93fe8-bb70-4921-a3eb-fe66a2910452";
            // No event for the bound false. Setting true raises loss of link (severity 5), and
            // false raises its restoration (severity 7).
            Assert.Equal(new[] { "event Plant.Meter.State: severity 5, code 750: Нет связи с прибором.",
                "event Plant.Meter.State: severity 7, code 250: Связь с прибором восстановлена." },
                Run.Key(key, Meter, active + "=false", "then", active + "=true", active + "=false").Lines);
        }

        [Theory]
        [InlineData("Krug15948bf943294543ac701b63cf87b4c4", "2fff1baf-d584-404c-b6c2-63a1e0587e18", "2643ab67-09d7-494e-b4fe-9180f06344fd", "связи")]
        [InlineData("Krug7f59fdfddaa6472eb226572c0a3e433d", "2fff1baf-d584-404c-b6c2-63a1e0587e18", "2643ab67-09d7-494e-b4fe-9180f06344fd", "связи")]
        [InlineData("Krug6041bd9fdbbb4c1e9af7c0d5cf8fb875", "c3f2c29e-fdad-4ab7-8a95-39b0a588a08a", "ef83baa1-4b9c-44c4-afb6-02155ab5bfb9", "поверки")]
        [InlineData("Kruge979a5789ef94848a841433387047da7", "c3f2c29e-fdad-4ab7-8a95-39b0a588a08a", "ef83baa1-4b9c-44c4-afb6-02155ab5bfb9", "поверки")]
        public void AcknowledgedWhileActiveIsNoted(string key, string acked, string active, string state)
        {
            // Acknowledging while active gives one line; the later drop of active adds nothing.
            Assert.Equal(new[] { "event Plant.Meter.State: severity 1, code 500: Квитировано. Состояние " + state + "." },
                Run.Key(key, Meter, acked + "=false", active + "=true", "then", acked + "=true", active + "=false").Lines);
        }

        [Theory]
        [InlineData("Kruga88e52509658407faab42407c80f1998")]
        [InlineData("Krug828bd452329d49039c39f858126e2088")]
        public void VerificationDueIsSentOnlyWhenSet(string key)
        {
            const string due = "0229eed9-32d1-4cf0-926d-cf4a4194e68a";
            // Only setting due sends an event; clearing it stays silent.
            Assert.Equal(new[] { "event Plant.Meter.State: severity 5, code 750: Необходимо произвести поверку прибора." },
                Run.Key(key, Meter, due + "=false", "then", due + "=true", due + "=false").Lines);
        }

        // At load and on a change the countdown sets ScanNeeded against UTC. Run in a zone ahead of UTC,
        // as the operator's is: Zalmeria's load compared with local time and found a date 2 h ahead due.
        [Theory]
        [InlineData("Zalmeria")]
        [InlineData("Krug7189b8e4146b4cfaaa3c8bd69e77ff4a")]
        public void VerificationDateSetsScanNeededAtLoadAndOnChange(string key)
        {
            const string date = "de4c20ea-3a79-4105-a194-6d6021e2e4ea", scan = "2ba858f9-cef9-49da-ab39-9324b4ae3b53";
            var soon = DateTime.UtcNow.AddHours(2).ToString("s") + "Z";
            // The POSIX-style TZ inverts the sign, so Etc/GMT-5 is UTC+5. TimeZoneInfo caches the
            // local zone, so the cache is cleared after every change.
            Environment.SetEnvironmentVariable("TZ", "Etc/GMT-5");
            TimeZoneInfo.ClearCachedData();
            try
            {
                // A date 2 h ahead is not due yet, so the bound true is cleared at load.
                Assert.Equal(false, Run.Key(key, Meter, date + "=" + soon, scan + "=true").Value(scan));
                Assert.Equal(true, Run.Key(key, Meter, date + "=" + soon, scan + "=false", "then", date + "=2026-01-01T00:00:00Z").Value(scan));
            }
            finally
            {
                // Restored in finally so that later tests run in the host's zone.
                Environment.SetEnvironmentVariable("TZ", null);
                TimeZoneInfo.ClearCachedData();
            }
        }

        // Each timer tick under 31 days before the date warns, at most once a day.
        [Theory]
        [InlineData("Zalmeria")]
        [InlineData("Krug7189b8e4146b4cfaaa3c8bd69e77ff4a")]
        public void CountdownWarnsOnceADayInTheLastMonth(string key)
        {
            // 10 days and 1 hour ahead counts as 10 days; the second tick on the same day adds no
            // line.
            var date = DateTime.UtcNow.AddDays(10).AddHours(1).ToString("s") + "Z";
            var result = Run.Key(key, Meter, "de4c20ea-3a79-4105-a194-6d6021e2e4ea=" + date, "2ba858f9-cef9-49da-ab39-9324b4ae3b53=false",
                "ab608e88-b9fd-46cc-ba83-421329658f16=Meter1", "then", "tick", "tick");
            Assert.Equal(new[] { "event Meter1: severity 2, code 500: До поверки прибора осталось 10 дней" }, result.Lines);
        }

        [Theory]
        [InlineData("Krugf448de2e95004ef8b612bf491cdc4258")]
        [InlineData("Lanroza")]
        public void PlaceOfInstallationEditedIsNotedOnTheDeviceNotInAFolder(string key)
        {
            const string place = "a9611a97-c4bb-4e89-8af5-14f0b1fc3adb";
            // The event goes to the device node, Plant.Meter, which is the attribute's parent.
            Assert.Equal(new[] { "event Plant.Meter: severity 3, code 500: Изменено место установки." },
                Run.Key(key, "node=Plant/Meter.Place", place + "=Hall", "then", place + "=Roof").Lines);
            // Under a folder node the same edit raises nothing.
            Assert.Empty(Run.Key(key, "node=Plant/Place", place + "=Hall", "then", place + "=Roof").Lines);
        }

        [Theory]
        [InlineData("Krug6615509962a04b1aab81ae1bd3361bee")]
        [InlineData("Krug6a5aec23d62a479a8d2d87ca7f4d938c")]
        public void PlannedConsumptionEditedIsNoted(string key)
        {
            const string limit = "0c799fc5-d44c-4928-8e3d-bd48053f4146";
            // The message carries the new value, 250.
            Assert.Equal(new[] { "event Plant.Meter.State: severity 3, code 500: Изменено значение планируемого потребления - 250." },
                Run.Key(key, Meter, limit + "=100", "then", limit + "=250").Lines);
        }

        [Theory]
        [InlineData("Kruga2abf8a68d6b45d1915d824729c6571d")]
        [InlineData("Kruge580bf76b5fa4df6a1e24de6ca236a37")]
        public void ConsumptionOverTheLimitIsSentWhileValueTimesKiKuExceedsIt(string key)
        {
            const string value = "c9440b13-65c5-41a3-bbe8-14de8ac807fa";
            // kI·kU = 10 against a limit of 1000. 100 gives exactly 1000 and no event, 101 gives
            // 1010 and the one line, and 50 drops back below without a line.
            Assert.Equal(new[] { "event Meter1: severity 6, code 750: Превышен лимит потребления 1000 Вт" },
                Run.Key(key, Meter, "57dfab1f-01ac-4dff-8e59-776a0eb17370=2", "494aee37-583c-43e2-86c7-b9e8b9052b44=5",
                    "32d841d3-4050-4045-8766-5f721d08671b=1000", "d82ebad7-b007-4f41-9b16-a965d08e7863=Meter1", value + "=10",
                    "then", value + "=100", value + "=101", value + "=50").Lines);
        }

        [Theory]
        [InlineData("Krugcb1074680ef042e9b52343cd9ffd66e3", "току")]
        [InlineData("Krugdf6efce76e364de9b7b2e1649ac5e8d5", "напряжению")]
        public void TransformerRatioEditedIsNoted(string key, string ratio)
        {
            const string k = "dc818da0-356e-4f2f-9b46-c2c2b5db8c93";
            // Both modules use the same attribute id; only the ratio named in the text differs.
            Assert.Equal(new[] { "event Meter1: severity 3, code 500: Изменен коэффициэнт трансформации по " + ratio + "." },
                Run.Key(key, Meter, "4ef97fc3-b0ac-4a81-9529-98e9146a7a24=Meter1", k + "=10", "then", k + "=20").Lines);
        }

        [Fact]
        public void DeviceUserNameEditedIsNoted()
        {
            const string name = "4ef97fc3-b0ac-4a81-9529-98e9146a7a24";
            Assert.Equal(new[] { "event Plant.Meter.State: severity 3, code 500: Изменено пользовательское имя прибора учёта. Новое имя - Meter2" },
                Run.Key("Krug833b05c7f54046fb8cae81081a85f694", Meter, name + "=Meter1", "then", name + "=Meter2").Lines);
        }
    }
}
