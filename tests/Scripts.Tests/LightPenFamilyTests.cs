using System;
using Xunit;

namespace Scripts.Tests
{
    // The light-pen step forward of the 38-key registries (005, 006, 007, 008, 025, 027, 030, 032, 034,
    // 037, 041, 043, 044): one module each, all with the same arguments and click.
    public class LightPenFamilyTests
    {
        /// <summary>
        /// These ids are the same in every registry of the family, so each row passes them as
        /// arguments and only the key differs.
        /// </summary>
        const string Mode = "2464ac41-07c4-4a31-833a-7cd62d500e99", Time = "9d5021a3-35b4-41d2-9aa0-9ac9742bb831",
            Width = "076591dc-e68e-4755-a634-3e8d4051de43", Click = "Reactionc6a4aa071a7e47528dea60e67f5be257";

        [Theory]
        [InlineData("Krug61684af79d864362beadd9ea0a9b9fa2", Mode, Time, Width, Click)]
        [InlineData("Krug09188b79a7db435c96651a8527a4dc1d", Mode, Time, Width, Click)]
        [InlineData("Krugc9ec763d9e0c45ddbfcdc7ba2391da46", Mode, Time, Width, Click)]
        [InlineData("Krug7a9aa52c8d1747a2bff1e376a8b9b91f", Mode, Time, Width, Click)]
        [InlineData("Krugb1726efecff84bea8cbb53aaeee079b0", Mode, Time, Width, Click)]
        [InlineData("Synofen", Mode, Time, Width, Click)]
        [InlineData("Garrivex", Mode, Time, Width, Click)]
        [InlineData("Krug0e261600e8bb4e78b53e22bcc1cb8438", Mode, Time, Width, Click)]
        [InlineData("Krug473e2a84165f4f99812ace8983019210", Mode, Time, Width, Click)]
        [InlineData("Krug7078f0b408044b77a3918dd0ea0e87f9", Mode, Time, Width, Click)]
        [InlineData("Zenberex", Mode, Time, Width, Click)]
        [InlineData("Krugce394da6f02140829dff4094de40a4b4", Mode, Time, Width, Click)]
        [InlineData("Krugdcda6c0bd7564b76a092de28a2444bbc", Mode, Time, Width, Click)]
        [InlineData("Kruga9d81ab50a4645e0a8eb23fa2d979053", Mode, Time, Width, Click)]
        public void ClickStepsTheDrawTimeHalfAWindowForwardOnlyInLightPenMode(string key, string mode, string time, string width, string reaction)
        {
            // Each call runs the module afresh from a draw time of 12:00 with a one-hour window,
            // so the two asserts below do not affect each other.
            Func<bool, object> step = on => Run.Key(key, time + "=2024-05-01T12:00:00", mode + "=" + on, width + "=01:00:00",
                "then", "fire=" + reaction).Value(time);
            // Half of the one-hour window is 30 minutes: 12:00 + 0:30 = 12:30.
            Assert.Equal(new DateTime(2024, 5, 1, 12, 30, 0), step(true));
            // With the mode off the click leaves the draw time at 12:00.
            Assert.Equal(new DateTime(2024, 5, 1, 12, 0, 0), step(false));
        }
    }
}
