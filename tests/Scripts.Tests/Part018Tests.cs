using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.Tools;
using Xunit;
using Rectangle = Krug.GraphicEngine.Primitives.Rectangle;

namespace Scripts.Tests
{
    public class Part018Tests
    {
        /// <summary>
        /// The click reaction shared by the light-pen step and the toggle buttons.
        /// </summary>
        const string Click = "fire=Reactionc6a4aa071a7e47528dea60e67f5be257";

        [Theory]
        [InlineData("Fennozo", "239a4892-246c-44be-a1eb-009464f77286")]
        [InlineData("Krug0aee6bc89a1149ada18467c2540b43e2", "d98c6c19-fece-441d-be59-3835b45506ba")]
        [InlineData("Obvivio", "b1706842-47b1-400c-ba13-1d6b3737a16d")]
        [InlineData("Pelvetec", "2f1d00ac-105f-4d3b-9935-80f89bfc2f42")]
        public void ValueIsShownByItsRule(string key, string value)
        {
            // Shown as bound, without a fixed number of decimals.
            Assert.Equal("12.5", Run.Key(key, value + "=12.5").Element<RtfText>().Text);
        }

        [Fact]
        public void WindowWidthIsShownAndEditedOnClick()
        {
            const string width = "69de6e50-f4e2-454d-ab68-5c8cfdf568c7";
            // Bound to 3600, then 1800 is entered and written back by the click.
            var result = Run.Key("Krug0ed2d5f3d28c407b837e1d40d7a0de1c", width + "=3600", "then", "input=1800", "fire=Reaction4620e11357804f7187b32e7491aca58a");
            Assert.Equal("1800", result.Element<RtfText>().Text);
            Assert.Equal(1800, result.Value(width));
        }

        [Fact]
        public void CaptionsShowNameAndUnitOrTheFixedEnergyCaption()
        {
            Assert.Equal("Ток, А", Run.Key("Dalvelio", "4cce0507-731b-40e4-a31f-cf01cf59bad3=Ток", "5f21a506-c26f-40d6-8fe0-5fab5e066f81=А").Element<RtfText>().Text);
            // This module shows a fixed energy caption, whatever name and unit are bound.
            Assert.Equal("Асум, кВт*ч", Run.Key("Kruga151aa3b14c04d74b5f0ac5aca4caf2c", "31232394-9774-403c-84a8-7aaa6f69f4af=P",
                "5185d65d-a9c9-4858-94e9-df8f0709a10d=кВт").Element<RtfText>().Text);
        }

        [Theory]
        [InlineData("Krug61f39d9a81674d0bb18f67b65c121c12", "LowerBound")]
        [InlineData("Krugdfc94614d36f480f90664ff143aac224", "UpperBound")]
        public void BoundButtonOpensTheInputBox(string key, string name)
        {
            const string bound = "46f0215f-4ae5-4d85-9a02-c556273d7bb8";
            var result = Run.Key(key, bound + "=10", "then", "input=95", "fire=Reaction76f4ba2948b046c39fc6f5b70d80bcc3");
            Assert.Equal(95, result.Value(bound));
            // Both buttons write to the same bound attribute; only the target named in the
            // input-box line differs. Single() also requires the box to be the only output.
            Assert.Equal("input box 1ee808e8-3a88-4ccb-936b-e451eb607252: \"95\" written to " + name, result.Lines.Single());
        }

        [Fact]
        public void LightPenStepsBackHalfAWindowOnlyInLightPenMode()
        {
            const string time = "9d5021a3-35b4-41d2-9aa0-9ac9742bb831";
            // A function, so both modes start from the same 12:00 with a one-hour window. With the
            // mode on, the time steps back 30 min to 11:30; with it off, it stays.
            Func<bool, object> step = on => Run.Key("Krugc00489403a204263b43c16395f5f9140", time + "=2024-05-01T12:00:00",
                "2464ac41-07c4-4a31-833a-7cd62d500e99=" + on, "076591dc-e68e-4755-a634-3e8d4051de43=01:00:00", "then", Click).Value(time);
            Assert.Equal(new DateTime(2024, 5, 1, 11, 30, 0), step(true));
            Assert.Equal(new DateTime(2024, 5, 1, 12, 0, 0), step(false));
        }

