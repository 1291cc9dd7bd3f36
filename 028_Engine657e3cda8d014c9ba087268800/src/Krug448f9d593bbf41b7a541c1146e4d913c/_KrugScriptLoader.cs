/*
 * Attaches a loader to a Table client that subscribes to no events. Loading stores the module,
 * casts its client to Table, resolves the "_primitive" event source and calls the start hook.
 * Stopping calls the stop hook and clears _primitive. A non-Table client or source makes the cast
 * throw InvalidCastException out of _KrugScriptLoad.
 */
using System;
using System.Reflection;
using Krug.Tools.Logging;
using System.Diagnostics;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Binding;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives.PrimitiveTable;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.History;
using Table = Krug.GraphicEngine.Primitives.PrimitiveTable.Table;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.CalcGraphs;
using Krug.Tools.Native.OS;
using Krug.ObjectModel.AlarmServiceInterfaces;

namespace Krug448f9d593bbf41b7a541c1146e4d913c
{
    public sealed class _KrugScriptLoader :  MarshalByRefObject, IStandartScript
    {
		private Table Client;
		private ScriptModule Module;private Table _primitive;
public void _KrugScriptLoad(ScriptModule module)
{
	Module=module; Client=(Table)(object)module.Client;
_primitive=(Table)(object)Module.Client.GetEventSourceInstance("_primitive");
_StartUserCode();
}
public void _Stop()
{
	_StopUserCode();
	// Only _primitive is cleared; Module and Client keep their references after stop.
	_primitive=null;
}
private void _StartUserCode()
{
	try
	{
	}
	catch(Exception _e)
	{
		Log.System.TraceData(TraceEventType.Warning,0,_e);
	}
}
private void _StopUserCode()
{
	try
	{
	}
	catch(Exception _e)
	{
		Log.System.TraceData(TraceEventType.Warning,0,_e);
	}
}
	}
}
