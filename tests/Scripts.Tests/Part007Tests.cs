using Krug.GraphicEngine.Primitives;
using Xunit;

namespace Scripts.Tests
{
    public class Part007Tests
    {
        // The trend panel (600×200, showing 12:00–13:00) gets its data twice; the marker child is made once.
        static Rectangle MarkerAt(string time)
        {
            const string data = "fire=Reactionf561ffb9f3b848159f638b8f97f8b024";
            // The data click is fired twice to check that a second delivery of the data does not
            // add a second marker.
            var panel = Run.Key("Krugd6f6450530ed403d9fbb9ba6a3c08822", ".Width=600", ".Height=200",
                ".StartJournalTime=2024-05-01T12:00:00", ".ViewStart=2024-05-01T12:00:00", ".ViewEnd=2024-05-01T13:00:00",
                "9d5021a3-35b4-41d2-9aa0-9ac9742bb831=" + time, "then", data, data).Element<Rectangle>();
            return Assert.IsType<Rectangle>(Assert.Single(panel.Children));
        }

        [Fact]
        public void TimeMarkerIsAVerticalLineAtTheDrawTimeAndHiddenAt1900()
        {
            var marker = MarkerAt("2024-05-01T12:15:00");
            Assert.Equal("HighlightTime", marker.Name);
            Assert.Equal(15, (int)marker.Visible);
            // 12:15 is a quarter of the 12:00–13:00 view, and a quarter of 600 pixels is 150.
            Assert.Equal(150, marker.Left);
            Assert.Equal(1, marker.Width);
            // The marker spans the full 200-pixel height of the panel.
            Assert.Equal(200, marker.Height);
            // The same setup with the draw time at 1 January 1900 hides the marker.
            Assert.Equal(0, (int)MarkerAt("1900-01-01T00:00:00").Visible);
        }
    }
}
