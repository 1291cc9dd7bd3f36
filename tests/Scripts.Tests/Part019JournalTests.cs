using System.Linq;
using Xunit;

namespace Scripts.Tests
{
    // 019's parameter scripts: journal notes and alarm events of an object.
    public class Part019JournalTests
    {
        /// <summary>
        /// Event is each expected line up to its severity number; the object is named with dots
        /// where the node path has a slash.
        /// </summary>
        const string Node = "node=Plant/Pump.Pressure", Event = "event Plant.Pump.Pressure: severity ";
        /// <summary>
        /// Sub, Acked and Active are the attribute ids that the alarm tests set; Sub takes a
        /// sub-condition name.
        /// </summary>
        const string Sub = "18366848-0e6e-401d-ade9-ea2d684f25d6", Acked = "60f64a85-ea46-4976-ab01-22406612a9ca",
            Active = "c68c0e26-13c4-40be-b535-58c3ab3838f9";

        /// <summary>
        /// Only lines starting with "event" are kept, so any other output of a run never reaches
        /// the assertions.
        /// </summary>
        static string[] Events(params string[] args)
        {
            return Run.Key(args).Lines.Where(l => l.StartsWith("event")).ToArray();
        }

        static void AssertNote(string key, string user, string attribute, string message)
        {
            // The user and the first value are set before "then" and the change to 2 comes after;
            // the whole run must hold exactly this one event.
            var lines = Events(key, Node, user + "=Ivan", attribute + "=1", "then", attribute + "=2");
            // Severity 3 and code 500 are the same in every note; the user's name is followed by
            // ". " and then the message.
            Assert.Equal(new[] { Event + "3, code 500: Ivan. " + message }, lines);
        }

        [Theory]
        [InlineData("Garlavex", "a80c582c-e70d-4792-88a2-97ddd46dfa0f", "1ac45af6-b9c8-480a-8bc1-fbf524c43be1", "Изменена верхняя предаварийная граница.")]
        [InlineData("Krug7eba72d40f2b4deead3cc7090ef2ac6e", "9681034f-4769-41c5-9e68-7ce1083ff179", "7034db88-d786-4ab4-82a4-8de0937accc4", "Изменена верхняя предупредительная граница.")]
        [InlineData("Melriza", "87625f0f-4653-4e42-a2c3-d64415c83300", "1ab11a4d-f1a5-49f7-ae64-a96bf8300107", "Изменена нижняя предупредительная граница.")]
        [InlineData("Calnenix", "01df5b50-825d-4db8-97a3-610b272d99e2", "d3f2f816-6f6f-478f-8b4a-01220ad96d35", "Изменена нижняя предаварийная граница.")]
        [InlineData("Engine8df608992f7d46daa83ebef21a651cc2.ScriptAssembly:Drarotra", "9681034f-4769-41c5-9e68-7ce1083ff179", "7034db88-d786-4ab4-82a4-8de0937accc4", "Изменена верхняя предупредительная граница.")]
        [InlineData("_KrugSpace0x.Project_1.SondaT.L", "91f80792-ed64-40f9-aefc-a3bb637a60a4", "10f9d2b5-4670-4a44-aa7d-952f98cb6228", "Изменено описание параметра.")]
        public void LimitOrDescriptionChangeWritesAJournalNote(string key, string user, string attribute, string message)
        {
            AssertNote(key, user, attribute, message);
        }

        // These modules never created the browser that the note takes its object from.
        [Theory]
        [InlineData("Telsano", "1ac45af6-b9c8-480a-8bc1-fbf524c43be1", "Изменена верхняя предаварийная граница.")]
        [InlineData("Krug8fd0a1b1e346478fa45275bf74427e76", "7034db88-d786-4ab4-82a4-8de0937accc4", "Изменена верхняя предупредительная граница.")]
        [InlineData("Krug2b5b1e3ff1e243cda115fb0c77fc0850", "1ab11a4d-f1a5-49f7-ae64-a96bf8300107", "Изменена нижняя предупредительная граница.")]
        [InlineData("Krug258bff2e37da4114968d60ce65581d33", "d3f2f816-6f6f-478f-8b4a-01220ad96d35", "Изменена нижняя предаварийная граница.")]
        public void TheNoteIsWrittenWhereTheBrowserWasNeverCreated(string key, string attribute, string message)
        {
            // All four rows share this one user attribute, unlike the first theory, where each row
            // has its own.
            AssertNote(key, "7d6da843-2518-4bc0-9cce-6ff300ce2016", attribute, message);
        }

