using Krug.GraphicEngine.Primitives;
using Xunit;

namespace Scripts.Tests
{
    public class Part010Tests
    {
        [Fact]
        public void UserNameAndMeasureUnitAreShownByTheirRules()
        {
            // Each rule shows the bound attribute as it stands: the user name in one module, the
            // measure unit in the other.
            Assert.Equal("Ток фазы А", Run.Key("Krug333b8868832c479cb2c1946b7a2de6b8", "9913b770-2372-413d-84ff-f902a1343931=Ток фазы А").Element<RtfText>().Text);
            Assert.Equal("кА", Run.Key("Krugd87387c20ca345afb63ae9da9b45a52c", "4a202737-4c6c-4c16-bc35-abfe656e248d=кА").Element<RtfText>().Text);
        }

        [Theory]
        [InlineData("Krugf0070ae35796479e8f51c3793e304f68", "6df3961b-b529-4933-8643-41bc0efa9e19", "Reactiona14a85b171514523a0c4c496750cd933")]
        [InlineData("Krug80021977fd2648498369c979625b3855", "9a01eb4c-4a16-4dd5-ab48-0538a02ef84e", "Reaction733956c041684465894f0fa9a6c54ca0")]
        public void HiAndHiHiLimitsAreShownAndEditedOnClick(string key, string limit, string reaction)
        {
            // The limit is bound to 80 before "then"; the entered 85.5 must reach both the shown
            // text and the attribute through the click.
            var result = Run.Key(key, limit + "=80", "then", "input=85.5", "fire=" + reaction);
            Assert.Equal("85.5", result.Element<RtfText>().Text);
            Assert.Equal(85.5, result.Value(limit));
        }
    }
}
