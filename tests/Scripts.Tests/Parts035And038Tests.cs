using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Xunit;

namespace Scripts.Tests
{
    public class Parts035And038Tests
    {
        [Fact]
        public void SectorGaugeEndAngleFollowsTheValue()
        {
            // The bound value arrives as "guid=number"; the sector's end angle must equal it, so
            // 45 in gives 45.
            var result = Run.Key("Krug1fcf7772034e4ed6a518a4adbe470f04", "9c3f4e99-3d3a-4118-a627-3c7987c4e5fd=45");
            Assert.Equal(45f, result.Element<Sector>().EndAngle);
        }

        [Theory]
        [InlineData("Krug521a6bbfe5a24c71a67b82453718e0be", "2beb7d87-3eae-4653-b08b-15b596d268da")]
        [InlineData("Galrovik", "29c8c2c3-6da1-4064-8c8f-8d07e0119b41")]
        [InlineData("Privavel", "f81393cf-51bf-4d2a-8468-4f95bfe98b93")]
        [InlineData("Zendavo", "4e2e38c3-019b-4bb8-94f4-aec1efbd8287")]
        public void ValueIsShownByTheRule(string key, string value)
        {
            // Four keys share one rule: the bound value is shown as plain text, 220 in and "220"
            // out.
            Assert.Equal("220", Run.Key(key, value + "=220").Element<RtfText>().Text);
        }

        [Fact]
        public void ApparentPowerIsTheRootOfSquaresTimesBothRatios()
        {
            // sqrt(3² + 4²) = 5, and 5 × 2 × 100 = 1000, which the text shows as 1.00.
            var result = Run.Key("Krug71e144ee964f4956a531ce65f1a03023", "3cef8208-8cc3-4a45-8532-f3b14c785fbb=3", "2d5382d6-7529-4fdd-9ebb-a2921fc20f5b=4",
                "76728187-6935-4583-81b0-e30cb886fb4d=2", "44a14bfa-307e-4ee8-b7a1-4b8a961b7105=100");
            // Formatting the expectation in the current culture keeps its decimal separator the
            // same as the element's.
            Assert.Equal(1.0.ToString("0.00"), result.Element<RtfText>().Text);
        }

        [Fact]
        public void NeedleAngleIsTheNegatedValue()
        {
            // The needle turns opposite to the value: 30 gives -30.
            Assert.Equal(-30f, Run.Key("Selronia", "ed94594b-77e5-40c8-bdaf-dcc6091fc197=30").Element<StrightLine>().Angle);
        }

        [Theory]
        [InlineData("Brineto", "5a41d1d4-489b-4c29-a909-9b6e1ad16579", 30, 30)]
        [InlineData("Calrarix", "82607fd6-b800-4252-9be9-79011552ece7", 150, 30)]
        [InlineData("Lanvatix", "e652c26d-fda0-4c7b-8b44-4503ea9b9d4a", 270, 30)]
        [InlineData("Brineto", "5a41d1d4-489b-4c29-a909-9b6e1ad16579", 0, 1)]
        public void PhaseVectorSectorEndsAtTheValueLessItsPhaseShift(string key, string value, int degrees, float expected)
        {
            // The shifts follow from the cases: 150 - 120 = 30 and 270 - 240 = 30. A value of 0
            // gives an end angle of 1, not 0.
            Assert.Equal(expected, Run.Key(key, value + "=" + degrees).Element<Sector>().EndAngle);
        }

        [Theory]
        [InlineData("Evsatra", "a7893f31-426e-46c2-9af9-aee93a540d43")]
        [InlineData("Welmerel", "5e158519-678a-45d6-82f9-6b07c995d17f")]
        [InlineData("Welvara", "d58b74a8-328a-4f96-a17c-88e89dd5be84")]
        public void LineAngleFollowsTheValue(string key, string value)
        {
            // RotablePrimitive is a base type, so any rotable element with angle 60 passes.
            Assert.Equal(60f, Run.Key(key, value + "=60").Element<RotablePrimitive>().Angle);
        }
    }
}
