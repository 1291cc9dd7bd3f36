// Namespaces that the scripts import and in which neither the framework, a served package nor the
// stand-in has a type: an empty declaration lets `using` find them.
namespace Krug.IO.FileManager { }
namespace Krug.ObjectModel.Library { }
namespace Krug.ObjectModel.ScadaGraphicsBehaviors { }
namespace Krug.ObjectModel.Visuals { }
namespace Krug.Tools.Entity { }
namespace Krug.Tools.Scripting.Binding { }
namespace Krug.Tools.Scripting.ControlUtilities { }
namespace SharpScript.Library { }
