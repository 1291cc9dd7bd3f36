// Stand-in for the SCADA runtime's type: the Guid of the client member that a script belongs to.
using System;

namespace Krug.Tools.Scripting
{
    [AttributeUsage(AttributeTargets.Class)]
    public class KrugClientMemberIDAttribute : Attribute
    {
        public KrugClientMemberIDAttribute(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }
}
