using System;
using Krug.GraphicEngine.Primitives;
using Xunit;

namespace Scripts.Tests
{
    public class Part009Tests
    {
        /// <summary>
        /// Each call starts from a draw time of 12:00 with a one-hour window and fires one click.
        /// </summary>
        static DateTime StepLightPen(string key, string time, string mode, string width, string reaction, bool on)
        {
            var result = Run.Key(key, time + "=2024-05-01T12:00:00", mode + "=" + on, width + "=01:00:00", "then", "fire=" + reaction);
            return (DateTime)result.Value(time);
        }

        [Fact]
        public void LightPenStepsForwardAndBackByHalfTheWindowOnlyInLightPenMode()
        {
            const string forward = "Krug3f66ac4bfb3d4d55a2d25b154b2998c2", back = "Krug48954baf089f4193b06e51500eeb9c6b";
            Func<bool, DateTime> stepForward = on => StepLightPen(forward, "43fc9d21-d31c-4ca2-8a4a-f244866c9753",
                "fc926fc4-0320-45b1-a206-157a7e3e1de2", "e4bc7b96-7151-4f12-b564-28fe4e9b0a31", "Reaction59e385556f694a55a98a99dd3d5bbb4d", on);
            // Forward by half the window: 12:00 + 0:30 = 12:30.
            Assert.Equal(new DateTime(2024, 5, 1, 12, 30, 0), stepForward(true));
            // With the mode off the time stays at 12:00.
            Assert.Equal(new DateTime(2024, 5, 1, 12, 0, 0), stepForward(false));
            // Back by half the window: 12:00 − 0:30 = 11:30.
            Assert.Equal(new DateTime(2024, 5, 1, 11, 30, 0), StepLightPen(back, "d1cf3f79-0c79-46d7-9f6c-be1548ad987b",
                "4acf2b11-1dec-44ea-923a-a06bb6d1ec23", "67dafc16-1703-4ab8-a55f-525c83a63f10", "Reaction560713a0c95d44a7a2606b798ad88b88", true));
        }

        [Fact]
        public void LightPenButtonTogglesTheFlag()
        {
            const string flag = "ccb50f5b-b944-42c6-86eb-3bf218382ec5";
            var result = Run.Key("Krugbfc3a1993ca54f5fb974c933797ad426", flag + "=false", "then", "fire=Reaction62d62c3ee9f44376ac163004095789f9");
            // Compared as an object, so the flag must be stored as a bool true, not as the text
            // "true".
            Assert.Equal(true, result.Value(flag));
        }

        [Fact]
        public void TheSameClickOnTheTrendTogglesTheFlag()
        {
            const string flag = "25f3d554-86d4-4c34-b15a-f5e939cf59b8";
            var result = Run.Key("Krugd418abaf6f664be3988c1f0e342224fa", flag + "=true", "then", "fire=Reaction19eec15f46e2493ab07964a756739519");
            // The flag starts true here, so this checks the toggle in the opposite direction from
            // the button test.
            Assert.Equal(false, result.Value(flag));
        }

        [Fact]
        public void ReadoutShowsItsValueByTheRule()
        {
            var result = Run.Key("Dortarex", "7ecabd11-87f2-4404-948c-1f1336fc2724=3");
            Assert.Equal("3", result.Element<RtfText>().Text);
        }

        [Fact]
        public void WindowWidthIsShownAndEditedOnClick()
        {
            const string width = "b2c248d5-5572-431d-a769-89e221880843";
            var result = Run.Key("Mirivan", width + "=60", "then", "input=120", "fire=Reaction41426c253305438aa91405e9dde42131");
            Assert.Equal("120", result.Element<RtfText>().Text);
            // The written value must be an int 120; a long or a double with the same value would
            // not equal it.
            Assert.Equal(120, result.Value(width));
        }
    }
}
