// Stand-in for the SCADA runtime's type: finds the object-tree node that an element is bound to.
using System.Collections.Generic;
using Krug.ObjectModel.Trees;

namespace Krug.ObjectModel
{
    public class ObjectModelBrowser
    {
        // Each element's node, as the start places it.
        public static readonly Dictionary<object, ObjectTreeNode> Nodes = new Dictionary<object, ObjectTreeNode>();

        public ObjectTreeNode Node { get; private set; }

        public static ObjectModelBrowser CreateOnClient(object client)
        {
            ObjectTreeNode node;
            Nodes.TryGetValue(client, out node);
            return new ObjectModelBrowser { Node = node };
        }
    }
}
