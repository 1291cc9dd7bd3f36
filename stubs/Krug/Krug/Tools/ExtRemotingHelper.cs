// Stand-in for the SCADA runtime's type: remoting helpers; a loader class marked RemotingAllowed may be
// called across application domains.
using System;

namespace Krug.Tools
{
    public static class ExtRemotingHelper
    {
        [AttributeUsage(AttributeTargets.Class)]
        public class RemotingAllowedAttribute : Attribute
        {
        }
    }
}
