using Krug.GraphicEngine.Primitives;
using Xunit;

namespace Scripts.Tests
{
    public class Part031Tests
    {
        // The label shows its bound Value, not the decimal count bound beside it.
        [Fact]
        public void ValueLabelShowsTheValue()
        {
            var result = Run.Key("Krug705173ee08104b0a9ad04fc881d3af63",
                "45191770-37b7-4c6f-8292-09397fe821a7=2", "12290760-b755-4eb4-b5b1-39fde3e591fc=12.5");
            Assert.Equal("12.5", result.Element<RtfText>().Text);
        }
    }
}
