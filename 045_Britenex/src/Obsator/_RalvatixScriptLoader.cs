/*
 * A script object that drives two properties of a VolumeRectangle client from one bound value. On
 * load, _KrugScriptLoad fetches the bound value by Guid and two Transformation objects by name,
 * then subscribes both OnTransformation events through EventProxy wrappers. Each handler rebuilds
 * the same twelve-entry table, mapping inputs 1 to 12 onto outputs 0 to 11. It passes the client's
 * current property, the bound value and the table to a transform algorithm and writes the result
 * back, one handler to IsInversion and the other to FillBrush. _Stop removes the subscriptions and
 * clears the fields, so it must follow _KrugScriptLoad.
 */
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Shapes;

namespace Britenex.Obsator
{
	using System;
	using Krug.Tools;
	using Krug.Tools.Logging;
	using System.Diagnostics;
	using Krug.Tools.Binding;
	using Krug.Tools.Primitives;
	using Krug.Tools.Types;
	using Krug.GraphicEngine.Algorithms.CoordinateSystems;
	using Krug.GraphicEngine.Algorithms.Reactions;
	using Krug.GraphicEngine.Algorithms.Filters;
	using Krug.GraphicEngine.Algorithms.Shapes.Composite;
	using Krug.GraphicEngine.Algorithms.Shapes.ArrowGroup;
	using Krug.GraphicEngine.Algorithms.Shapes.MulticolorRectangle;
	using Krug.GraphicEngine.Algorithms.Shapes.StringValue;
	using Krug.GraphicEngine.Algorithms.ColorChanges;
	using Krug.GraphicEngine.Columns;
	using Krug.GraphicEngine.Sorter;
	using Krug.GraphicEngine.TableContent;
	
	
 	/// <summary>
 	/// MarshalByRefObject lets the host use this instance across application domain boundaries
 	/// through a proxy.
 	/// </summary>
 	public sealed class _KrugScriptLoader : System.MarshalByRefObject, IStandartScript
 	{
		/// <summary>
		/// Typed as VolumeRectangle because both handlers read and assign its IsInversion and
		/// FillBrush properties directly.
		/// </summary>
		private Krug.GraphicEngine.Primitives.VolumeRectangle Client;
		private Krug.Tools.Scripting.ScriptModule Module;
		/// <summary>
		/// Each proxy is kept so that _Stop can unsubscribe the same OnEvent target that
		/// _KrugScriptLoad attached.
		/// </summary>
		private EventProxy _OnOnTransformationIsInversion_Proxy;
		private EventProxy _OnOnTransformationFillBrush_Proxy;
		private Krug.GraphicEngine.Primitives.VolumeRectangle _primitive;
		private Krug.GraphicEngine.Transformation Transformation_IsInversion;
		private Krug.GraphicEngine.Transformation Transformation_FillBrush;
		/// <summary>
		/// Both handlers pass this BoundValue straight to the algorithms rather than reading the ТЗ
		/// double; the property below is the only path with a null check.
		/// </summary>
		private BoundValue _ТЗ;
		public double ТЗ 
		{
			get 
			{
				// When no value is bound, a read returns the AsDouble of a fresh Double
				// AttributeValue instead of throwing.
				if(_ТЗ == null) return (new AttributeValue(AttributeValue.TypeCode.Double)).AsDouble; else return _ТЗ.GetValue().AsDouble;
			}
			set
			{
				// Without a bound value the assignment is discarded and no error is raised.
				if(_ТЗ != null) _ТЗ.SetValue(new AttributeValue(value));
			}
		}
		
