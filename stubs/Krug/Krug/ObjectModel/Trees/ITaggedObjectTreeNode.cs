// Stand-in for the SCADA runtime's type: a node of the object tree that carries tags.
namespace Krug.ObjectModel.Trees
{
    public interface ITaggedObjectTreeNode
    {
    }
}
