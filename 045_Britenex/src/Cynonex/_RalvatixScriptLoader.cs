using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Ralvatix.ObjectModel;
using Ralvatix.ObjectModel.Binding;
using Ralvatix.Tools;
using Ralvatix.Tools.Binding;
using Ralvatix.Tools.Collections;
using Ralvatix.Tools.Controls;
using Ralvatix.Tools.Controls.Attached;
using Ralvatix.Tools.Controls.ClientInformation;
using Ralvatix.Tools.Controls.DockingRectifier;
using Ralvatix.Tools.Controls.GroupHeaderSelectingControl;
using Ralvatix.Tools.Controls.SplitterProvider;
using Ralvatix.Tools.Controls.SplitterProvider.Splitter;
using Ralvatix.Tools.Controls.StatusBarItems.Holders;
using Ralvatix.Tools.Converters;
using Ralvatix.Tools.Database;
using Ralvatix.Tools.DragDrop;
using Ralvatix.Tools.Logging;
using Ralvatix.Tools.NetWrap;
using Ralvatix.Tools.Parsers.ScadaScript;
using Ralvatix.Tools.Scripting;
using Ralvatix.Tools.Scripting.Arguments;
using Ralvatix.Tools.Scripting.Arguments.ArgumentProviders;
using Ralvatix.Tools.Scripting.Arguments.ArgumentProviders.DataProvider;
using Ralvatix.Tools.Scripting.Arguments.ArgumentProviders.DataProvider.Attributes;
using Ralvatix.Tools.Scripting.EventsBasedScripting;
using Ralvatix.Tools.Scripting.EventsBasedScripting.Events;
using Ralvatix.Tools.Scripting.Events;
using Ralvatix.Tools.Scripting.EventsBasedScripting.Transition;
using Ralvatix.Tools.Scripting.ScadaScripts;
using Ralvatix.Tools.Scripting.TransitionScripting;
using Ralvatix.Tools.Scripting.TransitionScripting.Context;
using Ralvatix.Tools.Scripting.TransitionScripting.Context.ContextResolvers;
using Ralvatix.Tools.Scripting.TransitionScripting.Events;
using Ralvatix.Tools.Serialization;
using Ralvatix.Tools.Serialization.BinarySerializer;
using Ralvatix.Tools.Serialization.Compiler;
using Ralvatix.Tools.Serialization.Decompiler;
using Ralvatix.Tools.Serialization.Detailed;
using Ralvatix.Tools.Serialization.Simple;
using Ralvatix.Tools.Visitors;
using Ralvatix.Tools.WindowsUtils;
using Ralvatix.GraphicEngine;
using Ralvatix.GraphicEngine.Cartography;
using Ralvatix.GraphicEngine.Core;
using Ralvatix.GraphicEngine.Primitives.ActionsWithPrimitives;
using Ralvatix.GraphicEngine.Primitives.ClosedFigures;
using Ralvatix.GraphicEngine.Primitives.Geometries;
using Ralvatix.GraphicEngine.Primitives.Images;
using Ralvatix.GraphicEngine.Primitives.Initializers;
using Ralvatix.GraphicEngine.Primitives.OpenFigures;
using Ralvatix.GraphicEngine.Primitives.Others;
using Ralvatix.GraphicEngine.Primitives.Texts;
using Ralvatix.GraphicEngine.Algorithms.AlgorithmTree;
using Ralvatix.GraphicEngine.Algorithms.Reactions;
using Ralvatix.GraphicEngine.Algorithms;
using Ralvatix.GraphicEngine.Algorithms.Plugins;
using Ralvatix.GraphicEngine.Algorithms.Reactions.Comparers;
using Ralvatix.GraphicEngine.Primitives.Builders;
using Ralvatix.GraphicEngine.Primitives;
using Ralvatix.GraphicEngine.Primitives.Texts.Fonts;
using Ralvatix.GraphicEngine.Primitives.Texts.Fonts.Editors;
using Ralvatix.GraphicEngine.Primitives.Texts.Fonts.NewFontStorage;
using Ralvatix.GraphicEngine.Primitives.Texts.TextBox;
using Ralvatix.GraphicEngine.ViewModel;
using Ralvatix.GraphicEngine.Presenter;
using Ralvatix.GraphicEngine.ViewModel.DebugInformation;
using Ralvatix.GraphicEngine.ViewModel.FolderContainers;
using Ralvatix.GraphicEngine.ViewModel.ModalFramesStorages.Storages;
using SpatialLib.Geometry;
using SpatialLib.Geometry.Buildings;
using Ralvatix.GraphicEngine.Core.FastWeaks;
using Ralvatix.GraphicEngine.Core.FastWeaks.RenderAttributes;
using Ralvatix.GraphicEngine.Core.FastWeaks.RenderAttributes.Renders;
using Ralvatix.GraphicEngine.Core.FastWeaks.RenderAttributes.Renders.MeasureArrows;
using Ralvatix.GraphicEngine.Core.FastWeaks.RenderAttributes.Renders.MiniСharts;
using Ralvatix.GraphicEngine.Core.FastWeaks.RenderAttributes.Renders.Rects;
using Ralvatix.GraphicEngine.Core.FastWeaks.RenderAttributes.Renders.Shapes;
using Ralvatix.GraphicEngine.Core.FastWeaks.RenderAttributes.Renders.Texts;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions.ActionActuators;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions.ActionActuators.BackgroundSuppliers;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions.ActionActuators.Transformators;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions.ActionFolders;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions.ActionTemplates;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Actions.DependentTransformators;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Bounds;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Desktops;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.DynamicScaling;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Geometry;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Positioning;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Shapes;
using Ralvatix.GraphicEngine.Core.FastWeaks.SurfaceLayers.FastFigures.Style;
using Ralvatix.Device.EthernetIP.ClxDl;
namespace Cynonex
{
/// <summary>
/// Класс предназначен для инициализации скриптов из эксрессий
/// </summary>
public sealed class _RalvatixScriptLoader : MarshalByRefObject, IStandartScript
{
/// <summary>
/// Empty constructor. All fields stay null until _RalvatixScriptLoad runs.
/// </summary>
public _RalvatixScriptLoader()
{
}

/// <summary>
/// Kept in fields so _Stop can remove exactly the delegate that was attached.
/// </summary>
private EventProxy _OnOnTransformationIsInversion_Proxy;
private EventProxy _OnOnTransformationFillBrush_Proxy;
private Ralvatix.GraphicEngine.Primitives.VolumeRectangle _primitive;
private Transformation Transformation_IsInversion;
private Transformation Transformation_FillBrush;
private BoundValue _ТЗ;

private Ralvatix.GraphicEngine.Primitives.VolumeRectangle Client;
private ScriptModule Module;
/// <summary>
/// Same order as in the other loader: bound value, proxies, named lookups, subscriptions, then user
/// start code. None of this is guarded, so a failed cast or a missing source throws out of loading.
/// In that case _StartUserCode is not called.
/// </summary>
public void _RalvatixScriptLoad(ScriptModule module)
{
Module = module;
Client = (Ralvatix.GraphicEngine.Primitives.VolumeRectangle)module.Client;
_ТЗ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid(@"73d4a418-c677-4693-836d-8389f3b8ced6"));
_OnOnTransformationIsInversion_Proxy = new EventProxy(OnOnTransformationIsInversion);
_OnOnTransformationFillBrush_Proxy = new EventProxy(OnOnTransformationFillBrush);
// The client must be a VolumeRectangle. The fill handler also casts it to ClosedFigure.
_primitive = (Ralvatix.GraphicEngine.Primitives.VolumeRectangle)Module.Client.GetEventSourceInstance("_primitive");
Transformation_IsInversion = (Transformation)Module.Client.GetEventSourceInstance("Transformation_IsInversion");
Transformation_FillBrush = (Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");
// Subscribed only after both proxies and both transformations are resolved.
Transformation_IsInversion.OnTransformation += _OnOnTransformationIsInversion_Proxy.OnEvent;
Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;
_StartUserCode();
}

/// <summary>
/// When nothing is bound, reads give the default Double of a fresh AttributeValue, and writes are
/// ignored. The transformation handlers pass _ТЗ itself rather than this property.
/// </summary>
public double ТЗ
{
get { return _ТЗ == null ? new AttributeValue(AttributeValue.TypeCode.Double).AsDouble : _ТЗ.GetValue().AsDouble; }
set { if(_ТЗ != null) _ТЗ.SetValue(new AttributeValue(value)); }
}

/// <summary>
/// Stops user code first, then detaches with the same proxy instances, and only then clears the
/// fields. Calling it twice throws on the null transformation fields.
/// </summary>
public void _Stop()
{
_StopUserCode();
Transformation_IsInversion.OnTransformation -= _OnOnTransformationIsInversion_Proxy.OnEvent;
Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;
_OnOnTransformationIsInversion_Proxy = null;
_OnOnTransformationFillBrush_Proxy = null;
_primitive = null;
Transformation_IsInversion = null;
Transformation_FillBrush = null;
}

/// <summary>
/// Recomputes IsInversion from the status code in _ТЗ whenever the transformation fires.
/// </summary>
private void OnOnTransformationIsInversion(object sender, EventArgs e)
{
try
{
// The table is rebuilt on every event. Inputs are boxed ints of type Object and outputs are Int32.
// Each code 1..12 maps to code minus one, so 1 gives 0, 5 gives 4 and 12 gives 11. The fill
// handler builds the same table, so change both together.
Ralvatix.GraphicEngine.Algorithms.InOutValuePairCollection valuePairs = new Ralvatix.GraphicEngine.Algorithms.InOutValuePairCollection();
// The current IsInversion goes in alongside the table. The result is assigned only if the call
// returns. On an exception the old value stays and the error is logged.
AttributeValue input1=new AttributeValue( AttributeValue.TypeCode.Object);input1.AsObject = 1;AttributeValue output1=new AttributeValue( AttributeValue.TypeCode.Int32);output1.AsInt32 = 0;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input1, output1));AttributeValue input2=new AttributeValue( AttributeValue.TypeCode.Object);input2.AsObject = 2;AttributeValue output2=new AttributeValue( AttributeValue.TypeCode.Int32);output2.AsInt32 = 1;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input2, output2));AttributeValue input3=new AttributeValue( AttributeValue.TypeCode.Object);input3.AsObject = 3;AttributeValue output3=new AttributeValue( AttributeValue.TypeCode.Int32);output3.AsInt32 = 2;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input3, output3));AttributeValue input4=new AttributeValue( AttributeValue.TypeCode.Object);input4.AsObject = 4;AttributeValue output4=new AttributeValue( AttributeValue.TypeCode.Int32);output4.AsInt32 = 3;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input4, output4));AttributeValue input5=new AttributeValue( AttributeValue.TypeCode.Object);input5.AsObject = 5;AttributeValue output5=new AttributeValue( AttributeValue.TypeCode.Int32);output5.AsInt32 = 4;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input5, output5));AttributeValue input6=new AttributeValue( AttributeValue.TypeCode.Object);input6.AsObject = 6;AttributeValue output6=new AttributeValue( AttributeValue.TypeCode.Int32);output6.AsInt32 = 5;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input6, output6));AttributeValue input7=new AttributeValue( AttributeValue.TypeCode.Object);input7.AsObject = 7;AttributeValue output7=new AttributeValue( AttributeValue.TypeCode.Int32);output7.AsInt32 = 6;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input7, output7));AttributeValue input8=new AttributeValue( AttributeValue.TypeCode.Object);input8.AsObject = 8;AttributeValue output8=new AttributeValue( AttributeValue.TypeCode.Int32);output8.AsInt32 = 7;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input8, output8));AttributeValue input9=new AttributeValue( AttributeValue.TypeCode.Object);input9.AsObject = 9;AttributeValue output9=new AttributeValue( AttributeValue.TypeCode.Int32);output9.AsInt32 = 8;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input9, output9));AttributeValue input10=new AttributeValue( AttributeValue.TypeCode.Object);input10.AsObject = 10;AttributeValue output10=new AttributeValue( AttributeValue.TypeCode.Int32);output10.AsInt32 = 9;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input10, output10));AttributeValue input11=new AttributeValue( AttributeValue.TypeCode.Object);input11.AsObject = 11;AttributeValue output11=new AttributeValue( AttributeValue.TypeCode.Int32);output11.AsInt32 = 10;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input11, output11));AttributeValue input12=new AttributeValue( AttributeValue.TypeCode.Object);input12.AsObject = 12;AttributeValue output12=new AttributeValue( AttributeValue.TypeCode.Int32);output12.AsInt32 = 11;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input12, output12));bool cache_opc_item_1 = Ralvatix.GraphicEngine.Algorithms.AlgorithmBasicTransformBool.FunctionExpression(Client.IsInversion, _ТЗ, valuePairs , (IScriptModuleClient)Client , new Guid("217a74ca-cc66-4b4f-b91a-c7059a4cdf72"));Client.IsInversion = cache_opc_item_1;}
catch(Exception ex)
{
Log.System.TraceData( TraceEventType.Warning, 0, ex);
}
}