		/// <summary>
		/// The steps run in order: store the module, cast the client, fetch the bound value, create
		/// the proxies, resolve the two transformations by name, then subscribe; if a lookup
		/// returns null, the matching += line throws NullReferenceException.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = (Krug.GraphicEngine.Primitives.VolumeRectangle)module.Client;
			// Later calls depend on the Guid matching an argument known to the module's argument
			// engine; the handlers receive whatever GetBoundValue returns here, null included.
			_ТЗ = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new System.Guid("8650dba8-fe05-4a15-9fd1-b34686e4d153"));
			_OnOnTransformationIsInversion_Proxy = new EventProxy(OnOnTransformationIsInversion);
			_OnOnTransformationFillBrush_Proxy = new EventProxy(OnOnTransformationFillBrush);
			_primitive = (Krug.GraphicEngine.Primitives.VolumeRectangle)Module.Client.GetEventSourceInstance("_primitive");
			Transformation_IsInversion = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_IsInversion");
			Transformation_FillBrush = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_FillBrush");
			// From here on, every OnTransformation of either transformation runs its handler on
			// this instance.
			Transformation_IsInversion.OnTransformation += _OnOnTransformationIsInversion_Proxy.OnEvent;
			Transformation_FillBrush.OnTransformation += _OnOnTransformationFillBrush_Proxy.OnEvent;
			// The empty start hook runs after the subscriptions, so any code placed in it can
			// already receive events.
			_StartUserCode();
		}
		
		/// <summary>
		/// Runs the stop hook, then detaches both handlers with the stored proxies; a second call
		/// throws NullReferenceException because the transformation fields are then null.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			Transformation_IsInversion.OnTransformation -= _OnOnTransformationIsInversion_Proxy.OnEvent;
			Transformation_FillBrush.OnTransformation -= _OnOnTransformationFillBrush_Proxy.OnEvent;
			// Nulling the fields releases the event sources and proxies; after this, only a fresh
			// _KrugScriptLoad makes the instance usable again.
			_OnOnTransformationIsInversion_Proxy = null;
			_OnOnTransformationFillBrush_Proxy = null;
			_primitive = null;
			Transformation_IsInversion = null;
			Transformation_FillBrush = null;
		}
		
		/// <summary>
		/// Rebuilds the lookup table on every event and computes a new IsInversion from the bound
		/// value; any exception is logged as a warning, and the property then keeps its previous
		/// value.
		/// </summary>
		private void OnOnTransformationIsInversion(object sender, System.EventArgs e)
		{
			try
			{
				// Starts empty; the steps below add twelve pairs in ascending input order, a new
				// collection on every call, so no state carries over between events.
				var inOutValuePairs = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
				// Input sides are Object-typed values holding integers, while output sides are
				// Int32.
				var InOut = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut0_In = InOut;
				// First pair: input 1 maps to output 0.
				InOut0_In.AsObject = 1;
				var InOut0_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut0_1_Out_1_1 = InOut0_1_Out;
				InOut0_1_Out_1_1.AsInt32 = 0;
				// Each Add appends a pair of input and output values; pair k (counting from 0)
				// holds input k+1 and output k.
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut0_In, InOut0_1_Out));
				var InOut_1 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut1_In = InOut_1;
				InOut1_In.AsObject = 2;
				var InOut1_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut1_1_Out_1_2 = InOut1_1_Out;
				InOut1_1_Out_1_2.AsInt32 = 1;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut1_In, InOut1_1_Out));
				var InOut_2 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut2_In = InOut_2;
				InOut2_In.AsObject = 3;
				var InOut2_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut2_1_Out_1_3 = InOut2_1_Out;
				InOut2_1_Out_1_3.AsInt32 = 2;
				// Third pair in place: input 3 maps to output 2.
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut2_In, InOut2_1_Out));
				var InOut_3 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut3_In = InOut_3;
				InOut3_In.AsObject = 4;
				var InOut3_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut3_1_Out_1_4 = InOut3_1_Out;
				InOut3_1_Out_1_4.AsInt32 = 3;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut3_In, InOut3_1_Out));
				var InOut_4 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut4_In = InOut_4;
				InOut4_In.AsObject = 5;
				var InOut4_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut4_1_Out_1_5 = InOut4_1_Out;
				InOut4_1_Out_1_5.AsInt32 = 4;
				// Fifth pair: input 5 maps to output 4.
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut4_In, InOut4_1_Out));
				var InOut_5 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut5_In = InOut_5;
				InOut5_In.AsObject = 6;
				var InOut5_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut5_1_Out_1_6 = InOut5_1_Out;
				InOut5_1_Out_1_6.AsInt32 = 5;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut5_In, InOut5_1_Out));
				var InOut_6 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut6_In = InOut_6;
				InOut6_In.AsObject = 7;
				var InOut6_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut6_1_Out_1_7 = InOut6_1_Out;
				InOut6_1_Out_1_7.AsInt32 = 6;
				// Seventh pair: input 7 maps to output 6.
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut6_In, InOut6_1_Out));
				var InOut_7 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut7_In = InOut_7;
				InOut7_In.AsObject = 8;
				var InOut7_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut7_1_Out_1_8 = InOut7_1_Out;
				InOut7_1_Out_1_8.AsInt32 = 7;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut7_In, InOut7_1_Out));
				var InOut_8 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut8_In = InOut_8;
				InOut8_In.AsObject = 9;
				var InOut8_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut8_1_Out_1_9 = InOut8_1_Out;
				InOut8_1_Out_1_9.AsInt32 = 8;
				// Ninth pair: input 9 maps to output 8.
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut8_In, InOut8_1_Out));
				var InOut_9 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut9_In = InOut_9;
				InOut9_In.AsObject = 10;
				var InOut9_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut9_1_Out_1_10 = InOut9_1_Out;
				InOut9_1_Out_1_10.AsInt32 = 9;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut9_In, InOut9_1_Out));
				var InOut_10 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut10_In = InOut_10;
				InOut10_In.AsObject = 11;
				var InOut10_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut10_1_Out_1_11 = InOut10_1_Out;
				InOut10_1_Out_1_11.AsInt32 = 10;
				// Eleventh pair: input 11 maps to output 10.
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut10_In, InOut10_1_Out));
				var InOut_11 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut11_In = InOut_11;
				InOut11_In.AsObject = 12;
				var InOut11_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut11_1_Out_1_12 = InOut11_1_Out;
				InOut11_1_Out_1_12.AsInt32 = 11;
				// Last pair, input 12 to output 11, completes the table at twelve entries.
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut11_In, InOut11_1_Out));
				// The boolean transform receives the current IsInversion, the raw _ТЗ BoundValue,
				// the twelve pairs, the client as IScriptModuleClient and a fixed Guid; how the
				// bound value is matched against the pairs happens inside
				// AlgorithmBasicTransformBool.
				bool bool0__0 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBool.FunctionExpression(Client.IsInversion, _ТЗ, inOutValuePairs, (IScriptModuleClient)Client, new System.Guid("d5f831f2-1e23-43bf-8aea-5efb8ca6184e"));
				// The result is assigned only if the call returns normally; an exception skips
				// this line, and IsInversion stays as it was.
				Client.IsInversion = (bool0__0);
			}
			catch(Exception e2)
			{
				// Logging at Warning level keeps a failing transformation from propagating into
				// the OnTransformation caller.
				Log.System.TraceData(TraceEventType.Warning, 0, e2);
			}
		}
		
		/// <summary>
		/// Builds the same twelve-pair table as the IsInversion handler and feeds it to the BrushX
		/// transform, so it produces a FillBrush rather than a bool.
		/// </summary>
		private void OnOnTransformationFillBrush(object sender, System.EventArgs e)
		{
			try
			{
				// This table is built separately from the one in the IsInversion handler; editing
				// one leaves the other unchanged.
				var inOutValuePairs = new Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
				var InOut = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut0_In = InOut;
				// First pair again: input 1 maps to output 0, and each later pair follows the
				// input k+1, output k pattern.
				InOut0_In.AsObject = 1;
				var InOut0_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut0_1_Out_1_1 = InOut0_1_Out;
				InOut0_1_Out_1_1.AsInt32 = 0;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut0_In, InOut0_1_Out));
				var InOut_1 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut1_In = InOut_1;
				InOut1_In.AsObject = 2;
				var InOut1_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut1_1_Out_1_2 = InOut1_1_Out;
				InOut1_1_Out_1_2.AsInt32 = 1;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut1_In, InOut1_1_Out));
				var InOut_2 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut2_In = InOut_2;
				InOut2_In.AsObject = 3;
				var InOut2_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut2_1_Out_1_3 = InOut2_1_Out;
				InOut2_1_Out_1_3.AsInt32 = 2;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut2_In, InOut2_1_Out));
				var InOut_3 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut3_In = InOut_3;
				InOut3_In.AsObject = 4;
				var InOut3_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut3_1_Out_1_4 = InOut3_1_Out;
				InOut3_1_Out_1_4.AsInt32 = 3;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut3_In, InOut3_1_Out));
				var InOut_4 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut4_In = InOut_4;
				InOut4_In.AsObject = 5;
				var InOut4_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut4_1_Out_1_5 = InOut4_1_Out;
				InOut4_1_Out_1_5.AsInt32 = 4;
				// Fifth pair: input 5 maps to output 4.
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut4_In, InOut4_1_Out));
				var InOut_5 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut5_In = InOut_5;
				InOut5_In.AsObject = 6;
				var InOut5_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut5_1_Out_1_6 = InOut5_1_Out;
				InOut5_1_Out_1_6.AsInt32 = 5;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut5_In, InOut5_1_Out));
				var InOut_6 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut6_In = InOut_6;
				InOut6_In.AsObject = 7;
				var InOut6_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut6_1_Out_1_7 = InOut6_1_Out;
				InOut6_1_Out_1_7.AsInt32 = 6;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut6_In, InOut6_1_Out));
				var InOut_7 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut7_In = InOut_7;
				InOut7_In.AsObject = 8;
				var InOut7_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut7_1_Out_1_8 = InOut7_1_Out;
				InOut7_1_Out_1_8.AsInt32 = 7;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut7_In, InOut7_1_Out));
				var InOut_8 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut8_In = InOut_8;
				InOut8_In.AsObject = 9;
				var InOut8_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut8_1_Out_1_9 = InOut8_1_Out;
				InOut8_1_Out_1_9.AsInt32 = 8;
				// Ninth pair: input 9 maps to output 8.
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut8_In, InOut8_1_Out));
				var InOut_9 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut9_In = InOut_9;
				InOut9_In.AsObject = 10;
				var InOut9_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut9_1_Out_1_10 = InOut9_1_Out;
				InOut9_1_Out_1_10.AsInt32 = 9;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut9_In, InOut9_1_Out));
				var InOut_10 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut10_In = InOut_10;
				InOut10_In.AsObject = 11;
				var InOut10_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut10_1_Out_1_11 = InOut10_1_Out;
				InOut10_1_Out_1_11.AsInt32 = 10;
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut10_In, InOut10_1_Out));
				var InOut_11 = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Object);
				Krug.Tools.AttributeValue InOut11_In = InOut_11;
				InOut11_In.AsObject = 12;
				var InOut11_1_Out = new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Int32);
				Krug.Tools.AttributeValue InOut11_1_Out_1_12 = InOut11_1_Out;
				InOut11_1_Out_1_12.AsInt32 = 11;
				// The table closes with input 12 mapped to output 11, giving twelve entries, the
				// same as in the IsInversion handler.
				inOutValuePairs.Add(new Krug.GraphicEngine.Algorithms.InOutValuePair(InOut11_In, InOut11_1_Out));
				// FunctionExpressionDiscret receives the current FillBrush, the bound value, the
				// table, the client and a Guid that differs from the one in the IsInversion
				// handler, and returns the brush to apply.
				Krug.Tools.Colors.BrushX brush0__0 = Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(Client.FillBrush, _ТЗ, inOutValuePairs, (IScriptModuleClient)Client, new System.Guid("becda348-8e17-4f3d-af55-8588cbf6524b"));
				// Writing FillBrush back only after a successful call means a failure leaves the
				// previous brush on the rectangle.
				Client.FillBrush = (brush0__0);
			}
			catch(Exception e2)
			{
				// The failure is logged and swallowed, so the other transformation keeps working.
				Log.System.TraceData(TraceEventType.Warning, 0, e2);
			}
		}
		
		/// <summary>
		/// The try block is empty; any code added here runs once per load, after both
		/// OnTransformation subscriptions exist.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		/// <summary>
		/// Runs at the start of _Stop while both handlers are still attached; it is currently
		/// empty.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch(Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
		}
		
		/// <summary>
		/// The constructor does nothing, so the instance stays inert until the host calls
		/// _KrugScriptLoad.
		/// </summary>
		public _KrugScriptLoader()
		{
		}
 	}
}