        // Light-pen mode (Telnotec) and fill (Dorbetra): the click toggles the flag, the fill follows it (true: rule entry 0).
        [Theory]
        [InlineData("Telnotec", "2464ac41-07c4-4a31-833a-7cd62d500e99")]
        [InlineData("Dorbetra", "fa30821c-455e-42d0-a53a-d31a0030a9d9")]
        public void ButtonTogglesItsFlagAndItsFillFollows(string key, string flag)
        {
            // Starts false so that the click must toggle it to true. The second run checks,
            // without any click, that the false state gives entry 1.
            var result = Run.Key(key, flag + "=false", "then", Click);
            Assert.Equal(true, result.Value(flag));
            Assert.Equal(0, result.Element<Rectangle>().FillBrush.Color.ToArgb());
            Assert.Equal(1, Run.Key(key, flag + "=false").Element<Rectangle>().FillBrush.Color.ToArgb());
        }

        [Fact]
        public void AutoScaleButtonTogglesAndItsTextAndColourFollow()
        {
            const string auto = "a987fca1-fe75-42e4-bd59-590b475f4d77";
            // Toggling to true makes the text "0" and sets its colour to rule entry 0.
            var result = Run.Key("Krug8903fd9f294845e0848af4c51c468e2b", auto + "=false", "then", "fire=Reaction2331d1b31b6e4b1198997e1ad7f5516f");
            Assert.Equal(true, result.Value(auto));
            Assert.Equal("0", result.Element<RtfText>().Text);
            Assert.Equal(Color.FromArgb(0), result.Element<RtfText>().TextColor);
        }

        // Each time-unit button selects its unit; the text colour is the rule entry of the selected unit.
        [Theory]
        [InlineData("Krug06a7dbc8328c4449abafc2471b0c03bd", "ae62c413-130d-4df5-93f6-3b00e08f7d97", "Reactiond77ab40d5d284665b1ee6ac22deea121", "HH_MM_SS", 0)]
        [InlineData("Krug50133f55ea0c4eb88712244df7f24a06", "d10a3e17-b81f-433b-ab11-bc13737f2c2d", "Reaction50102e02dfe84ce69fd67f55992e6464", "HH_MM", 1)]
        [InlineData("Kruga4d84f3495414b6cb1752e689c13693a", "f922371c-7612-43bd-9f57-8a67743786c4", "Reaction889e219da88d45449c5406d994a7296e", "MM", 2)]
        public void TimeUnitButtonSelectsItsUnitAndColoursItsText(string key, string unit, string reaction, string selected, int entry)
        {
            // Starts from a different unit so that the click is a real change: the MM button
            // starts from HH_MM_SS, the others from MM.
            var other = selected == "MM" ? "HH_MM_SS" : "MM";
            var result = Run.Key(key, unit + "=" + other, "then", "fire=" + reaction);
            Assert.Equal(selected, result.Value(unit).ToString());
            Assert.Equal(Color.FromArgb(entry), result.Element<RtfText>().TextColor);
        }

        // Icons and groups shown or hidden by the light-pen or fill flag (rule entries 0: shown, 1: hidden).
        [Theory]
        [InlineData("Krug57354c48688f4f3aaaad826dca9dbff2", "0190e5a8-23a1-4117-8b25-7ab2a172e3cf", VisibilityX.Hidden, VisibilityX.Visible)]
        [InlineData("Krugadc1c781d69e4fb4949369f8abfca4c2", "a8bdbed4-197f-4438-bdb1-c8b3ba19710a", VisibilityX.Visible, VisibilityX.Hidden)]
        [InlineData("Lornera", "428a4836-d0b1-44c9-ac2a-e84f0b97407d", VisibilityX.Visible, VisibilityX.Hidden)]
        [InlineData("Krugdebfd9fee8c04ee99c2350d2cc0750ff", "04d9293b-2287-40a4-b6b5-ac38387d19d4", VisibilityX.Visible, VisibilityX.Hidden)]
        [InlineData("Krugee342d9c11ee439da7342ce592a4df9e", "d9403da2-6d98-4d18-ac1e-f51668ab6538", VisibilityX.Visible, VisibilityX.Hidden)]
        public void VisibilityFollowsTheFlag(string key, string flag, VisibilityX whenSet, VisibilityX whenClear)
        {
            // The clear state is reached by a change from true, so the rule must react to the flag
            // changing, not only to the bound value.
            Assert.Equal(whenSet, ((Primitive)Run.Key(key, flag + "=true").Element).Visibility);
            Assert.Equal(whenClear, ((Primitive)Run.Key(key, flag + "=true", "then", flag + "=false").Element).Visibility);
        }