/// <summary>
/// Recomputes the fill brush from the status code in _ТЗ whenever the transformation fires.
/// </summary>
private void OnOnTransformationFillBrush(object sender, EventArgs e)
{
try
{
// Same 1..12 to 0..11 table as the inversion handler; for example, code 3 gives 2. Keep the two
// tables in step.
Ralvatix.GraphicEngine.Algorithms.InOutValuePairCollection valuePairs = new Ralvatix.GraphicEngine.Algorithms.InOutValuePairCollection();
// FillBrush is reached through a cast to ClosedFigure. If that cast or the discrete lookup throws,
// the brush is left unchanged and the error is logged.
AttributeValue input1=new AttributeValue( AttributeValue.TypeCode.Object);input1.AsObject = 1;AttributeValue output1=new AttributeValue( AttributeValue.TypeCode.Int32);output1.AsInt32 = 0;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input1, output1));AttributeValue input2=new AttributeValue( AttributeValue.TypeCode.Object);input2.AsObject = 2;AttributeValue output2=new AttributeValue( AttributeValue.TypeCode.Int32);output2.AsInt32 = 1;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input2, output2));AttributeValue input3=new AttributeValue( AttributeValue.TypeCode.Object);input3.AsObject = 3;AttributeValue output3=new AttributeValue( AttributeValue.TypeCode.Int32);output3.AsInt32 = 2;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input3, output3));AttributeValue input4=new AttributeValue( AttributeValue.TypeCode.Object);input4.AsObject = 4;AttributeValue output4=new AttributeValue( AttributeValue.TypeCode.Int32);output4.AsInt32 = 3;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input4, output4));AttributeValue input5=new AttributeValue( AttributeValue.TypeCode.Object);input5.AsObject = 5;AttributeValue output5=new AttributeValue( AttributeValue.TypeCode.Int32);output5.AsInt32 = 4;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input5, output5));AttributeValue input6=new AttributeValue( AttributeValue.TypeCode.Object);input6.AsObject = 6;AttributeValue output6=new AttributeValue( AttributeValue.TypeCode.Int32);output6.AsInt32 = 5;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input6, output6));AttributeValue input7=new AttributeValue( AttributeValue.TypeCode.Object);input7.AsObject = 7;AttributeValue output7=new AttributeValue( AttributeValue.TypeCode.Int32);output7.AsInt32 = 6;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input7, output7));AttributeValue input8=new AttributeValue( AttributeValue.TypeCode.Object);input8.AsObject = 8;AttributeValue output8=new AttributeValue( AttributeValue.TypeCode.Int32);output8.AsInt32 = 7;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input8, output8));AttributeValue input9=new AttributeValue( AttributeValue.TypeCode.Object);input9.AsObject = 9;AttributeValue output9=new AttributeValue( AttributeValue.TypeCode.Int32);output9.AsInt32 = 8;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input9, output9));AttributeValue input10=new AttributeValue( AttributeValue.TypeCode.Object);input10.AsObject = 10;AttributeValue output10=new AttributeValue( AttributeValue.TypeCode.Int32);output10.AsInt32 = 9;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input10, output10));AttributeValue input11=new AttributeValue( AttributeValue.TypeCode.Object);input11.AsObject = 11;AttributeValue output11=new AttributeValue( AttributeValue.TypeCode.Int32);output11.AsInt32 = 10;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input11, output11));AttributeValue input12=new AttributeValue( AttributeValue.TypeCode.Object);input12.AsObject = 12;AttributeValue output12=new AttributeValue( AttributeValue.TypeCode.Int32);output12.AsInt32 = 11;valuePairs.Add(new Ralvatix.GraphicEngine.Algorithms.InOutValuePair( input12, output12));Ralvatix.Tools.Colors.BrushX cache_opc_item_2 = Ralvatix.GraphicEngine.Algorithms.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(((Ralvatix.GraphicEngine.ClosedFigure)Client).FillBrush, _ТЗ, valuePairs , (IScriptModuleClient)Client , new Guid("b1531c19-3b1d-4895-8161-b94406a11556"));((Ralvatix.GraphicEngine.ClosedFigure)Client).FillBrush = cache_opc_item_2;}
catch(Exception ex)
{
// Logged as a warning and swallowed, so a bad status value does not stop later transformations.
Log.System.TraceData( TraceEventType.Warning, 0, ex);
}
}

/// <summary>
/// Runs after the handlers are attached. Errors are logged only.
/// </summary>
private void _StartUserCode()
{
try
{
}
catch(Exception e)
{
Log.System.TraceData( TraceEventType.Warning, 0, e);
}
}

/// <summary>
/// Runs before the handlers are detached. Errors are logged and the detaching still proceeds.
/// </summary>
private void _StopUserCode()
{
try
{
}
catch(Exception e)
{
Log.System.TraceData( TraceEventType.Warning, 0, e);
}
}

}

}
