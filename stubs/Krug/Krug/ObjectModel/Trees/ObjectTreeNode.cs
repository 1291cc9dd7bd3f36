// Stand-in for the SCADA runtime's type: a node of the object tree. The start builds the element's node
// from a path: segments joined by '.', a segment followed by '/' is a folder.
namespace Krug.ObjectModel.Trees
{
    public class ObjectTreeNode : ProjectManaging.ProjectItemBoundObject, ITaggedObjectTreeNode
    {
        public string Name { get; set; }
        public bool IsFolder { get; set; }
        public ObjectTreeNode Parent { get; set; }
        public override ProjectManaging.ProjectItemBoundObject Owner { get { return Parent; } set { Parent = (ObjectTreeNode)value; } }

        public string FullName
        {
            get { return Parent == null ? Name : Parent.FullName + "." + Name; }
        }

        public static ObjectTreeNode Parse(string path)
        {
            ObjectTreeNode node = null;
            int start = 0;
            for (int i = 0; i <= path.Length; i++)
            {
                if (i < path.Length && path[i] != '.' && path[i] != '/')
                    continue;
                if (i > start)
                    node = new ObjectTreeNode { Name = path.Substring(start, i - start), Parent = node, IsFolder = i < path.Length && path[i] == '/' };
                start = i + 1;
            }
            return node;
        }
    }
}
