using System.Collections.Generic;
using Krug.GraphicEngine.Primitives;
using Xunit;

namespace Scripts.Tests
{
    // Jobs copied across parts 020, 021, 026, 028, 029 and 031: limit editors and parameter texts.
    public class Part020Tests
    {
        /// <summary>
        /// The On… names are the click reactions fired below; some rows fire a reaction of their
        /// own instead.
        /// </summary>
        const string Hi = "6df3961b-b529-4933-8643-41bc0efa9e19", HiHi = "9a01eb4c-4a16-4dd5-ab48-0538a02ef84e",
            Low = "328ee32e-4b3c-4339-bdbc-aa012be4c46d", LowLow = "07dcf120-3470-4744-95b4-87eb8216bee2",
            OnHi = "Reactiona14a85b171514523a0c4c496750cd933", OnHiHi = "Reaction733956c041684465894f0fa9a6c54ca0",
            OnLow = "Reaction188817be4bb04962a6f2b1fa86a2c76d",
            UserName = "9913b770-2372-413d-84ff-f902a1343931", Unit = "4a202737-4c6c-4c16-bc35-abfe656e248d";
        /// <summary>
        /// The words placed between "Изменена" and "граница." in the expected journal note for each
        /// limit.
        /// </summary>
        static readonly Dictionary<string, string> Notes = new Dictionary<string, string> { { Hi, "верхняя предупредительная" },
            { HiHi, "верхняя предаварийная" }, { Low, "нижняя предупредительная" }, { LowLow, "нижняя предаварийная" } };

        // The limit is shown; a click opens the input box, whose answer becomes the limit and its text,
        // and the change is noted in the journal (028's editors note nothing).
        [Theory]
        [InlineData("Kruge89dfa6abefb40e09214e75f0b98fae0", Hi, OnHi)]
        [InlineData("Krugfbef654c1413452ab4455d655931bfa6", HiHi, OnHiHi)]
        [InlineData("Krug1f1016fa06014e21a46a3ca98e99ecf7", Hi, OnHi)]
        [InlineData("Krugaa72c085d6c044a4be0176504eafbe95", HiHi, OnHiHi)]
        [InlineData("Krugfd8662598e874850b9a8a1b9155ba071", HiHi, "Reactionad537449d5b24d799772893b522d0d39")]
        [InlineData("Krugd50776d515074cfdb7e8110b0c2f0b98", Low, OnLow)]
        [InlineData("Krug76f4242e2f8c4b288d668c4be4ea7c05", LowLow, "Reaction6936234a4a344f35b2baa9231d785704")]
        [InlineData("Krug54838670c65f464aaafbe6a4bc3954e5", HiHi, OnHiHi)]
        [InlineData("Krug88bf04c7b72e4d5eaab22c7db86a7165", Hi, OnHi)]
        [InlineData("Krugd51bc3d78a25401c89c1b5ee3b535751", Low, OnLow)]
        [InlineData("Krug0c509172175543a485c8b3a564246c69", Hi, OnHi, false)]
        [InlineData("Krugd8746090a0a644c2923014fb9a40e023", HiHi, OnHiHi, false)]
        [InlineData("Krug48bc4926b50f4006ba2f2cbe4b8f2c4c", HiHi, OnHiHi)]
        [InlineData("Krug9ba1c27dca6a4fe0a4c6d8731bdf5d00", Hi, OnHi)]
        [InlineData("Krugdacc7366b78447399d80c3dd938e8e26", Low, OnLow)]
        [InlineData("Krugb858811a0dce400683b47d597e56a0d7", Hi, OnHi)]
        [InlineData("Krugd33438dbc9f349a195310f8ab7f53f28", HiHi, OnHiHi)]
        [InlineData("Kruga0b16af7120f4cfe989bb2c112b8451c", Low, OnLow)]
        [InlineData("Kruga6cd1e5fbb5a40b9b539dc2d9a3f5eed", Low, "Reactiona575924e29e7e538cf31ffc1e7340210")]
        public void LimitIsShownAndEditedOnClick(string key, string limit, string click, bool noted = true)
        {
            // The limit starts at 70; the input box's answer of 80 is given ahead of the click
            // that opens the box.
            var result = Run.Key(key, "node=Подстанция/Ячейка.Ток", limit + "=70", "then", "input=80", "fire=" + click);
            Assert.Equal("80", result.Element<RtfText>().Text);
            // The bound limit itself must change, not only its text.
            Assert.Equal(80, result.Value(limit));
            // The input box line comes first and the journal note second.
            Assert.StartsWith("input box", result.Lines[0]);
            // Rows passing false expect the input box line alone and no note.
            Assert.Equal(noted ? 2 : 1, result.Lines.Count);
            // Severity differs by limit, so any digits pass; no user is bound, so the unescaped
            // dot stands for the full stop after an empty name.
            if (noted)
                Assert.Matches("^event Подстанция.Ячейка.Ток: severity [0-9]+, code 500: . Изменена " + Notes[limit] + " граница.$", result.Lines[1]);
        }

        [Theory]
        [InlineData("Kruga62133bfa6fa434091848fb3d436ad9c", UserName)]
        [InlineData("Krug83842e7529ce48e1ab81dc31cfc58a4d", Unit)]
        [InlineData("Krugd064a961fb6a4ff2831db5adbe91818b", Unit)]
        [InlineData("Krug170b110ad1fb4cd7904c7858bd68fbfb", UserName)]
        [InlineData("Krug0cf01ef4568c4ab3b0fbde8a0453440c", Low)]
        [InlineData("Krug666c9f7ef77d49bfb6f1e980c9e0c352", "28f0a0fe-c2cb-4df1-9d02-ed8933b70f99")]
        [InlineData("Krugc728931803ef45d3b69b2ca59967d88e", HiHi)]
        [InlineData("Krug9d97be71f3234ba9aff4b5ea9320cb4c", UserName)]
        [InlineData("Krugfd226168c15d490aa7f632656af1d8c1", Unit)]
        [InlineData("Krug9c70c573db3c447492375c4064b9dee3", Unit)]
        [InlineData("Krugcf8fb5d4a6f44da0b9e35dd3110b339d", "2b54d239-cc17-476f-ae16-fe16e734206b")]
        [InlineData("Kruga48856f8fd50485dae1641d7ce6d3fcf", "3e6185fd-7f49-4c08-add8-2b91e3ec811a")]
        public void TextShowsItsBoundValue(string key, string value)
        {
            // Each row binds a single attribute to "кВ", and the one text must show it unchanged.
            Assert.Equal("кВ", Run.Key(key, value + "=кВ").Element<RtfText>().Text);
        }
    }
}
