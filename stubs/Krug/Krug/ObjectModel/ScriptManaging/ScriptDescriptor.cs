// Stand-in for the SCADA runtime's type: a script attached to an attribute of an object-model object.
// Its owner is that attribute, whose owner is the object's node, as the start places it in the tree.
using Krug.ObjectModel.ProjectManaging;
using Krug.Tools.Scripting;

namespace Krug.ObjectModel.ScriptManaging
{
    public class ScriptDescriptor : ProjectItemBoundObject, IScriptModuleClient
    {
        public string FullName { get; set; }

        public override ProjectItemBoundObject Owner
        {
            get { return base.Owner ?? new ProjectItemBoundObject { Owner = ObjectModelBrowser.CreateOnClient(this).Node }; }
            set { base.Owner = value; }
        }

        public object GetEventSourceInstance(string name)
        {
            return null;
        }

        public object GetEventBroadcaster(string name)
        {
            return null;
        }
    }
}
