// Stand-in for the SCADA runtime's type: an item of the project that belongs to another (a script to
// its attribute, an attribute to its object, a node to its parent).
namespace Krug.ObjectModel.ProjectManaging
{
    public class ProjectItemBoundObject
    {
        public virtual ProjectItemBoundObject Owner { get; set; }
    }
}
