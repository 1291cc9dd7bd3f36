using System;
using Xunit;

namespace Scripts.Tests
{
    // 019's attribute calculations: each row binds its inputs, changes one, and reads the result.
    public class Part019CalcTests
    {
        /// <summary>
        /// Shared by the ratio rows: Value is the input changed after "then", and AbsValue is the
        /// result.
        /// </summary>
        const string Value = "b715b04d-21bb-4212-9394-c4cea9224c78", AbsValue = "8632e134-c37b-45c5-b2fc-349ddc54f5ae";

        // AbsValue = kI·kU·Value, kI·Value or kU·Value; each module names its own ratio arguments.
        [Theory]
        [InlineData("Welrirex", 60)]
        [InlineData("Krug145d9d787b764085a725baad01066db2", 6)]
        [InlineData("Evnetia", 6)]
        [InlineData("Krugbfab4b7f69774ed4b755a30c43fa5474", 30)]
        // primary current from the secondary: the current ratio alone, though the voltage ratio is bound
        [InlineData("Krug46ceff3985f446babb9a70ba99f4f369", 6)]
        public void AbsValueIsTheValueTimesTheRatios(string key, double expected)
        {
            // AbsValue starts at 0 and Value moves from 1 to 3 with ratios 2 and 10 bound: 3·2·10
            // = 60, 3·2 = 6, 3·10 = 30.
            var result = Run.Key(key, "node=P/O.I", Value + "=1", AbsValue + "=0", "d350de04-39ac-43b3-8de3-5ee73b1af64d=2",
                "6e1473c6-04df-4047-84ec-200b93cd10ff=10", "then", Value + "=3");
            Assert.Equal(expected, Convert.ToDouble(result.Value(AbsValue)));
        }

        /// <summary>
        /// Angle rows: with P at 1, Q going to -1 gives atan(-1) = -45 on phase A, and Q going to 1
        /// gives 45. Sum: 1 + 2 + 4 = 7. Import: 2500 / 1000 = 2.5. Address: 10 + 5 - 1 = 14.
        /// </summary>
        [Theory]
        // phase angle: atan(Q/P) in degrees plus the phase's base (A 0, B 120, C 240)
        [InlineData("Mellevia", "c640a2f3-75a8-4706-9001-a9113216818e=1 46b27440-ccf8-4f96-9065-c8a0ed0aa73a=0 5d584c18-1d8d-49fd-bc13-a448d2f551a7=1 49d7c02f-95d8-4fb3-bf10-bf9fa7231022=0 9472d349-bfab-45fa-8dbe-88ad8e7b68cb=0 535527be-d16c-4d7d-93fb-2c1762d40b1b=0 20178353-80dc-4b39-aa22-c2f42674899a=0", "46b27440-ccf8-4f96-9065-c8a0ed0aa73a=-1", "20178353-80dc-4b39-aa22-c2f42674899a", "-45")]
        [InlineData("Krug4ad899aaa6dd4ae58b0578994841e4dc", "fc129b63-347e-4053-a71c-230c6a231247=1 11ce6696-c0fe-43f7-93bf-cd1c88936c70=0 77b19ea5-e829-424f-b8f1-b208cd4bc3fc=0", "11ce6696-c0fe-43f7-93bf-cd1c88936c70=1", "77b19ea5-e829-424f-b8f1-b208cd4bc3fc", "45")]
        // phase sums
        [InlineData("Krug794c497ced744ebaacd8368637486e7a", "cc418e61-7894-4c1d-a9b5-b28da9804016=0 624ec8e6-9c9f-461b-abf2-e68723b7ba2f=1 93471644-f10e-4ed9-8f71-c89958ef4008=2 69b428f5-4e32-46ba-8b68-e6e9327159d7=3", "69b428f5-4e32-46ba-8b68-e6e9327159d7=4", "cc418e61-7894-4c1d-a9b5-b28da9804016", "7")]
        // fixed phase labels
        [InlineData("Krug6851004e5a604e8a93d999e0e2afe7bc", "a3122e79-5b29-43ab-8b4c-8d14f9325521=1 6de38182-0ce4-4a50-a2a4-1ce491f56620=x", "a3122e79-5b29-43ab-8b4c-8d14f9325521=2", "6de38182-0ce4-4a50-a2a4-1ce491f56620", "кВАр")]
        // selector: 3 copies P's value and quality
        [InlineData("Krug64c049dff2234bfdaf823a87766a98db", "d0197b25-f43b-4a55-a1a9-b754a1d93e58=0 657a1e46-0aca-46f7-81a3-aaff1deaa38e=0 3cd03007-915f-4c44-8b7f-ad6a2849a6c0=192", "d0197b25-f43b-4a55-a1a9-b754a1d93e58=3", "657a1e46-0aca-46f7-81a3-aaff1deaa38e", "192")]
        // profile -> import
        [InlineData("Krug52ea1ce58451431589f451e66eb20598", "9de8cebc-d00a-4659-80c7-1299e107a924=0 a11f0707-42e9-4375-bbba-30f38c81a9b8=0", "9de8cebc-d00a-4659-80c7-1299e107a924=2500", "a11f0707-42e9-4375-bbba-30f38c81a9b8", "2.5")]
        // quality -> status
        [InlineData("Krug572db1cd3c8a4c14b70ed5ac6b8c0b34", "fe8667b1-604b-4dab-a42f-b9746a58c2bd=false 6535baf8-b240-47db-9b03-5290d7661264=BAD", "6535baf8-b240-47db-9b03-5290d7661264=GOOD", "fe8667b1-604b-4dab-a42f-b9746a58c2bd", "True")]
        // address from channel number: first address + channel - 1
        [InlineData("Krugfa9d2a9933c34c80a9cbd042a0ca2ca7", "b745b4e7-4d4d-4ffb-970f-9feda6d31305=0 d7e0e3a6-3db1-48f8-9429-0cfc63c2d3f2=0 b8c87be8-ab97-4f36-9fd8-e60ddb4cc1e3=10", "b745b4e7-4d4d-4ffb-970f-9feda6d31305=5", "d7e0e3a6-3db1-48f8-9429-0cfc63c2d3f2", "14")]
        // copies: position into the device, channel name, passport data
        [InlineData("Krug6d6f9d525b1a4733b3ecc9f2e348f217", "e34c238b-6f3f-4f15-8410-3a4f351a72aa=x 100f4877-5c88-47c2-b29e-4da55cf5ba7f=Hall", "100f4877-5c88-47c2-b29e-4da55cf5ba7f=Roof", "e34c238b-6f3f-4f15-8410-3a4f351a72aa", "Roof")]
        [InlineData("Krugd4f10379fd3541fa9ba68182afbdaeec", "1150dd3a-41f6-48a2-aed5-eb94d2cffb76=x 80ed9d3c-b0a7-4484-9f1c-3a9922976ceb=1", "80ed9d3c-b0a7-4484-9f1c-3a9922976ceb=3", "1150dd3a-41f6-48a2-aed5-eb94d2cffb76", "Канал 3")]
        [InlineData("Krug2647b91f94b34964ac8d66f368c2dd34", "2c962eb3-71fd-4483-9d9c-c2eaeeca14b5=x e7cb44cc-4a50-4ab7-a478-e250d5527605=SN1", "e7cb44cc-4a50-4ab7-a478-e250d5527605=SN2", "2c962eb3-71fd-4483-9d9c-c2eaeeca14b5", "SN2")]
        public void AttributeCalculationsWriteTheirResult(string key, string bound, string step, string result, string expected)
        {
            // The row string is split on single spaces, so no bound value may contain a space.
            var args = (key + " node=P/O.X " + bound + " then " + step).Split(' ');
            // The invariant culture keeps "2.5" with a dot; booleans come out as "True".
            Assert.Equal(expected, Convert.ToString(Run.Key(args).Value(result), System.Globalization.CultureInfo.InvariantCulture));
        }

