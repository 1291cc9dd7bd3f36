using System;
using System.Drawing;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Xunit;
using Rectangle = Krug.GraphicEngine.Primitives.Rectangle;

namespace Scripts.Tests
{
    public class Part002Tests
    {
        [Fact]
        public void ValueIsShownByItsRule()
        {
            var result = Run.Key("Krug270a6da1c13640878e3443916e0d677a", "36612ac2-02ca-4969-8589-532779654511=42");
            Assert.Equal("42", result.Element<RtfText>().Text);
        }

        [Fact]
        public void ValueIsShownAndEditedOnClick()
        {
            // Numbers are read by the start's own parsing, so 1.5 and 2.25 arrive as numbers, not
            // as text.
            const string value = "2c8b1389-2751-4224-9103-f9be422c7a7d";
            var result = Run.Key("Krug533555392fc941fea1f1673497e26234", value + "=1.5", "then", "input=2.25", "fire=Reaction6592e823cbeb4ede8df9c3548be2920e");
            Assert.Equal("2.25", result.Element<RtfText>().Text);
            // Assert.Equal on an object compares with Equals, so the written value must be a
            // double 2.25; a float or a string would fail.
            Assert.Equal(2.25, result.Value(value));
        }

        [Fact]
        public void CalibrationDateIsShownAndEditedOnClick()
        {
            // The node path is given because the edit depends on the element having a node.
            const string date = "1df422d4-4ca8-4549-8f17-86b0e2067547";
            var result = Run.Key("Krugcce6c3777c1149a09a6777e27b7b9484", "node=Подстанция.Счётчик.Value1", date + "=2025-03-01T00:00:00",
                "then", "input=2026-03-01T00:00:00", "fire=Reaction4e676e8500014c0d9bc820c85c9ee6f1");
            Assert.Equal(new DateTime(2026, 3, 1), result.Value(date));
            // The expected text puts the month first: 1 March 2026 reads 03/01/2026.
            Assert.Equal("03/01/2026 00:00:00", result.Element<RtfText>().Text);
        }

        /// <summary>
        /// The three arguments are the value, the active flag and the acknowledged flag, in that
        /// order.
        /// </summary>
        static RtfText Alarm(string key, string value, bool active, bool acked)
        {
            return Run.Key(key, "90306f67-0621-47ae-b829-64844315115e=" + value, "a29d2c43-0322-4dd4-9361-774961a23a33=" + active,
                "a446a61f-6040-4d5c-a014-6f4b8016619e=" + acked).Element<RtfText>();
        }

        [Fact]
        public void AlarmTextColourAndVisibilityFollowValueActiveAndAcked()
        {
            const string onValue = "Krug111e1109905e4cfd92f380a81e5e7cec", onActive = "Krug774da73195a447029f7b5735d5c2a32b";
            var raised = Alarm(onValue, "false", true, false);
            Assert.Equal("1", raised.Text);
            // The colour is compared as a raw ARGB integer, not as a named colour.
            Assert.Equal(1, raised.TextColor.ToArgb());
            Assert.Equal(12, (int)raised.Visible);
            var normal = Alarm(onValue, "true", true, false);
            Assert.Equal("0", normal.Text);
            Assert.Equal(15, (int)normal.Visible);
            // Acknowledging alone changes visibility, even while the value and active flag stay as
            // in the raised case.
            Assert.Equal(15, (int)Alarm(onValue, "false", true, true).Visible);
            // This second key takes its state from two other ids, yet must give the same text and
            // visibility as the raised case above.
            var active = Run.Key(onActive, "7980818a-041a-4a84-b69f-33d46368ba5f=true", "b6cc7a93-82e4-4b08-9af2-ac6d9e306813=false").Element<RtfText>();
            Assert.Equal("1", active.Text);
            Assert.Equal(12, (int)active.Visible);
        }

        [Fact]
        public void GroupIsShownOnlyForAnUnacknowledgedActiveAlarm()
        {
            // The fourth id is always false; only the first three vary between the cases.
            Func<bool, bool, bool, int> visible = (active, acked, active1) => Run.Key("Krugcac1e2be21394cf9a3308d25b9c71d11",
                "a654d4b1-72dc-4b16-951a-5a6c6c2cff80=" + active, "8c1c8795-c7f2-4a46-987b-7fba47767848=" + acked,
                "6c6c3212-ceed-42ff-8648-0d0073db6fac=" + active1, "3f26d510-cc4f-4b7f-811b-0015b1ccecc6=false").Element<Group>().Visible;
            // Either active flag can show the group: here only the third argument is true.
            Assert.Equal(15, visible(false, false, true));
            // Active but acknowledged gives 0, so acknowledgement hides the group.
            Assert.Equal(0, visible(true, true, false));
            Assert.Equal(0, visible(false, false, false));
        }

        [Fact]
        public void HoverRecoloursTheOutlineAndTheThirdReactionAcknowledgesTheAlarm()
        {
            var result = Run.Key("Krugb1db95ff581041bd86fb505aa63883a3", "node=Подстанция.Авария", "then",
                "fire=Reaction1e63e83a5fe048feb12ce03678e4d101");
            // The first reaction alone changes the outline colour.
            Assert.Equal(Color.FromArgb(229, 151, 0), result.Element<Rectangle>().LineColor);
            // A fresh run, so the hover colour above does not carry over into this case.
            result = Run.Key("Krugb1db95ff581041bd86fb505aa63883a3", "node=Подстанция.Авария", "then",
                "fire=Reaction4d7379182f2f4807a02dcfa303956ab7", "fire=Reactiona0ca4b5e92d44c18b11792a134254fd7");
            Assert.Equal(Color.FromArgb(0, 60, 116), result.Element<Rectangle>().LineColor);
            // Only the acknowledgement writes a runtime line, and it names the node given by
            // "node=".
            Assert.Equal("alarm acknowledged: de946019-2248-4a22-8d48-702d1ab9ae87 on Подстанция.Авария", Assert.Single(result.Lines));
        }
    }
}
