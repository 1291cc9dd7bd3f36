// Stand-in for the SCADA runtime's type: the factory delegate that a registry keeps per module key.
namespace Krug.Tools
{
    public delegate T CreateAction<T>();
}
