using System.Drawing;
using Krug.GraphicEngine.Primitives;
using Xunit;

namespace Scripts.Tests
{
    public class Part045Tests
    {
        // ТЗ 1..12 picks entry 0..11 of the meter's inversion and fill rules; the stand-in takes the entry as the outcome.
        [Theory]
        [InlineData("Britenex", "1a911130-b146-44f4-a40a-3881be7fd9be")]
        [InlineData("Cynonex", "73d4a418-c677-4693-836d-8389f3b8ced6")]
        [InlineData("Lormeria", "15cb1366-5e91-4e28-8ff1-dbc36c0f829c")]
        [InlineData("Krug0e44fe7309aa449681ae67ef29106364", "09766b03-ed07-431a-8ee6-0935eabf0cf4")]
        [InlineData("Krug299585a4093d4446a743ce1de99e6084", "20de6f4b-c294-4e0d-92cc-951e4ea342f8")]
        [InlineData("Krug67d3d92071f9461da9087699a8b80a78", "9b581269-7834-4180-8c41-ba03948fd602")]
        [InlineData("Krug8c0fcd70ae12472b9858c01ff85ae517", "43ecb52f-3eff-48ce-ae35-e045aee06426")]
        [InlineData("Krugb418b0c93fff47d9bdd7aa55b9b67b1a", "42ab3226-5b8b-43df-88bf-0111a83fb5c7")]
        [InlineData("Krugbc9406a10028403895cf929b4d357fea", "287e17f4-478d-4be3-91c4-4e649a77bba9")]
        [InlineData("Krugc6626b2ac2694169acb810237a6f74a7", "bcbc858e-d56f-4ef4-b478-0fdd2737a0e3")]
        [InlineData("Krugdcf09f6d3c9b4ea4a7413d91220851bb", "937e24e2-9870-4455-84c8-f729e7c02e52")]
        [InlineData("Britenex.Obsator", "8650dba8-fe05-4a15-9fd1-b34686e4d153")]
        public void MeterHighlightFollowsTheSelectedMeter(string key, string tz)
        {
            // ТЗ 1 picks entry 0: not inverted, fill index 0.
            var first = Run.Key(key, tz + "=1").Element<VolumeRectangle>();
            Assert.False(first.IsInversion);
            Assert.Equal(Color.FromArgb(0), first.FillBrush.Color);
            // ТЗ 5 picks entry 4: inverted, fill index 4, so the entry number is ТЗ minus one.
            var fifth = Run.Key(key, tz + "=5").Element<VolumeRectangle>();
            Assert.True(fifth.IsInversion);
            Assert.Equal(Color.FromArgb(4), fifth.FillBrush.Color);
        }

        // Krugd4a1e28c… passed 17 arguments to the window call and did not compile.
        [Theory]
        [InlineData("Krug931c0c90343f4a5993a00759578531e5", "5f5190b1-e2aa-4dde-95a2-e4e7b9bf7975", 1, "Reactiona82ee7d2cfb843029ac9f2b3c9dbae13", "Reactione578bf2fb1094948bda475110818086a")]
        [InlineData("Syletix", "7c70db8a-4ac1-472b-91d8-0f6056ee6dbc", 2, "Reaction61167285d4754e888d054378e44f9680", "Reaction29170aa2bd1d499bafc687b69147e169")]
        [InlineData("Krug2f153bb11bd4423db12dec85c9b3ee9b", "4c7b1545-dcc6-4aaa-b4eb-41a1d902f705", 3, "Reaction30790e152d5c4aefae22bd60e52467ce", "Reaction2ddd3d8f335d4ba7bb027c35a2b2c1e5")]
        [InlineData("Krug87b93f4413d04048a3f54b6c0cad8bb9", "449b75c1-c3dd-41da-acbf-88a6f94ba19c", 4, "Reaction43155b5d51f544c1b8c7e51bd2c6653c", "Reactiond1a364cbf6934da8bf055620c2ac3374")]
        [InlineData("Krugad695dbcff7a4b10af46321a540565fc", "ceda1d5c-aaf9-4ccd-a305-15a3a636cfb5", 5, "Reactiond8b95b4a2e5b481bb85e9a8aca6ed969", "Reaction65646db84fcc4e1abf1d274fc9aa1185")]
        [InlineData("Evrelio", "ace40447-8b92-4fd0-9d3b-3fc115dd794d", 6, "Reactiondc781f84d2194da38f53c79e61a1e4ff", "Reaction7c846f64699f473b81f993cb5252c3c5")]
        [InlineData("Krug45e3ec5daec24c6eafb72e45895be566", "67c4d3c4-61c8-4037-8552-dfa60c364b66", 7, "Reactionfcab5982e9214953b5f544c10d7dc957", "Reactiondf646ae034f2411b8958f7e9b5ab5b9b")]
        [InlineData("Draroro", "79f6da70-3a1f-43e3-b33e-27bd271fbde7", 8, "Reaction0c33736e814c46ce81c41887a8953582", "Reaction8b1179f582454300abac5fe064e0a893")]
        [InlineData("Krugbff560cf084c4d8fb65e5d7da3cb5bd0", "c1f4cb2e-5c7e-4d76-9cae-059af188986d", 9, "Reactionf0fc75f9a4c94eba8c22d38b45459d03", "Reaction03db9b081f0140d9b8ca84b87458153f")]
        [InlineData("Dormelia", "8addf3d6-aaf2-46b3-80b5-dfd7aae5ad69", 10, "Reaction968bcdd7892945a8930fc4bcd0d88406", "Reaction50e37f1728594deb915929fbb5868266")]
        [InlineData("Krugdbc95fe6ccf649d89f6490e1c9202d08", "7d21b4fb-e7f5-4816-8e92-ce6719a0b567", 11, "Reaction9e8f3a6304d44d12857b6e9b060250de", "Reactionb2fc28f13a8e415b86f96c40cdebecba")]
        [InlineData("Krugd4a1e28c862543a7856b4b5933d82998", "a3f5dde2-2b59-40f4-aabf-f927cf04acc6", 12, "Reactionf79ebb3007b5482bb9b335eae7755dfa", "Reaction85a2d532b8964b0b82134ec0a5c63c43")]
        public void MeterButtonSelectsItsMeterAndOpensItsWindow(string key, string tz, int meter, string select, string open)
        {
            // ТЗ starts at 0, and the select click must set it to the row's meter number, 1
            // through 12, compared as a double.
            Assert.Equal((double)meter, Run.Key(key, tz + "=0", "then", "fire=" + select).Value(tz));
            // A separate run checks the open click alone; its window opens with an empty title.
            Assert.StartsWith("window opened: \"\"", Run.Key(key, tz + "=0", "then", "fire=" + open).Line("window opened:"));
        }
    }
}
