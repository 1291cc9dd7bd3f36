using Krug.GraphicEngine.Primitives;
using Xunit;

namespace Scripts.Tests
{
    public class Part004Tests
    {
        [Fact]
        public void UserNameIsShownByItsRule()
        {
            var result = Run.Key("Krug81140257be964aab87ec0bc6ebc7b612", "9913b770-2372-413d-84ff-f902a1343931=Ток фазы А");
            Assert.Equal("Ток фазы А", result.Element<RtfText>().Text);
        }

        [Fact]
        public void MeasureUnitIsShownByItsRule()
        {
            var result = Run.Key("Krug5fc0d286d45e46eb92414ebc86f504c5", "4a202737-4c6c-4c16-bc35-abfe656e248d=кА");
            Assert.Equal("кА", result.Element<RtfText>().Text);
        }

        /// <summary>
        /// The limit starts at 80 and the operator answers 90 before the click, so the click reads
        /// an answer that is already queued.
        /// </summary>
        static Runtime.RunResult EditHi(string node)
        {
            return Run.Key("Krug7317338cc0ae49538e291dd7dc125d15", "node=" + node, "6df3961b-b529-4933-8643-41bc0efa9e19=80",
                "d736ed60-ddef-4a2d-b4ab-41d5a3816d0f=Ток", "then", "input=90", "fire=Reactiona14a85b171514523a0c4c496750cd933");
        }

        [Fact]
        public void LimitIsEditedOnClickAndTheChangeIsNotedInTheJournalUnlessTheObjectIsInAFolder()
        {
            var result = EditHi("Подстанция.Ток.Hi");
            Assert.Equal("90", result.Element<RtfText>().Text);
            // The journal line names the node, the measured quantity's name and the limit that
            // changed.
            Assert.Equal("event Подстанция.Ток.Hi: severity 3, code 500: Ток. Изменена верхняя предупредительная граница.", result.Line("event "));
            // A node path with "/" instead of "." writes no event line at all.
            Assert.Null(EditHi("Подстанция/Hi").Line("event "));
        }

        [Fact]
        public void DescriptionIsShownAndEditedOnClick()
        {
            const string description = "18cbb235-ef0e-43f7-820f-e8446c37248f";
            var result = Run.Key("Kruga928447e4fcb4afdb857d4b50b12b99d", description + "=Старое", "then", "input=Новое",
                "fire=Reaction9b5e99fc09644acea82b020ecd4d7326");
            Assert.Equal("Новое", result.Element<RtfText>().Text);
            Assert.Equal("Новое", result.Value(description));
        }
    }
}