        [Theory]
        [InlineData("Kruga66072a5303c483893fd557ae469f19a")]
        [InlineData("Kruge892ddf4d1ae46708d1944ee18a0bbdb")]
        public void PolygonFillAndOutlineFollowTheLightPenMode(string key)
        {
            const string mode = "d07be4c6-4bf7-4413-9714-e330b142038f";
            // Mode on gives entry 1 for both fill and outline; turning it off gives entry 0.
            var on = Run.Key(key, mode + "=true").Element<Polygon>();
            Assert.Equal(1, on.FillBrush.Color.ToArgb());
            Assert.Equal(Color.FromArgb(1), on.LineColor);
            var off = Run.Key(key, mode + "=true", "then", mode + "=false").Element<Polygon>();
            Assert.Equal(0, off.FillBrush.Color.ToArgb());
            Assert.Equal(Color.FromArgb(0), off.LineColor);
        }

        // The panel as wide as the trend does not fit right of the mouse, so it is shifted to the trend's left edge.
        [Fact]
        public void TrendClickPlacesTheLightPenPanelAndTheOtherClickClearsThePen()
        {
            const string x = "39a3636f-0602-4bea-abf2-e56ac760b510", y = "93a2e16c-36ac-4d39-b86a-4dc1f1afb5b8", visible = "da0f5757-2d82-4a20-98eb-3141fb4266f2",
                pen = "48debe8d-c1d4-410f-9053-556a41b23a00";
            // Panel and trend are both 100 wide and the mouse x is 50, so a panel to the right of
            // the mouse would end at 150; it is placed at x 0 instead. The second reaction only
            // clears the pen.
            var result = Run.Key("Brivefen", ".Width=100", ".Y=101", x + "=50", y + "=0", "09a0e064-b488-4c42-b7a5-01b789707a08=100", pen + "=false",
                visible + "=0", "then", "fire=Reactionfc8b62dfa7d245db987564ace1eab4df");
            Assert.Equal(0f, result.Value(x));
            Assert.Equal(151f, result.Value(y));
            Assert.Equal(15, result.Value(visible));
            Assert.Equal(true, result.Value(pen));
            Assert.Equal(false, Run.Key("Brivefen", pen + "=true", "then", "fire=Reaction4591d4c31a564e189435bc9af3b3a38f").Value(pen));
        }

        // A refresh scales the samples by kU (name with "U"), kI (with "I") or kI*kU; each refresh gets them afresh.
        [Theory]
        [InlineData("Ua", 2)]
        [InlineData("Ib", 10)]
        [InlineData("P", 20)]
        public void TrendDataIsScaledByTheSeriesCoefficient(string name, double factor)
        {
            const string data = "08a76ec2-46ec-49b8-86d5-9bb9425beea2";
            // kI is bound to 10 and kU to 2: "Ua" gives [5, 8], "Ib" [25, 40] and "P" [50, 80].
            var result = Run.Key("Brivefen", data + "=[2.5,4]", "e2f88356-c876-4b37-a531-3ceadced1441=" + name,
                "d1a9f18e-4411-4f84-802d-dff034270134=10", "7a716e41-5996-40fc-8505-b4471193a24b=2");
            Assert.Equal(new[] { 2.5 * factor, 4 * factor }, ((IList<AttributeValue>)result.Value(data)).Select(v => v.AsDouble));
        }
    }
}
