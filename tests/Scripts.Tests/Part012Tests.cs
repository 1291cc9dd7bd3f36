using System.Drawing;
using Krug.GraphicEngine.Primitives;
using Xunit;
using Rectangle = Krug.GraphicEngine.Primitives.Rectangle;

namespace Scripts.Tests
{
    public class Part012Tests
    {
        const string Links = "Kruge7aef3290d0c435398c5dbdc7d38ff9f", Trend = "557ed434-d084-4cbe-97ba-803ad2ffc6cc";

        [Fact]
        public void TextShowsNameAndUnit()
        {
            // Name and unit are joined with a comma and a space.
            var result = Run.Key("Krugc1166b705b9a4085895d7f8418596f71", "9c5b2c5d-4b41-4082-8d16-d5e12a63f7da=Давление", "0d615699-acc4-4924-8216-b75f01a86d34=бар");
            Assert.Equal("Давление, бар", result.Element<RtfText>().Text);
        }

        [Fact]
        public void OutlineAndFillFollowTheTrendFlag()
        {
            var on = Run.Key(Links, Trend + "=true").Element<Rectangle>();
            Assert.Equal(Color.Orange, on.LineColor);
            Assert.Equal(Color.FromArgb(255, 255, 224, 192), on.FillBrush.Color);
            // The flag goes true and then false, so the black outline and white fill must come
            // from the change, not only from loading.
            var off = Run.Key(Links, Trend + "=true", "then", Trend + "=false").Element<Rectangle>();
            Assert.Equal(Color.Black, off.LineColor);
            Assert.Equal(Color.White, off.FillBrush.Color);
        }

        // The trend locator had an invalid base64 length: the trend window never opened.
        [Fact]
        public void TheTwoClicksOpenTheTrendAndLimitsWindows()
        {
            var result = Run.Key(Links, "then", "fire=Reaction267d74ef4fce4d7891a1462c75667b5c", "fire=Reactiond3f49bb519684dfa85fb298254625601");
            // Exactly two lines, one window per reaction, in firing order; StartsWith leaves the
            // rest of each line free.
            Assert.Equal(2, result.Lines.Count);
            Assert.StartsWith("window opened: \"\" OpenInWindow at 200,200 size 800x600", result.Lines[0]);
            Assert.StartsWith("window opened: \"Настройка границ\" OpenInWindow", result.Lines[1]);
        }
    }
}
