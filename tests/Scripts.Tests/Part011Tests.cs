/*
 * xUnit tests that run scripts through Run.Key with preset values and check the text of the
 * resulting RtfText element. The theories share one helper that presets a value, supplies new
 * input, fires a named reaction, and then checks both the displayed text and the stored value.
 */
using Krug.GraphicEngine.Primitives;
using Xunit;

namespace Scripts.Tests
{
    public class Part011Tests
    {
        [Fact]
        public void MeasureUnitDecimalPlacesAndUserNameAreShownByTheirRules()
        {
            // Each assertion presets a single id to a value and expects the same text to be shown
            // unchanged.
            Assert.Equal("кА", Run.Key("Kruga33437f1552c48d5b65c820980cfbf31", "4a202737-4c6c-4c16-bc35-abfe656e248d=кА").Element<RtfText>().Text);
            Assert.Equal("2", Run.Key("Krugee022b120c5e4168a43e47f52ece05e7", "9ca59415-8aba-4004-88cd-f2c3850e227d=2").Element<RtfText>().Text);
            Assert.Equal("Иван", Run.Key("Krug26a8ca1c6b074362bf1c6ee1a8c3.Krugc7d2d075b44a4ad687394014f13f3214", "1cb9a088-1d86-4ce4-b18c-957e648332d2=Иван").Element<RtfText>().Text);
        }

        /// <summary>
        /// Starting at 80 and expecting 85.5 proves that firing the reaction replaced the value
        /// rather than leaving the preset in place.
        /// </summary>
        static void ShownAndEditedOnClick(string key, string value, string reaction)
        {
            var result = Run.Key(key, value + "=80", "then", "input=85.5", "fire=" + reaction);
            Assert.Equal("85.5", result.Element<RtfText>().Text);
            // Comparing with the double 85.5 checks that the input is stored as a number, not only
            // copied into the text.
            Assert.Equal(85.5, result.Value(value));
        }

        /// <summary>
        /// Each row pairs a key with the id it edits and the reaction that applies the input.
        /// </summary>
        [Theory]
        [InlineData("Krug68f544faa7734001989ddd53bb3c65ef", "328ee32e-4b3c-4339-bdbc-aa012be4c46d", "Reaction188817be4bb04962a6f2b1fa86a2c76d")]
        [InlineData("Krug948b8cec08f74ccbaaf5a1f33eee7530", "6df3961b-b529-4933-8643-41bc0efa9e19", "Reactiona14a85b171514523a0c4c496750cd933")]
        [InlineData("Kruge45e344b4cee4c7daad000bbffefb3ac", "9a01eb4c-4a16-4dd5-ab48-0538a02ef84e", "Reaction733956c041684465894f0fa9a6c54ca0")]
        [InlineData("Krug26a8ca1c6b074362bf1c6ee1a8c3d7fe", "2c6cc665-7095-4181-922c-def4bf010ae3", "Reaction2afe8e9e85ec43babb24b02b9172d62c")]
        public void TheFourLimitsAreShownAndEditedOnClick(string key, string limit, string reaction)
        {
            ShownAndEditedOnClick(key, limit, reaction);
        }

        [Theory]
        [InlineData("Krug32b159ed6e7144caa9f37a92953153de", "c4b188b1-1050-4c41-bd42-cd901983d8f1", "Reaction7072ac8eb6e449a8ac55129e5e2c0cd8")]
        [InlineData("Krugc7d2d075b44a4ad687394014f13f3214", "4c7eeb8b-994d-4bc0-8974-6fc6d052d702", "Reaction7583bed59c7b48d4918c011f7c8a48347")]
        public void SetpointAndSetpointArrayAreShownAndEditedOnClick(string key, string setpoint, string reaction)
        {
            ShownAndEditedOnClick(key, setpoint, reaction);
        }
    }
}
