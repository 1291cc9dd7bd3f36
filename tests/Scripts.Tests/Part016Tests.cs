using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Xunit;

namespace Scripts.Tests
{
    public class Part016Tests
    {
        [Fact]
        public void InstallationPlaceIsShownWithItsCaptionForZeroAndEditedOnClick()
        {
            const string position = "b6f3ec64-0e0c-4b1f-a68e-25699f4de6bd", click = "fire=Reaction88db12941c594f5e8916e2d0ad04111e";
            // A position of 0 shows the caption instead of a number; the click replaces it with
            // the entered text in both the view and the attribute.
            Assert.Equal("Место установки", Run.Key("Krug9b7ad6eae3ce4a3d8375abf6edfe984d", position + "=0").Element<RtfText>().Text);
            var result = Run.Key("Krug9b7ad6eae3ce4a3d8375abf6edfe984d", position + "=0", "then", "input=Щит 3", click);
            Assert.Equal("Щит 3", result.Element<RtfText>().Text);
            Assert.Equal("Щит 3", result.Value(position));
        }

        [Fact]
        public void QualityShowsTheImageWhenGoodAndTheMarkerOtherwise()
        {
            const string image = "Kruge3d19fa5e21e4c3681ef387c6af8bc74", marker = "Krug39f700e29b7c4c94bfb56c52a2da4563";
            const string imageQuality = "0cfa4cb0-df4b-41b3-af46-547f1ec4e40b=", markerQuality = "8b2a0e86-8c72-4b2f-902a-efc1744b2939=";
            // The image and the marker are opposites: each one is hidden (0) where the other one
            // shows.
            Assert.Equal(15, (int)Run.Key(image, imageQuality + "GOOD").Element<Image>().Visible);
            Assert.Equal(0, (int)Run.Key(image, imageQuality + "BAD").Element<Image>().Visible);
            Assert.Equal(0, (int)Run.Key(marker, markerQuality + "GOOD").Element<Group>().Visible);
            Assert.Equal(12, (int)Run.Key(marker, markerQuality + "BAD").Element<Group>().Visible);
        }

        [Theory]
        [InlineData(true, true, Access.Available)]
        [InlineData(true, false, Access.AvailableNotVisible)]
        [InlineData(false, true, Access.NotAvailable)]
        public void AlarmImageFollowsActiveAndAcked(bool active, bool acked, int visible)
        {
            // The bools are joined into the binding strings, so they arrive as "True" or "False".
            var result = Run.Key("Krug19d675c5a6f14efca61fcd33b43ab488", "698d1765-0340-4388-ba39-6edeeba3a76a=" + active,
                "9f880a60-6ec8-446b-83ec-d7f428457bf9=" + acked);
            Assert.Equal(visible, (int)result.Element<Image>().Visible);
        }

        [Fact]
        public void MeterUserNameIsShownAndEditedOnClick()
        {
            const string name = "ecf145f8-d4c5-41bb-a719-2e14f4d39859";
            var result = Run.Key("Krugf58bca7305844aa3b36da925fc9d8a3b", name + "=ПУ-1", "then", "input=ПУ-2", "fire=Reactionf2451244adc64b7a9e58105f7120008e");
            Assert.Equal("ПУ-2", result.Element<RtfText>().Text);
            Assert.Equal("ПУ-2", result.Value(name));
        }

        [Fact]
        public void ClickOpensTheThreePhaseMeterWindow()
        {
            var result = Run.Key("Krug4c21b9e4ab7a468dbeee8966c331f2cb", "then", "fire=Reaction8cfc5f408cd54e4986b4f278b34092a3");
            // This window has the same place and size as Part012's trend window, but it opens in
            // Default mode and produces exactly one line.
            Assert.StartsWith("window opened: \"\" Default at 200,200 size 800x600", Assert.Single(result.Lines));
        }
    }
}
