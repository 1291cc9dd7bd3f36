// SetName of the parameter scripts that set their limits from a nominal value: the part of each partial
// loader that its _StartUserCode calls. It names the parameter after its object in the object tree
// (the owner of the attribute that the script belongs to).

partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }

namespace Alteren
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Brinotix
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Calmenex
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Evtania
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Evvito
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krug008c3cc7502345408086477b7b900da8
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krug3e9235c7cbc04e7593a6b67a0fab45aa
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krug447a59a6fea943be9073d88637c14e34
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krug4ffe2bec0c084358b8df692ada7684a2
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krug565f1487c31148749f7e10e837acdece
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krug64680c91b0fa41cc99c5bebcd9307a17
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krug6cddffe303e641f6953234a73bbeadd6
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krug7916cde6383d47d8b767f9523cddd45b
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krug8ba5064ffe4f457e9aad56abee82a3cf
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krug9faafb554bce4c6bac66cf2480ba4d28
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krugc064f9ba74734189a35b3965e46f7464
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krugcf140d4d1b944774aeed64031c3d7c7d
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krugdac7299c5bc244d0b6ab6151494d2b6a
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krugdb8dc104886a464389e6f918a5390156
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krugdfa303a82d3c41249e7ca4e15db45614
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Kruge232a7dff2c74a98a773d799e8dbd106
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Kruge49d698174914f89a230a4d3061fb809
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Kruge74929a018c94810be3808694c331667
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krugec1692fdf1654aaa9eab9af32f4d6b88
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krugef12fb4684e748e7a0dc3ab1a3c9ae88
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krugf035c7c10e9c459dbe4fb1f9e8941390
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krugf41262d20f5d4a728368d2f229baeebd
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Krugfd15c3b9bfde428e85fdb919fa8adb2f
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Meldavex
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Melrofen
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Obsavan
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Peltavex
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Quarazo
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Quasaren
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Ralrevan
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Rentalia
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Talmerio
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Teltalin
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}

namespace Welsara
{
    partial class _KrugScriptLoader { void SetName() { Name = ((Krug.ObjectModel.Trees.ObjectTreeNode)Client.Owner.Owner).Name; } }
}