        // Calvatra uses numbers, Draverix and Krug3222ba08 enum names; Krug09a34f75 sends its arguments as an array.
        [Theory]
        [InlineData("Calvatra")]
        [InlineData("Draverix")]
        [InlineData("Krug3222ba082846414bbbbea3c5f831c64e")]
        [InlineData("Krug09a34f751afe4ea28ed03d80bc36137f")]
        public void AlarmSubConditionSendsAnEventWithItsSeverity(string key)
        {
            // Flat pairs of sub-condition and expected severity, read two at a time, so the array
            // must keep an even length.
            var codes = new[] { "НАГ", "5", "НПГ", "3", "ВПГ", "2", "ВАГ", "4", "Bad", "6", "Uncertain", "7", "Good", "1" };
            for (int i = 0; i < codes.Length; i += 2)
            {
                // Each pair is its own run starting from "x", so one sub-condition never follows
                // another.
                var line = Assert.Single(Events(key, Node, Sub + "=x", "then", Sub + "=" + codes[i]));
                // The "[,:]" after the severity stops "5" from matching "50", and accepts both a
                // ", code" tail and a bare ":".
                Assert.Matches("^" + Event + codes[i + 1] + "[,:]", line);
            }
        }

        // Symedor and Krug168b232f use enum names.
        [Theory]
        [InlineData("Bralatro")]
        [InlineData("Symedor")]
        [InlineData("Krug168b232fee19492c90fb293238ec35cf")]
        public void AcknowledgingAnActiveAlarmSendsCode8(string key)
        {
            // Acknowledging an inactive alarm, or withdrawing the acknowledgement of an active
            // one, sends nothing.
            Assert.Empty(Events(key, Node, Active + "=false", Acked + "=false", "then", Acked + "=true"));
            Assert.Empty(Events(key, Node, Active + "=true", Acked + "=true", "then", Acked + "=false"));
            var line = Assert.Single(Events(key, Node, Active + "=true", Acked + "=false", "then", Acked + "=true"));
            Assert.StartsWith(Event + "8", line);
        }

        // The name's default is read by type code number 10, a text: unbound, it is empty.
        [Fact]
        public void AnUnboundNameIsAnEmptyText()
        {
            var line = Assert.Single(Events("Krug68003443d21043ea81268c642ea9e0b1", Node, "cf6bc7b0-0164-45ee-bde3-de03083e9994=5",
                Acked + "=true", Active + "=false", "then", Active + "=true"));
            // Nothing stands between "code " and ":"; that gap is the unbound name's empty text,
            // and the 5 set on the other attribute ends the line.
            Assert.Equal(Event + "8, code : 5", line);
        }

        [Theory]
        [InlineData("Krugfebf9ed913e948079cf0ede5e31302ed", "1ac45af6-b9c8-480a-8bc1-fbf524c43be1")]
        [InlineData("Calvatra", Sub)]
        [InlineData("Bralatro", Acked)]
        [InlineData("Engine8df608992f7d46daa83ebef21a651cc2.ScriptAssembly:Drarotra", "7034db88-d786-4ab4-82a4-8de0937accc4")]
        public void NothingIsSentForAnObjectDirectlyInAFolder(string key, string attribute)
        {
            // "Plant/Pressure" puts the parameter straight in the folder and must send no event;
            // the usual node must send exactly one.
            foreach (var node in new[] { Node, "node=Plant/Pressure" })
                Assert.Equal(node == Node ? 1 : 0, Events(key, node, Active + "=true", attribute + "=false", "then", attribute + "=true").Length);
        }
    }
}
