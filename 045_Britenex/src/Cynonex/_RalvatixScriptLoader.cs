/*
 * Drives two properties of a VolumeRectangle primitive from a single bound value. _KrugScriptLoad
 * stores the module, casts its client, fetches the bound value ТЗ by a fixed id, resolves two
 * Transformation event sources by name and subscribes a proxied handler to each one's
 * OnTransformation event. Each handler builds a fresh twelve-entry table pairing input n with
 * output n−1. It hands the current property value, ТЗ and the table to a library transform, then
 * writes the returned value back to IsInversion or FillBrush. _Stop detaches both handlers and
 * clears the references, so it needs a prior successful load. Exceptions in handlers and user
 * hooks are logged as warnings and go no further.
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
using Krug.Device.EthernetIP.ClxDl;
namespace Cynonex
{
/// <summary>
/// Класс предназначен для инициализации скриптов из эксрессий
/// </summary>
public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
{
/// <summary>
/// Empty constructor. All fields stay null until _KrugScriptLoad runs.
/// </summary>
public _KrugScriptLoader()
{
}

/// <summary>
/// Proxy wrapping OnOnTransformationIsInversion. Its OnEvent is what gets attached and detached,
/// and keeping the same instance in this field is what lets _Stop remove exactly the handler that
/// _KrugScriptLoad added.
/// </summary>
private EventProxy _OnOnTransformationIsInversion_Proxy;
/// <summary>
/// Same role as the field above, for OnOnTransformationFillBrush and the FillBrush transformation.
/// </summary>
private EventProxy _OnOnTransformationFillBrush_Proxy;
/// <summary>
/// Primitive resolved by the name "_primitive" from the client's event sources during load, and
/// cleared in _Stop.
/// </summary>
private Krug.GraphicEngine.Primitives.VolumeRectangle _primitive;
/// <summary>
/// Event source whose OnTransformation triggers the IsInversion recomputation; set in
/// _KrugScriptLoad, cleared in _Stop.
/// </summary>
private Transformation Transformation_IsInversion;
/// <summary>
/// Event source whose OnTransformation triggers the FillBrush recomputation.
/// </summary>
private Transformation Transformation_FillBrush;
/// <summary>
/// Bound value fetched by a fixed id. Both handlers pass it straight to the transform, while the ТЗ
/// property checks it for null first.
/// </summary>
private BoundValue _ТЗ;

/// <summary>
/// The module's client cast to VolumeRectangle; it is the object whose IsInversion and FillBrush
/// the handlers overwrite.
/// </summary>
private Krug.GraphicEngine.Primitives.VolumeRectangle Client;
/// <summary>
/// Module passed to _KrugScriptLoad, kept for its ArgumentEngine and Client.
/// </summary>
private ScriptModule Module;
/// <summary>
/// Wires the script to its module, and the order matters. Module is set before the lines that read
/// Module.ArgumentEngine and Module.Client. The proxies exist before their OnEvent methods are
/// attached, and the event sources are resolved before subscribing. _StartUserCode runs last, once
/// the handlers are live.
/// </summary>
public void _KrugScriptLoad(ScriptModule module)
{
Module = module;
// Direct cast: a client that is not a VolumeRectangle throws InvalidCastException here and aborts
// the load before any subscription.
Client = (Krug.GraphicEngine.Primitives.VolumeRectangle)module.Client;
// Direct cast to ArgumentEngineWithBoundValues, so an engine of another type throws here; the Guid
// selects which bound value backs ТЗ.
_ТЗ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(@"73d4a418-c677-4693-836d-8389f3b8ced6"));
_OnOnTransformationIsInversion_Proxy = new EventProxy(OnOnTransformationIsInversion);
_OnOnTransformationFillBrush_Proxy = new EventProxy(OnOnTransformationFillBrush);
// Each lookup is a direct cast by name. If a lookup returns null, the cast passes it through and
// the subscription below throws NullReferenceException.
_primitive = (Krug.GraphicEngine.Primitives.VolumeRectangle)Module.Client.GetEventSourceInstance("_primitive");
Transformation_IsInversion = (Transformation)Module.Client.GetEventSourceInstance("Transformation_IsInversion");
Transformation_FillBrush = (Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");
// Subscribe only after both sources and proxies are set. From here on, each OnTransformation
// raised by either source reruns its handler.
Transformation_IsInversion.OnTransformation += _OnOnTransformationIsInversion_Proxy.OnEvent;
Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;
// User start hook; its try block is empty, so it changes no state.
_StartUserCode();
}

/// <summary>
/// Double view of ТЗ. With no bound value, the getter returns the AsDouble of a fresh Double-typed
/// AttributeValue; otherwise it returns the bound value's current AsDouble. The setter wraps the
/// double in a new AttributeValue and writes it, and silently drops the write when there is no
/// bound value.
/// </summary>
public double ТЗ
{
get { return _ТЗ == null ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _ТЗ.GetValue().AsDouble; }
set { if(_ТЗ != null) _ТЗ.SetValue(new AttributeValue(value)); }
}

/// <summary>
/// Tears down in reverse of load: user stop hook first, then detach, then clear. Detaching must
/// precede nulling the proxies because the -= lines read them. Valid only after a successful load
/// and once per load, since a second call dereferences the Transformation fields it already set to
/// null.
/// </summary>
public void _Stop()
{
_StopUserCode();
// Removal matches the earlier += because it uses OnEvent of the same proxy instance; delegates
// with the same target and method compare equal.
Transformation_IsInversion.OnTransformation -= _OnOnTransformationIsInversion_Proxy.OnEvent;
Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;
_OnOnTransformationIsInversion_Proxy = null;
_OnOnTransformationFillBrush_Proxy = null;
_primitive = null;
Transformation_IsInversion = null;
Transformation_FillBrush = null;
}

/// <summary>
/// Recomputes Client.IsInversion each time the IsInversion transformation fires. The whole body
/// sits in one try and the assignment is the last statement. So if building the table or the
/// transform throws, IsInversion keeps its old value and only a warning is logged.
/// </summary>
private void OnOnTransformationIsInversion(object sender, EventArgs e)
{
try
{
// New table on every event; nothing is shared between calls or between the two handlers.
Krug.GraphicEngine.Algorithms.InOutValuePairCollection valuePairs = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
// Adds twelve pairs: input n is stored as a boxed int in an Object-typed value, output n−1 in an
// Int32-typed value, giving 1→0, 5→4, 12→11. AlgorithmBasicTransformBool.FunctionExpression then
// receives the current IsInversion, the bound value, this table, the client as IScriptModuleClient
// and a fixed Guid. Its bool result replaces IsInversion.
AttributeValue input1=new AttributeValue( AttributeValue.TypeCode.Object);input1.AsObject = 1;AttributeValue output1=new AttributeValue( AttributeValue.TypeCode.Int32);output1.AsInt32 = 0;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input1, output1));AttributeValue input2=new AttributeValue( AttributeValue.TypeCode.Object);input2.AsObject = 2;AttributeValue output2=new AttributeValue( AttributeValue.TypeCode.Int32);output2.AsInt32 = 1;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input2, output2));AttributeValue input3=new AttributeValue( AttributeValue.TypeCode.Object);input3.AsObject = 3;AttributeValue output3=new AttributeValue( AttributeValue.TypeCode.Int32);output3.AsInt32 = 2;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input3, output3));AttributeValue input4=new AttributeValue( AttributeValue.TypeCode.Object);input4.AsObject = 4;AttributeValue output4=new AttributeValue( AttributeValue.TypeCode.Int32);output4.AsInt32 = 3;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input4, output4));AttributeValue input5=new AttributeValue( AttributeValue.TypeCode.Object);input5.AsObject = 5;AttributeValue output5=new AttributeValue( AttributeValue.TypeCode.Int32);output5.AsInt32 = 4;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input5, output5));AttributeValue input6=new AttributeValue( AttributeValue.TypeCode.Object);input6.AsObject = 6;AttributeValue output6=new AttributeValue( AttributeValue.TypeCode.Int32);output6.AsInt32 = 5;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input6, output6));AttributeValue input7=new AttributeValue( AttributeValue.TypeCode.Object);input7.AsObject = 7;AttributeValue output7=new AttributeValue( AttributeValue.TypeCode.Int32);output7.AsInt32 = 6;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input7, output7));AttributeValue input8=new AttributeValue( AttributeValue.TypeCode.Object);input8.AsObject = 8;AttributeValue output8=new AttributeValue( AttributeValue.TypeCode.Int32);output8.AsInt32 = 7;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input8, output8));AttributeValue input9=new AttributeValue( AttributeValue.TypeCode.Object);input9.AsObject = 9;AttributeValue output9=new AttributeValue( AttributeValue.TypeCode.Int32);output9.AsInt32 = 8;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input9, output9));AttributeValue input10=new AttributeValue( AttributeValue.TypeCode.Object);input10.AsObject = 10;AttributeValue output10=new AttributeValue( AttributeValue.TypeCode.Int32);output10.AsInt32 = 9;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input10, output10));AttributeValue input11=new AttributeValue( AttributeValue.TypeCode.Object);input11.AsObject = 11;AttributeValue output11=new AttributeValue( AttributeValue.TypeCode.Int32);output11.AsInt32 = 10;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input11, output11));AttributeValue input12=new AttributeValue( AttributeValue.TypeCode.Object);input12.AsObject = 12;AttributeValue output12=new AttributeValue( AttributeValue.TypeCode.Int32);output12.AsInt32 = 11;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input12, output12));bool cache_opc_item_1 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBool.FunctionExpression(Client.IsInversion, _ТЗ, valuePairs , (IScriptModuleClient)Client , new Guid("217a74ca-cc66-4b4f-b91a-c7059a4cdf72"));Client.IsInversion = cache_opc_item_1;}
catch(Exception ex)
{
// Logged at Warning with id 0 and the exception object. It is not rethrown, so the event source
// raising OnTransformation does not see the failure.
Log.System.TraceData( TraceEventType.Warning, 0, ex);
}
}

/// <summary>
/// Same pattern as the IsInversion handler but for the fill brush, reading and writing FillBrush
/// through a cast of Client to ClosedFigure.
/// </summary>
private void OnOnTransformationFillBrush(object sender, EventArgs e)
{
// Same failure rule: an exception leaves FillBrush unchanged and is only logged.
try
{
Krug.GraphicEngine.Algorithms.InOutValuePairCollection valuePairs = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
// Same twelve pairs, 1→0 through 12→11. Here
// AlgorithmBasicTransformBrushX.FunctionExpressionDiscret gets the current FillBrush, the bound
// value, the table, the client and its own fixed Guid. The BrushX it returns is assigned back to
// FillBrush.
AttributeValue input1=new AttributeValue( AttributeValue.TypeCode.Object);input1.AsObject = 1;AttributeValue output1=new AttributeValue( AttributeValue.TypeCode.Int32);output1.AsInt32 = 0;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input1, output1));AttributeValue input2=new AttributeValue( AttributeValue.TypeCode.Object);input2.AsObject = 2;AttributeValue output2=new AttributeValue( AttributeValue.TypeCode.Int32);output2.AsInt32 = 1;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input2, output2));AttributeValue input3=new AttributeValue( AttributeValue.TypeCode.Object);input3.AsObject = 3;AttributeValue output3=new AttributeValue( AttributeValue.TypeCode.Int32);output3.AsInt32 = 2;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input3, output3));AttributeValue input4=new AttributeValue( AttributeValue.TypeCode.Object);input4.AsObject = 4;AttributeValue output4=new AttributeValue( AttributeValue.TypeCode.Int32);output4.AsInt32 = 3;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input4, output4));AttributeValue input5=new AttributeValue( AttributeValue.TypeCode.Object);input5.AsObject = 5;AttributeValue output5=new AttributeValue( AttributeValue.TypeCode.Int32);output5.AsInt32 = 4;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input5, output5));AttributeValue input6=new AttributeValue( AttributeValue.TypeCode.Object);input6.AsObject = 6;AttributeValue output6=new AttributeValue( AttributeValue.TypeCode.Int32);output6.AsInt32 = 5;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input6, output6));AttributeValue input7=new AttributeValue( AttributeValue.TypeCode.Object);input7.AsObject = 7;AttributeValue output7=new AttributeValue( AttributeValue.TypeCode.Int32);output7.AsInt32 = 6;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input7, output7));AttributeValue input8=new AttributeValue( AttributeValue.TypeCode.Object);input8.AsObject = 8;AttributeValue output8=new AttributeValue( AttributeValue.TypeCode.Int32);output8.AsInt32 = 7;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input8, output8));AttributeValue input9=new AttributeValue( AttributeValue.TypeCode.Object);input9.AsObject = 9;AttributeValue output9=new AttributeValue( AttributeValue.TypeCode.Int32);output9.AsInt32 = 8;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input9, output9));AttributeValue input10=new AttributeValue( AttributeValue.TypeCode.Object);input10.AsObject = 10;AttributeValue output10=new AttributeValue( AttributeValue.TypeCode.Int32);output10.AsInt32 = 9;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input10, output10));AttributeValue input11=new AttributeValue( AttributeValue.TypeCode.Object);input11.AsObject = 11;AttributeValue output11=new AttributeValue( AttributeValue.TypeCode.Int32);output11.AsInt32 = 10;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input11, output11));AttributeValue input12=new AttributeValue( AttributeValue.TypeCode.Object);input12.AsObject = 12;AttributeValue output12=new AttributeValue( AttributeValue.TypeCode.Int32);output12.AsInt32 = 11;valuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair( input12, output12));Krug.Tools.Colors.BrushX cache_opc_item_2 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(((Krug.GraphicEngine.ClosedFigure)Client).FillBrush, _ТЗ, valuePairs , (IScriptModuleClient)Client , new Guid("b1531c19-3b1d-4895-8161-b94406a11556"));((Krug.GraphicEngine.ClosedFigure)Client).FillBrush = cache_opc_item_2;}
catch(Exception ex)
{
Log.System.TraceData( TraceEventType.Warning, 0, ex);
}
}

/// <summary>
/// User start hook called at the end of _KrugScriptLoad; its try block is empty, so it changes no
/// state.
/// </summary>
private void _StartUserCode()
{
try
{
}
catch(Exception e)
{
// Failures in the hook are logged and do not abort the load.
Log.System.TraceData( TraceEventType.Warning, 0, e);
}
}

/// <summary>
/// User stop hook, called first in _Stop while the handlers and references are still in place.
/// </summary>
private void _StopUserCode()
{
// Code placed here can still use the Transformation fields, since _Stop clears them only
// afterwards.
try
{
}
catch(Exception e)
{
// Logged as a warning so that _Stop goes on to detach the handlers.
Log.System.TraceData( TraceEventType.Warning, 0, e);
}
}

}

}
