using Krug.GraphicEngine.Primitives;
using Xunit;

namespace Scripts.Tests
{
    public class Part015Tests
    {
        /// <summary>
        /// Runs the key with the given bindings and returns the text of its RtfText.
        /// </summary>
        static string Text(params string[] args)
        {
            return Run.Key(args).Element<RtfText>().Text;
        }

        [Theory]
        [InlineData("Krug9a616b8e6ba1407caf85d3ca0e2a10ba", "f140d645-8e8c-4cbd-9a61-0a8103844beb", "05d6ad94-f15c-4bef-934d-213bf3ecb6ac")]
        [InlineData("Krugecf442c13102475f96887eb3db56b5c6", "3d64fd18-40d6-4e39-a875-4fedf5f0b629", "4d28c8f9-681a-475a-a648-6f3fd24ab498")]
        [InlineData("Krug9a5de5f69fe34b81a81bf0f14d69d7e7", "8eccf2fd-b146-430f-b465-f69aad83ba1e", "834249d2-83ac-4377-b2ef-4a0ee559fe5b")]
        [InlineData("Krug6337ac139fbf4cb4afab6bf1b068993a", "9bf8ce92-a981-46a8-aa22-2d81c733a279", "090800f3-d7a6-4418-bcac-1bb3d490c318")]
        [InlineData("Jalviria", "18c22ac2-9ef0-41ad-a250-90d793d64ba8", "4f427ea5-43a0-4c3b-b9b4-d0f249bbd32e")]
        [InlineData("Krug10e8e90fdc6243fe86709f303d6bc6d6", "8054e2b5-c71a-4ff5-a524-e88e29dde314", "da40cbed-a388-44b2-a993-efe518eddc79")]
        [InlineData("Krug615c7a608aae442d93f534b30acc6760", "5ab18d57-e773-47dd-8805-a2c4590b8546", "189f338e-f5e4-46cf-96c5-f96282c5ef28")]
        [InlineData("Krug8d982438f7cb4b0aa2a2f745884e995d", "6afe7051-7a7a-43fa-965e-41d3bd8dfe51", "50134f5e-2f1f-4d6c-93db-f0dfc8045418")]
        [InlineData("Krugaded65f2e74e4b94b87ad5788569fa73", "575e8fc4-b563-4929-a2df-15fd104603cd", "26c356bb-a253-4869-be0e-8d2afc7ea179")]
        [InlineData("Krugc744c30160a54dc68bff45f89aa612e4", "dc80d1e7-b6d4-4210-99a4-cbe3341f6543", "952c96c2-2186-424e-9a9c-a3bb1fd43134")]
        [InlineData("Mivovik", "2a3a31bc-1f01-4ee3-a675-33474584646d", "90491e44-0087-4eca-ba3f-c9dc0b4575ed")]
        [InlineData("Obdebex", "3c648f8a-9bcb-4735-9da3-3a57990e6471", "7d6d0397-d123-43d9-a936-91873fcd2655")]
        public void MeteredEnergyIsShownWithBothRatiosInThousands(string key, string ki, string ku)
        {
            // Thousands of the value times both ratios: 75 · 10 · 2 = 1500, shown as "1.500" with
            // three decimals.
            Assert.Equal("1.500", Text(key, "e7f0c13f-aa4d-4a35-9914-0108d2bddee5=75", ki + "=10", ku + "=2"));
        }

        [Theory]
        [InlineData("Calvitor", "83d3020d-3f59-4326-a3e6-0b2201bb151c")]
        [InlineData("Cydalix", "1ddef28e-40f4-4dd1-9652-d3ec4e6de536")]
        [InlineData("Krugee93a68e073a4eb083e031b179f51830", "9d08bcbf-55e3-4c1d-8517-e3f213664038")]
        public void EnergyIsShownTimesTheVoltageRatio(string key, string ku)
        {
            // 1.25 · 3 = 3.75, shown with three decimals as "3.750".
            Assert.Equal("3.750", Text(key, "e8bc38f0-b1a3-48c7-ac58-9ca6196a2b53=1.25", ku + "=3"));
        }

        [Theory]
        [InlineData("Garbetra", "7ab3ae50-4ed6-4115-b10a-45584714191e")]
        [InlineData("Krug1e513f8ff581407aada05c09e591368c", "b2ea1b5b-6d1d-4af2-800a-2fbbfde0e0e2")]
        [InlineData("Krug7fdf392effc84c489185d233f2249ba5", "14bcb196-8ed5-41ae-9030-bd80f8726362")]
        public void EnergyIsShownTimesTheCurrentRatio(string key, string ki)
        {
            // 2.5 · 5 = 12.5, shown as "12.500".
            Assert.Equal("12.500", Text(key, "4664d38d-ecb6-44b7-88c8-940c29155a27=2.5", ki + "=5"));
        }

        [Fact]
        public void TheThreePhasesAreSummedTimesTheCurrentRatio()
        {
            // The three phases are summed before the ratio: (10 + 20 + 30) · 0.5 = 30, shown as
            // "30.000".
            Assert.Equal("30.000", Text("Krug85a34f12750b4c59b9d8a5d93221f10e", "20be4e4b-6d54-453d-93e8-7e679b0657e9=10",
                "40c32231-b4e6-402f-9cd9-c9845b8cb56c=20", "f3516bf4-a404-40ce-8d61-fbf86536257a=30", "f4e62fc2-f734-4732-874e-90eacf15ff31=0.5"));
        }

        [Theory]
        [InlineData("Bradara")]
        [InlineData("Krugfe1fd67e7d0545bd8a79b2da783b5957")]
        [InlineData("Mellenix")]
        public void ValueIsShownByTheRule(string key)
        {
            // Shown as bound, without the three-decimal format of the energy rows.
            Assert.Equal("42.5", Text(key, "9cf71b81-daa6-4573-b2eb-b12f78cf930f=42.5"));
        }
    }
}
