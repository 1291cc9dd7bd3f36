using System.Drawing;
using Krug.GraphicEngine.Primitives;
using Xunit;
using Rectangle = Krug.GraphicEngine.Primitives.Rectangle;

namespace Scripts.Tests
{
    public class Part003Tests
    {
        const string Links = "Krug09284c1bb0ec4aa891feb68f46cb3b51", Trend = "557ed434-d084-4cbe-97ba-803ad2ffc6cc";

        [Fact]
        public void TextShowsNameAndUnit()
        {
            var result = Run.Key("Krug41993b1722d4486caefb604950a7e04a", "9c5b2c5d-4b41-4082-8d16-d5e12a63f7da=Ток", "0d615699-acc4-4924-8216-b75f01a86d34=А");
            Assert.Equal("Ток, А", result.Element<RtfText>().Text);
        }

        [Fact]
        public void OutlineAndFillFollowTheTrendFlag()
        {
            // The flag is set before the first refresh, so this checks the starting colours.
            var on = Run.Key(Links, Trend + "=true").Element<Rectangle>();
            Assert.Equal(Color.Orange, on.LineColor);
            Assert.Equal(Color.FromArgb(255, 255, 224, 192), on.FillBrush.Color);
            // The flag starts true and turns false as a step, so this checks the change back.
            var off = Run.Key(Links, Trend + "=true", "then", Trend + "=false").Element<Rectangle>();
            Assert.Equal(Color.Black, off.LineColor);
            Assert.Equal(Color.White, off.FillBrush.Color);
        }

        // The trend locator had an invalid base64 length: the trend window never opened.
        [Fact]
        public void TheTwoClicksOpenTheTrendAndLimitsWindows()
        {
            var result = Run.Key(Links, "then", "fire=Reaction267d74ef4fce4d7891a1462c75667b5c", "fire=Reactiond3f49bb519684dfa85fb298254625601");
            Assert.Equal(2, result.Lines.Count);
            // Same position and size as in Part001, but this registry's trend window is of another
            // type.
            Assert.StartsWith("window opened: \"\" Script at 200,200 size 800x600", result.Lines[0]);
            Assert.StartsWith("window opened: \"Настройка границ\"", result.Lines[1]);
        }
    }
}
