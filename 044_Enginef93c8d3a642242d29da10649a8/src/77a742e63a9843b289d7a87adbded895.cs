using System.Windows.Forms;
using SdC = System.Diagnostics;
using Krug.Tools;
using Krug;
using Krug.Tools.Scripting;
using Krug.GraphicEngine.Primitives;
using Krug.ObjectModel.HistoricalService;
using Krug.ObjectModel.Trend;