        // Per-tick increments: only the minute tick starts the script; its outputs are bound without start.
        [Theory]
        [InlineData("Krug1cbc0617ee1a4459a238626e3f1e6f6e")]
        [InlineData("Krug6f64e65377df41e9a8df6b84d6667de3")]
        public void EachMinuteTickWritesTheIncreaseSinceTheLastTick(string key)
        {
            // tick is only a prefix: "0:00", "1:00" and "2:00" complete it to 12:00:00, 12:01:00
            // and 12:02:00.
            const string ps = "f4095462-bd2b-4ed5-9374-f9a50a3b247c", qs = "0a9bcd73-e82c-4d96-8442-547fe2ee54de", tick = "4f0e2ecf-6326-4458-b8dc-558d38255c33=2024-05-01T12:0";
            // ":=" binds without starting the script, so the change to 150 waits for the 12:02
            // tick: 150 - 130 = 20 and 45 - 50 = -5, only the increase over the last minute.
            var result = Run.Key(key, ps + ":=100", qs + ":=50", "6aef1d66-2199-4885-afba-efacf886cb7a:=0", "8678be01-1809-466a-ad3a-a7af760e6c16:=0",
                "d397e0ed-3ac5-4f8e-b609-fa88a38b93cd:=0", "d1201197-e577-4635-9ee8-67e519e38824:=0", "f25153e7-5c8f-4239-a8e3-a078f84f015b:=false", tick + "0:00",
                "then", ps + "=130", tick + "1:00", ps + "=150", qs + "=45", tick + "2:00");
            Assert.Equal(20.0, Convert.ToDouble(result.Value("d397e0ed-3ac5-4f8e-b609-fa88a38b93cd")));
            Assert.Equal(-5.0, Convert.ToDouble(result.Value("d1201197-e577-4635-9ee8-67e519e38824")));
        }
    }
}
