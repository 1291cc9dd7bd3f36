using Krug.GraphicEngine.Primitives;
using Xunit;

namespace Scripts.Tests
{
    public class Parts036To042Tests
    {
        /// <summary>
        /// Bound limit values. Both upper limits have their own click reaction, and the low limit's
        /// reaction is given inline.
        /// </summary>
        const string HiHi = "9a01eb4c-4a16-4dd5-ab48-0538a02ef84e", Hi = "6df3961b-b529-4933-8643-41bc0efa9e19", Low = "328ee32e-4b3c-4339-bdbc-aa012be4c46d";
        const string HiHiClick = "Reaction733956c041684465894f0fa9a6c54ca0", HiClick = "Reactiona14a85b171514523a0c4c496750cd933";

        [Theory]
        [InlineData("Krugb7b79d5c408d43c2a2b5022a9af02a29", HiHi, HiHiClick)]
        [InlineData("Krug86d87df56ae8428a8c4ae835e85d2148", Hi, HiClick)]
        [InlineData("Krug69732f723b8d41249c5dfb3f6d927841", HiHi, HiHiClick)]
        [InlineData("Krugf3652708fe7647a5a36751695daa892e", Hi, HiClick)]
        [InlineData("Krug82dc35b39e484a7d9fd2642b68144a80", HiHi, HiHiClick)]
        [InlineData("Krug867409068b604807a553c4152505f480", Hi, HiClick)]
        [InlineData("Krug432c30c02138437487c3ee566f4ed12e", Low, "Reaction188817be4bb04962a6f2b1fa86a2c76d")]
        [InlineData("Krug25f4cf40fbe34748b8da97846405cc39", HiHi, HiHiClick)]
        [InlineData("Krugdc813e0dfc884a8f889bd72ac10ab07a", Hi, HiClick)]
        public void LimitIsShownAndEditedOnClick(string key, string limit, string click)
        {
            // The first stage only shows the limit as bound.
            var shown = Run.Key(key, limit + "=95.5");
            Assert.Equal("95.5", shown.Element<RtfText>().Text);
            // After "then", typing 80 and firing the click must change both the shown text and the
            // bound value.
            var edited = Run.Key(key, limit + "=95.5", "then", "input=80", "fire=" + click);
            Assert.Equal("80", edited.Element<RtfText>().Text);
            Assert.Equal(80, edited.Value(limit));
        }

        [Theory]
        [InlineData("Krugacb32bdbc2e149e793ffd981b31c2c36", "9913b770-2372-413d-84ff-f902a1343931", "Насос 1")]
        [InlineData("Krugf475ecef04d74d97b0c38c54d2a4b756", "4a202737-4c6c-4c16-bc35-abfe656e248d", "кВт")]
        [InlineData("Kruga6d49ea07f364fe0b53106036ee11f1e", "9913b770-2372-413d-84ff-f902a1343931", "Насос 1")]
        [InlineData("Krug652f8c5819a44892a0bf95dfc11e85de", "4a202737-4c6c-4c16-bc35-abfe656e248d", "кВт")]
        [InlineData("Krugd857f47f691845dcbeacb50b0d43e240", "4a202737-4c6c-4c16-bc35-abfe656e248d", "кВт")]
        [InlineData("Kruga5b9be7d53264982afed24ad08dc3d0f", "9913b770-2372-413d-84ff-f902a1343931", "Насос 1")]
        [InlineData("Krug237f57a7f42c431da4eee3a590e5229d", "4a202737-4c6c-4c16-bc35-abfe656e248d", "кВт")]
        public void UserNameAndUnitAreShown(string key, string guid, string text)
        {
            // Two bound texts cover all keys, one a name and one a unit; the Cyrillic text must
            // come back unchanged.
            Assert.Equal(text, Run.Key(key, guid + "=" + text).Element<RtfText>().Text);
        }
    }
}
