/*
 * Runs two reaction handlers attached to a Group primitive. _KrugScriptLoad stores the module,
 * casts its client to Group, fetches the bound value ТЗ by a fixed id, resolves two Reaction event
 * sources by name and subscribes a proxied handler to each one's ReactionStart event. One handler
 * writes 8.0 to ТЗ through the guarded property. The other rebuilds a PresentationLocator from an
 * embedded Base64 string and passes it, with fixed placement and option arguments, to
 * AlgorithmCrossing.FunctionExpression. _Stop detaches both handlers and clears the references;
 * handler and hook exceptions are logged as warnings and not rethrown.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Krug.ObjectModel;
using Krug.ObjectModel.Binding;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Collections;
using Krug.Tools.Controls;
using Krug.Tools.Controls.Attached;
using Krug.Tools.Controls.ClientInformation;
using Krug.Tools.Controls.DockingRectifier;
using Krug.Tools.Controls.GroupHeaderSelectingControl;
using Krug.Tools.Controls.SplitterProvider;
using Krug.Tools.Controls.SplitterProvider.Splitter;
using Krug.Tools.Controls.StatusBarItems.Holders;
using Krug.Tools.Converters;
using Krug.Tools.Database;
using Krug.Tools.DragDrop;
using Krug.Tools.Logging;
using Krug.Tools.NetWrap;
using Krug.Tools.Parsers.ScadaScript;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Scripting.Arguments.ArgumentProviders;
using Krug.Tools.Scripting.Arguments.ArgumentProviders.DataProvider;
using Krug.Tools.Scripting.Arguments.ArgumentProviders.DataProvider.Attributes;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.EventsBasedScripting.Events;
using Krug.Tools.Scripting.Events;
using Krug.Tools.Scripting.EventsBasedScripting.Transition;
using Krug.Tools.Scripting.ScadaScripts;
using Krug.Tools.Scripting.TransitionScripting;
using Krug.Tools.Scripting.TransitionScripting.Context;
using Krug.Tools.Scripting.TransitionScripting.Context.ContextResolvers;
using Krug.Tools.Scripting.TransitionScripting.Events;
using Krug.Tools.Serialization;
using Krug.Tools.Serialization.BinarySerializer;
using Krug.Tools.Serialization.Compiler;
using Krug.Tools.Serialization.Decompiler;
using Krug.Tools.Serialization.Detailed;
using Krug.Tools.Serialization.Simple;
using Krug.Tools.Visitors;
using Krug.Tools.WindowsUtils;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Cartography;
using Krug.GraphicEngine.Core;
using Krug.GraphicEngine.Primitives.ActionsWithPrimitives;
using Krug.GraphicEngine.Primitives.ClosedFigures;
using Krug.GraphicEngine.Primitives.Geometries;
using Krug.GraphicEngine.Primitives.Images;
using Krug.GraphicEngine.Primitives.Initializers;
using Krug.GraphicEngine.Primitives.OpenFigures;
using Krug.GraphicEngine.Primitives.Others;
using Krug.GraphicEngine.Primitives.Texts;
using Krug.GraphicEngine.Algorithms.AlgorithmTree;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Plugins;
using Krug.GraphicEngine.Algorithms.Reactions.Comparers;
using Krug.GraphicEngine.Primitives.Builders;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Primitives.Texts.Fonts;
using Krug.GraphicEngine.Primitives.Texts.Fonts.Editors;
using Krug.GraphicEngine.Primitives.Texts.Fonts.NewFontStorage;
using Krug.GraphicEngine.Primitives.Texts.TextBox;
using Krug.GraphicEngine.ViewModel;
using Krug.GraphicEngine.Presenter;
using Krug.GraphicEngine.ViewModel.DebugInformation;
using Krug.GraphicEngine.ViewModel.FolderContainers;
using Krug.GraphicEngine.ViewModel.ModalFramesStorages.Storages;
using SpatialLib.Geometry;
using SpatialLib.Geometry.Buildings;
using Krug.GraphicEngine.Core.FastWeaks;
using Krug.GraphicEngine.Core.FastWeaks.RenderAttributes;
using Krug.GraphicEngine.Core.FastWeaks.RenderAttributes.Renders;
using Krug.GraphicEngine.Core.FastWeaks.RenderAttributes.Renders.MeasureArrows;
using Krug.GraphicEngine.Core.FastWeaks.RenderAttributes.Renders.MiniСharts;
using Krug.GraphicEngine.Core.FastWeaks.RenderAttributes.Renders.Rects;
using Krug.GraphicEngine.Core.FastWeaks.RenderAttributes.Renders.Shapes;
using Krug.GraphicEngine.Core.FastWeaks.RenderAttributes.Renders.Texts;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions.ActionActuators;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions.ActionActuators.BackgroundSuppliers;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions.ActionActuators.Transformators;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions.ActionFolders;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions.ActionTemplates;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions.DependentTransformators;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Bounds;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Desktops;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.DynamicScaling;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Geometry;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Positioning;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Shapes;
using Krug.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Style;
namespace Draroro
{
/// <summary>
/// Класс предназначен для инициализации скриптов из эксрессий
/// </summary>
public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
{
/// <summary>
/// Empty constructor. The host must call _KrugScriptLoad before any other member, since every
/// field stays null until then.
/// </summary>
public _KrugScriptLoader()
{
}

/// <summary>
/// Proxy whose OnEvent is attached to the first reaction's ReactionStart. _Stop must use this same
/// instance for the removal to match.
/// </summary>
private EventProxy _OnReaction0c33736e814c46ce81c41887a8953582_Proxy;
/// <summary>
/// Same role for the second reaction's ReactionStart.
/// </summary>
private EventProxy _OnReaction8b1179f582454300abac5fe064e0a893_Proxy;
/// <summary>
/// Group resolved by the name "_primitive" during load, and cleared in _Stop.
/// </summary>
private Krug.GraphicEngine.Group _primitive;
/// <summary>
/// Reaction whose start sets ТЗ.
/// </summary>
private Reaction Reaction0c33736e814c46ce81c41887a8953582;
/// <summary>
/// Reaction whose start runs the AlgorithmCrossing call.
/// </summary>
private Reaction Reaction8b1179f582454300abac5fe064e0a893;
/// <summary>
/// Bound value behind the ТЗ property; when it is null, the property reads a default and ignores
/// writes.
/// </summary>
private BoundValue _ТЗ;

/// <summary>
/// The module's client cast to Group; it is passed to AlgorithmCrossing as its IScriptModuleClient.
/// </summary>
private Krug.GraphicEngine.Group Client;
private ScriptModule Module;
/// <summary>
/// Module is set first because later lines read it. Proxies are created before subscription,
/// sources are resolved before +=, and the user hook runs last.
/// </summary>
public void _KrugScriptLoad(ScriptModule module)
{
Module = module;
// Direct cast: a client of another type throws InvalidCastException before any handler is
// attached.
Client = (Krug.GraphicEngine.Group)module.Client;
// Direct cast of the argument engine; the Guid picks which bound value backs ТЗ.
_ТЗ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(@"79f6da70-3a1f-43e3-b33e-27bd271fbde7"));
_OnReaction0c33736e814c46ce81c41887a8953582_Proxy = new EventProxy(OnReaction0c33736e814c46ce81c41887a8953582);
_OnReaction8b1179f582454300abac5fe064e0a893_Proxy = new EventProxy(OnReaction8b1179f582454300abac5fe064e0a893);
_primitive = (Krug.GraphicEngine.Group)Module.Client.GetEventSourceInstance("_primitive");
// By-name lookups with direct casts. A null result reaches the += below as null and throws
// NullReferenceException there.
Reaction0c33736e814c46ce81c41887a8953582 = (Reaction)Module.Client.GetEventSourceInstance("Reaction0c33736e814c46ce81c41887a8953582");
Reaction8b1179f582454300abac5fe064e0a893 = (Reaction)Module.Client.GetEventSourceInstance("Reaction8b1179f582454300abac5fe064e0a893");
// After these two lines, each ReactionStart reruns its handler.
Reaction0c33736e814c46ce81c41887a8953582.ReactionStart += _OnReaction0c33736e814c46ce81c41887a8953582_Proxy.OnEvent;
Reaction8b1179f582454300abac5fe064e0a893.ReactionStart += _OnReaction8b1179f582454300abac5fe064e0a893_Proxy.OnEvent;
// Runs the user start hook, whose try block is empty.
_StartUserCode();
}

/// <summary>
/// The getter falls back to the AsDouble of a fresh Double-typed AttributeValue when there is no
/// bound value. The setter wraps the double and writes it only when a bound value exists.
/// </summary>
public double ТЗ
{
get { return _ТЗ == null ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _ТЗ.GetValue().AsDouble; }
set { if(_ТЗ != null) _ТЗ.SetValue(new AttributeValue(value)); }
}

/// <summary>
/// Order: stop hook, detach, then null. The detach lines read the proxy fields, so they must run
/// before those fields are cleared. Needs a prior successful load; a second call dereferences the
/// Reaction fields already set to null.
/// </summary>
public void _Stop()
{
_StopUserCode();
// Matches the += because the delegate uses OnEvent of the same proxy instance.
Reaction0c33736e814c46ce81c41887a8953582.ReactionStart -= _OnReaction0c33736e814c46ce81c41887a8953582_Proxy.OnEvent;
Reaction8b1179f582454300abac5fe064e0a893.ReactionStart -= _OnReaction8b1179f582454300abac5fe064e0a893_Proxy.OnEvent;
_OnReaction0c33736e814c46ce81c41887a8953582_Proxy = null;
_OnReaction8b1179f582454300abac5fe064e0a893_Proxy = null;
_primitive = null;
Reaction0c33736e814c46ce81c41887a8953582 = null;
Reaction8b1179f582454300abac5fe064e0a893 = null;
}

/// <summary>
/// Handler for the first reaction's start; any exception is logged rather than passed back to the
/// reaction.
/// </summary>
private void OnReaction0c33736e814c46ce81c41887a8953582(object sender, EventArgs e)
{
try
{
// Goes through the ТЗ setter, so the write of 8.0 is silently dropped rather than throwing when
// _ТЗ is null.
ТЗ = 8.0;
}
catch(Exception ex)
{
Log.System.TraceData( TraceEventType.Warning, 0, ex);
}
}

/// <summary>
/// Handler for the second reaction. Everything on the statement line below shares one try, so a
/// failure in parsing the locator means FunctionExpression is never called.
/// </summary>
private void OnReaction8b1179f582454300abac5fe064e0a893(object sender, EventArgs e)
{
try
{
// The locator is decoded from the embedded string on every reaction start, not cached.
// FunctionExpression then gets the client, AlgorithmCrossingBehavior.Boolean, three fixed Guids,
// the locator, Point(200, 200), Size(800, 600) and the event args e passed through unchanged. It
// also gets four flags (false, false, true, false), an empty string and two encoded strings; their
// meaning is defined by AlgorithmCrossing.
PresentationLocator curveLocator = Krug.SCADA.Core.Desktops.AlgorithmCrossing.Base64StringToPresentationLocator("AAEAAAD/////AQAAAAAAAAAMAgAAAFZLcnVnLk9iamVjdE1vZGVsLCBWZXJzaW9uPTMuNC4zMjc0LjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49NjY2ZGM2MDEyNmJmMjJjMgUBAAAALEtydWcuT2JqZWN0TW9kZWwuQmluZGluZy5QcmVzZW50YXRpb25Mb2NhdG9yBAAAAAhQYXRoVHlwZQhIaW50UGF0aBBQcmVzZW50YXRpb25OYW1lDU9iamVjdExvY2F0b3IAAQEECC5LcnVnLk9iamVjdE1vZGVsLkJpbmRpbmcuT2JqZWN0VHJlZU5vZGVMb2NhdG9yAgAAAAIAAAABAAAABgMAAAB/0K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LOFvQoNCw0YHRiNC40YDQtdC90L3QvtC1INC+0LrQvdC+INGC0YDQtdGF0YTQsNC30L3QvtCz0L4g0YHRh9GR0YLRh9C40LrQsF8xXQYEAAAASdCg0LDRgdGI0LjRgNC10L3QvdC+0LUg0L7QutC90L4g0YLRgNC10YXRhNCw0LfQvdC+0LPQviDRgdGH0ZHRgtGH0LjQutCwXzEJBQAAAAUFAAAALktydWcuT2JqZWN0TW9kZWwuQmluZGluZy5PYmplY3RUcmVlTm9kZUxvY2F0b3IGAAAACFBhdGhUeXBlCEhpbnRQYXRoDVByb2plY3RJdGVtSWQGVHJlZUlkClRyZWVOb2RlSWQMUmVsYXRpdmVQYXRoAAEDAwMBCAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAtTeXN0ZW0uR3VpZAIAAAABAAAABgYAAAA00K3Qu9C10LzQtdC90YIg0L/RgNC+0LXQutGC0LAuRWxuZXQgTUM1LkVsbmV0X01DNV9LOAT5////C1N5c3RlbS5HdWlkCwAAAAJfYQJfYgJfYwJfZAJfZQJfZgJfZwJfaAJfaQJfagJfawAAAAAAAAAAAAAACAcHAgICAgICAgIAAAAAAAAAAAAAAAAAAAAAAfj////5////AAAAAAAAAAAAAAAAAAAAAAH3////+f///wAAAAAAAAAAAAAAAAAAAAAGCgAAAA4uLkVsbmV0X01DNV9LOAsAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==");Krug.SCADA.Core.Desktops.AlgorithmCrossing.FunctionExpression((IScriptModuleClient)Client, Krug.SCADA.Core.Desktops.AlgorithmCrossingBehavior.Boolean, new Guid(@"00000000-0000-0000-0000-000000000000"), new Guid(@"00000000-0000-0000-0000-000000000000"), new Guid(@"00000000-0000-0000-0000-000000000000"), curveLocator, new System.Drawing.Point(200, 200), new System.Drawing.Size(800, 600), e, @"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA==", false, false, true, false, @"", @"AwAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA=="); }
catch(Exception ex)
{
// Warning log; the exception does not reach whatever raised ReactionStart.
Log.System.TraceData( TraceEventType.Warning, 0, ex);
}
}

/// <summary>
/// Start hook called last in _KrugScriptLoad; its empty try changes no state.
/// </summary>
private void _StartUserCode()
{
try
{
}
catch(Exception e)
{
// Hook failures are logged so the load still completes.
Log.System.TraceData( TraceEventType.Warning, 0, e);
}
}

/// <summary>
/// Stop hook, called first in _Stop while both Reaction fields are still set.
/// </summary>
private void _StopUserCode()
{
// Code placed here can still use the reactions and proxies, since _Stop clears them afterwards.
try
{
}
catch(Exception e)
{
// Logged as a warning so that _Stop continues to detach both handlers.
Log.System.TraceData( TraceEventType.Warning, 0, e);
}
}

}

}
