using Krug.GraphicEngine.Primitives;
using Xunit;

namespace Scripts.Tests
{
    public class Part013Tests
    {
        [Theory]
        [InlineData("Krug4647b3bdd9274b089b9352cb2d991e61", "a2f25c87-2a9b-4f3b-89ba-a42b5cad7581", "Reaction135dc4d18d004c1eae98c6d223d699e0")]
        [InlineData("Krug56cdc5fabcee4b628dc9f4de093969dd", "bf8dec15-95e3-444b-bdef-a1a5801d524b", "Reaction04e95c7f3f744a29b7563ce3925b35c7")]
        [InlineData("Krug93f0a54fae2846769cdac6f7428b72d1", "60a2c8cb-ea3c-4a15-a3eb-d166eb6718a8", "Reaction91746df054504915b5ba25af1255ec3f")]
        public void DepthIsShownAndEditedOnClick(string key, string depth, string reaction)
        {
            // Bound to 120 first so that the entered 150 is a real change; the rows share the
            // pattern but each has its own depth attribute.
            var result = Run.Key(key, depth + "=120", "then", "input=150", "fire=" + reaction);
            Assert.Equal("150", result.Element<RtfText>().Text);
            Assert.Equal(150, result.Value(depth));
        }
    }
}
