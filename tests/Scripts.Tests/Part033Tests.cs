using System;
using System.Drawing;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend;
using Xunit;
using Rectangle = Krug.GraphicEngine.Primitives.Rectangle;

namespace Scripts.Tests
{
    public class Part033Tests
    {
        /// <summary>
        /// Mode is the light pen switch; Click and Hover are reactions that several keys below
        /// share.
        /// </summary>
        const string Mode = "2464ac41-07c4-4a31-833a-7cd62d500e99", Click = "fire=Reactionc6a4aa071a7e47528dea60e67f5be257",
            Hover = "fire=Reaction1e63e83a5fe048feb12ce03678e4d101";
        /// <summary>
        /// Hover outline colour; it differs from Color.Orange (255, 165, 0), so the two never
        /// compare equal.
        /// </summary>
        static readonly Color Orange = Color.FromArgb(255, 229, 151, 0);

        [Fact]
        public void LightPenStepsHalfAWindowForwardAndBack()
        {
            const string time = "9d5021a3-35b4-41d2-9aa0-9ac9742bb831", width = "076591dc-e68e-4755-a634-3e8d4051de43=01:00:00";
            // Mode must be on; the window is one hour wide, so half of it is 30 minutes.
            Func<string, object> step = key => Run.Key(key, Mode + "=true", time + "=2024-05-01T12:00:00", width, "then", Click).Value(time);
            // Forward key: 12:00 plus 30 minutes.
            Assert.Equal(new DateTime(2024, 5, 1, 12, 30, 0), step("Krugf3591952f4da4a10961593db8be5afb4"));
            // Back key: 12:00 minus 30 minutes.
            Assert.Equal(new DateTime(2024, 5, 1, 11, 30, 0), step("Krugc704fbeeac244d799773202ff27973a3"));
        }

        [Fact]
        public void LightPenModeSwitchTogglesAndItsFillFollows()
        {
            // One click turns the switch from false to true; the fill index 0 comes back as the
            // ARGB integer.
            var result = Run.Key("Krug2ce90f5007914d5db908739aa8dc827b", Mode + "=false", "then", Click);
            Assert.Equal(true, result.Value(Mode));
            Assert.Equal(Color.FromArgb(0), result.Element<Rectangle>().FillBrush.Color);
        }

        [Theory]
        [InlineData("Krugb22a438db11b4544aeb8c5141a96159f", 0)]
        [InlineData("Krug38e4ca2d2c864dab9e8e54e004d4ef86", 1)]
        [InlineData("Krug126faf8b5efa4f8489b55e2e19e13f76", 2)]
        [InlineData("Krug092c7a60a62645a68708e2716013c359", 3)]
        [InlineData("Krug1b049e877f2d48319ec068d5dc506d15", 4)]
        public void PenSelectorShowsOnlyItsPenWithFillAndHoverOutline(string key, int own)
        {
            var pens = new[] { "fcb07c85-bee6-496c-9dbd-f653ef160670", "345ceb75-0bad-4fed-a3a9-632f362d79cc",
                "e54c6dce-59d6-4be2-a97b-48d1c137bbe0", "eedad6b0-9c51-423b-8f6f-04c8286f266d", "98fd6f4d-660f-4850-8bcf-1c1b85b806ec" };
            // All five pens start selected; after the hover and the click, only the row's own pen
            // is left true.
            var result = Run.Key(key, pens[0] + "=true", pens[1] + "=true", pens[2] + "=true", pens[3] + "=true", pens[4] + "=true",
                "then", Hover, "fire=Reaction5354132000c6479ba3e58f1a98433f81");
            for (int i = 0; i < pens.Length; i++)
                Assert.Equal(i == own, result.Value(pens[i]));
            // Fill index 1 and the hover outline are checked after both events.
            Assert.Equal(Color.FromArgb(1), result.Element<Rectangle>().FillBrush.Color);
            Assert.Equal(Orange, result.Element<Rectangle>().LineColor);
        }

        [Fact]
        public void FillAllSwitchSetsEveryPenFillFromTheFirst()
        {
            var fills = new[] { "fa30821c-455e-42d0-a53a-d31a0030a9d9", "d1bd92cf-a571-4472-a93d-f12e8823f0cc",
                "1486c5e1-c675-4828-b843-be96f3f10b2b", "ec68a00c-9ab3-47cb-956b-4857c1594810", "68f44fa5-2db5-492b-bebc-ffd293779245" };
            // Only the third fill starts true, yet after one click all five must be true.
            var result = Run.Key("Krug1c824932e7a94705a5feecf99c96c11d", fills[0] + "=false", fills[1] + "=false", fills[2] + "=true",
                fills[3] + "=false", fills[4] + "=false", "then", Click);
            foreach (var fill in fills)
                Assert.Equal(true, result.Value(fill));
            Assert.Equal(Color.FromArgb(0), result.Element<Rectangle>().FillBrush.Color);
        }

        [Fact]
        public void AutoScaleSwitchTogglesAndTextAndColourFollow()
        {
            const string auto = "a987fca1-fe75-42e4-bd59-590b475f4d77";
            // The switch goes from false to true, and the text "0" and colour index 0 go with it.
            var result = Run.Key("Krug62a225d0324f4ebab0924ab08cac057d", auto + "=false", "then", "fire=Reaction2331d1b31b6e4b1198997e1ad7f5516f");
            Assert.Equal(true, result.Value(auto));
            Assert.Equal("0", result.Element<RtfText>().Text);
            Assert.Equal(Color.FromArgb(0), result.Element<RtfText>().TextColor);
        }

