using System;
using System.Drawing;
using Krug.GraphicEngine.Primitives;
using Krug.Tools.Scripting.Primitive;
using Xunit;
using Rectangle = Krug.GraphicEngine.Primitives.Rectangle;

namespace Scripts.Tests
{
    // Parts 023 and 024 (the same "Name, Unit" text and trend button in both).
    public class Part023Tests
    {
        const string Trend = "557ed434-d084-4cbe-97ba-803ad2ffc6cc";

        [Theory]
        [InlineData("Krug3518d4f7140f46ef99039e880cc3ffc2")]
        [InlineData("Krugb321ed6b03634af3947975a3a90c13af")]
        public void TextShowsNameAndUnit(string key)
        {
            // Name and unit are joined with ", ".
            var result = Run.Key(key, "9c5b2c5d-4b41-4082-8d16-d5e12a63f7da=Ток", "0d615699-acc4-4924-8216-b75f01a86d34=А");
            Assert.Equal("Ток, А", result.Element<RtfText>().Text);
        }

        [Fact]
        public void TimestampIsShownInLocalTime()
        {
            // The time is given in UTC and the expected text converts it to the machine's local
            // zone, so the test holds in any time zone.
            var result = Run.Key("Krug471cb689ebbc490dbac8a6a7b9fb56e8", "47ede7e4-57dd-4489-a463-6f99e362beb0=2024-05-01T10:30:00Z");
            var local = new DateTime(2024, 5, 1, 10, 30, 0, DateTimeKind.Utc).ToLocalTime();
            // The format keeps minutes and drops the seconds and the century.
            Assert.Equal(local.ToString("dd.MM.yy HH:mm"), result.Element<RtfText>().Text);
        }

        // Colour index from the sub-condition, the value as text, visibility from Acked and the sub-condition.
        [Theory]
        [InlineData(false, "ВАГ", 4, PrimitiveVisibility.ShowNow)]
        [InlineData(false, "НПГ", 2, PrimitiveVisibility.HideNow)]
        [InlineData(false, "", 0, PrimitiveVisibility.Hide)]
        [InlineData(true, "НАГ", 1, PrimitiveVisibility.Hide)]
        public void AlarmStateLabel(bool acked, string condition, int colour, int visible)
        {
            var label = Run.Key("Krug0892effc2e88480f94bd1ff57b5d1e73", "4a13e0ec-d457-4fc6-aba4-cc78949cd738=" + acked,
                "3de17bcd-9187-4833-b52d-d378363b0d9e=" + condition, "a5636fe9-8191-4b0e-b483-f746f794442b=12.5").Element<RtfText>();
            Assert.Equal("12.5", label.Text);
            // The colour index comes back as the ARGB integer itself, for example 4 for "ВАГ".
            Assert.Equal(colour, label.TextColor.ToArgb());
            // An acknowledged alarm stays hidden even with a sub-condition, and an empty
            // sub-condition hides the label with index 0.
            Assert.Equal(visible, (int)label.Visible);
        }

        [Theory]
        [InlineData("Krugeb1a422e04324ec9b41320cf90ee9d13")]
        [InlineData("Krug85226d660783484c8cd8da857620e78a")]
        public void TrendButtonFollowsTheFlagAndItsTwoClicksOpenWindows(string key)
        {
            // With the flag set, the outline is orange and the fill a light orange.
            var on = Run.Key(key, Trend + "=true").Element<Rectangle>();
            Assert.Equal(Color.Orange, on.LineColor);
            Assert.Equal(Color.FromArgb(255, 255, 224, 192), on.FillBrush.Color);
            // Clearing the flag brings back black on white; both clicks are fired in the same run
            // after that.
            var result = Run.Key(key, Trend + "=true", "then", Trend + "=false",
                "fire=Reaction267d74ef4fce4d7891a1462c75667b5c", "fire=Reactiond3f49bb519684dfa85fb298254625601");
            Assert.Equal(Color.Black, result.Element<Rectangle>().LineColor);
            Assert.Equal(Color.White, result.Element<Rectangle>().FillBrush.Color);
            // Exactly two windows open: the first with an empty title, the second with its own.
            Assert.Equal(2, result.Lines.Count);
            Assert.StartsWith("window opened: \"\"", result.Lines[0]);
            Assert.StartsWith("window opened: \"Настройка границ\"", result.Lines[1]);
        }
    }
}