        [Theory]
        [InlineData("Krug61f8226346cc4d7b87de994ce2e3f3c7", "bafe360e-d54e-4736-9018-379ada613f14")]
        [InlineData("Krug704e90bbec074256824ede2ac6f389fb", "6b658f13-0b51-4fe4-a464-7bb80fd534b9")]
        public void GroupIsShownWhileItsFlagIsSet(string key, string flag)
        {
            Assert.Equal(VisibilityX.Visible, Run.Key(key, flag + "=true").Element<Group>().Visibility);
            // Clearing the flag after "then" must hide the group again.
            Assert.Equal(VisibilityX.Hidden, Run.Key(key, flag + "=true", "then", flag + "=false").Element<Group>().Visibility);
        }

        // A refresh scales the first visible pen's samples (loaded afresh before it) by kU·kI, divided by 1000
        // unless the pen's name holds "+"; the other pens stay as they are.
        [Theory]
        [InlineData("P", 0.3)]
        [InlineData("P+", 300.0)]
        public void TrendScalesTheFirstVisiblePenByBothRatios(string pen, double expected)
        {
            // P holds 3 and Q holds 7; with 200 and 0.5, 3·200·0.5 = 300, divided by 1000 gives
            // 0.3, while "P+" keeps 300.
            var trend = Run.Key("Krugafb483ee89bf4d6ea3c626802dd903ca", "pen=" + pen + "=[3]", "pen=Q=[7]",
                "d9719c1c-871b-469a-99e5-96e92b1dd128=200", "3031bcd1-3d16-4e49-a49f-b2e8b22d8dc9=0.5").Element<Trend>();
            // Compared to six decimals, since the scaled value is a double.
            Assert.Equal(expected, ((System.Collections.Generic.IList<Krug.Tools.AttributeValue>)trend.Pens[0].Data)[0].AsDouble, 6);
            // The second pen must keep its 7 untouched.
            Assert.Equal(7, ((System.Collections.Generic.IList<Krug.Tools.AttributeValue>)trend.Pens[1].Data)[0].AsDouble);
        }

        [Fact]
        public void TrendClickSetsTheLightPenAndShowsThePointerAndTheOtherClickClearsIt()
        {
            const string key = "Krugafb483ee89bf4d6ea3c626802dd903ca", set = "c141f925-81a6-4fb8-b73f-608436877cdd",
                visible = "f57bab74-3200-4e7a-9108-b3b70064eda7", y = "f2e205b6-61ff-4025-a6be-278fc5388fc1";
            // Given .Y=200 and the other attribute at 100, the click must set the flag, turn
            // visibility from 0 to 15 and move the pointer from 9 to 250.
            var result = Run.Key(key, ".Y=200", set + "=false", visible + "=0", y + "=9", "eadebc89-7318-493e-b233-b3b6bd61816e=100",
                "then", "fire=Reaction8cf684137ebe45b4aa73d35c879f3b55");
            Assert.Equal(true, result.Value(set));
            Assert.Equal(15, result.Value(visible));
            Assert.Equal(250f, result.Value(y));
            // The other reaction clears a set flag.
            Assert.Equal(false, Run.Key(key, set + "=true", "then", "fire=Reactionf68057c265ff4c3f9762acb26ed1616c").Value(set));
        }

        [Theory]
        [InlineData("Krug00fa848b95464797a86d6f350bddf5ed", "2f1d00ac-105f-4d3b-9935-80f89bfc2f42", "12.5")]
        [InlineData("Norrivio", "b1706842-47b1-400c-ba13-1d6b3737a16d", "01:30:00")]
        [InlineData("Renbedex", "4cce0507-731b-40e4-a31f-cf01cf59bad3", "Ток")]
        public void TextShowsItsValueByTheRule(string key, string value, string text)
        {
            // The rows cover a number, a time span and a text; each is shown exactly as bound.
            Assert.Equal(text, Run.Key(key, value + "=" + text).Element<RtfText>().Text);
        }

        [Fact]
        public void NameIsShownAndEditedOnClick()
        {
            const string name = "6a1ecfa7-db89-40b8-bcad-7a97e1ca48bf";
            // The answer is given before the click, and both the bound name and its text must take
            // it.
            var result = Run.Key("Galvavel", name + "=Ток", "then", "input=Напряжение", "fire=Reaction8412b79e50f545a7950c3a17ef94ec27");
            Assert.Equal("Напряжение", result.Value(name));
            Assert.Equal("Напряжение", result.Element<RtfText>().Text);
        }

        // Krugcc67a5f0…'s locator had an invalid base64 length, so its window never opened.
        [Theory]
        [InlineData("Engine9fc3f531cad240a88165c0459a038d53.ScriptAssembly:Drarotra", "Reactionf0a486ad150e4a3c84d2278c95865aa0", "\"\" OpenInWindow at 200,200")]
        [InlineData("Krug78bc94fd0b234b1fa63c433c9a1b9d38", "Reaction3239fa93dbf44bf38148e6674feb157a", "\"Настройка параметров\" Default at 412,361")]
        [InlineData("Krugcc67a5f0187542bb9e0fb99a72836bd6", "Reaction5231606f2d264c4287edea0927021ea5", "\"\" Default at 200,200")]
        [InlineData("Torvolia", "Reaction5231606f2d264c4287edea0927021ea5", "\"\" OpenInWindow at 200,200")]
        public void ButtonOpensItsWindowAndOutlinesOnHover(string key, string click, string window)
        {
            // Nothing is set up before "then"; the hover comes before the click so the outline can
            // be checked afterwards.
            var result = Run.Key(key, "then", Hover, "fire=" + click);
            // Line picks the window line out of the run's output; the expected text gives title,
            // mode and position.
            Assert.StartsWith("window opened: " + window, result.Line("window opened:"));
            Assert.Equal(Orange, result.Element<Rectangle>().LineColor);
        }
    }
}
