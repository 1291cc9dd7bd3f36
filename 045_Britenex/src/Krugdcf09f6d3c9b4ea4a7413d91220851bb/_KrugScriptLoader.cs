/*
 * Drives two properties of a VolumeRectangle from one bound value. When a transformation fires,
 * its handler builds a table of twelve input–output pairs, passes it with the bound value to a
 * transform, and writes the result back to the rectangle. _KrugScriptLoad resolves the module,
 * client, bound value and the two Transformation sources by name, then subscribes proxies to their
 * OnTransformation events. _Stop must follow a load and undoes it. A failure inside a handler is
 * logged as a warning and leaves that property as it was.
 */
namespace Krugdcf09f6d3c9b4ea4a7413d91220851bb
{ 
	/// <summary>
	/// Derives from MarshalByRefObject, so a host in another application domain reaches it through
	/// a proxy. It implements the IStandartScript load and stop entry points.
	/// </summary>
	public sealed class _KrugScriptLoader : global::System.MarshalByRefObject, global::Krug.Tools.Scripting.IStandartScript
	{
		/// <summary>
		/// Typed as VolumeRectangle, so the IsInversion handler can use the property directly. The
		/// FillBrush handler reaches FillBrush through a ClosedFigure cast.
		/// </summary>
		private global::Krug.GraphicEngine.Primitives.VolumeRectangle Client;
		private global::Krug.Tools.Scripting.ScriptModule Module;
		/// <summary>
		/// Stored so that _Stop can recreate equal delegates on the same proxy instances when it
		/// unsubscribes.
		/// </summary>
		private global::Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationIsInversion_Proxy;
		private global::Krug.Tools.Scripting.EventsBasedScripting.EventProxy _OnOnTransformationFillBrush_Proxy;
		private global::Krug.GraphicEngine.Primitives.VolumeRectangle _primitive;
		/// <summary>
		/// Each Transformation raises OnTransformation, which triggers one handler. IsInversion and
		/// FillBrush are driven independently.
		/// </summary>
		private global::Krug.GraphicEngine.Transformation Transformation_IsInversion;
		private global::Krug.GraphicEngine.Transformation Transformation_FillBrush;

		#region _KrugScriptLoad
		/// <summary>
		/// Precondition for _Stop. Exceptions from the casts or lookups here are not caught, and
		/// subscriptions made before a failure remain attached.
		/// </summary>
		public void _KrugScriptLoad(global::Krug.Tools.Scripting.ScriptModule module)
		{
			#region ScriptModule
			Module = module;
			// Throws InvalidCastException if the module's client is not a VolumeRectangle.
			Client = (global::Krug.GraphicEngine.Primitives.VolumeRectangle)module.Client;
			#endregion

			#region BoundValues
			// The bound value is resolved once per load by Guid. Both handlers pass this
			// BoundValue object itself, not the ТЗ double, to their transforms.
			_ТЗ = ((global::Krug.Tools.Scripting.Arguments.ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new global::System.Guid("937e24e2-9870-4455-84c8-f729e7c02e52"));
			#endregion

			#region EventProxy
			// Both proxies are created before the event sources are resolved, because the
			// subscription lines need them.
			_OnOnTransformationIsInversion_Proxy = new global::Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationIsInversion);
			_OnOnTransformationFillBrush_Proxy = new global::Krug.Tools.Scripting.EventsBasedScripting.EventProxy(OnOnTransformationFillBrush);
			#endregion

			#region EventSourceInstances
			_primitive = (global::Krug.GraphicEngine.Primitives.VolumeRectangle)Module.Client.GetEventSourceInstance(@"_primitive");
			// The string keys must match the names the client registers. A result of another type
			// throws InvalidCastException and aborts the load.
			Transformation_IsInversion = (global::Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance(@"Transformation_IsInversion");
			Transformation_FillBrush = (global::Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance(@"Transformation_FillBrush");
			#endregion

			#region EventSubscription
			// One subscription per transformation. Loading twice without _Stop would
			// double-subscribe and run each handler twice per event.
			Transformation_IsInversion.OnTransformation += new global::System.EventHandler(_OnOnTransformationIsInversion_Proxy.OnEvent);
			Transformation_FillBrush.OnTransformation += new global::System.EventHandler(_OnOnTransformationFillBrush_Proxy.OnEvent);
			#endregion
			// Called last, after all events are wired.
			_StartUserCode();
		}
		#endregion

		#region _Stop
		/// <summary>
		/// Needs a prior load. With null transformation fields, the removal lines throw
		/// NullReferenceException.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			// Removal matches the subscribed handler because delegates compare by target and
			// method, and the proxy instance is unchanged.
			Transformation_IsInversion.OnTransformation -= new global::System.EventHandler(_OnOnTransformationIsInversion_Proxy.OnEvent);
			Transformation_FillBrush.OnTransformation -= new global::System.EventHandler(_OnOnTransformationFillBrush_Proxy.OnEvent);
			// Cleared only after unsubscription. The removal delegates need the proxies to still
			// be non-null.
			_OnOnTransformationIsInversion_Proxy = null;
			_OnOnTransformationFillBrush_Proxy = null;
			_primitive = null;
			Transformation_IsInversion = null;
			Transformation_FillBrush = null;
		}
		#endregion


		#region AlgorithmHandlers
		/// <summary>
		/// Recomputes Client.IsInversion each time Transformation_IsInversion fires.
		/// </summary>
		private void OnOnTransformationIsInversion(object sender, global::System.EventArgs e)
		{
			try
			{
				#region Наиболее частное
				{
					// A new collection is built on every event, so changes to it never carry over
					// between calls.
					global::Krug.GraphicEngine.Algorithms.InOutValuePairCollection InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626 = new global::Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
					{
						// Inputs are stored as Object-typed AttributeValues holding boxed ints,
						// while outputs are Int32-typed.
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 1;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						// In every pair the output is one less than the input. Here input 1 maps
						// to 0, and the last block maps 12 to 11.
						Output.AsInt32 = 0;
						// Pairs are added in ascending input order from 1 to 12, giving twelve
						// entries in total.
						InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 2;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 1;
						InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 3;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 2;
						InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 4;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 3;
						InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 5;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 4;
						InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						// Example: the sixth pair has input 6 and output 5.
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 6;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 5;
						InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 7;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 6;
						InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 8;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 7;
						InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 9;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 8;
						InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 10;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 9;
						InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 11;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 10;
						InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 12;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 11;
						// The last pair in the table has input 12 and output 11.
						InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					// The transform receives the current IsInversion, the bound value, the pair
					// table, the client and a Guid. Its result is the new flag.
					bool IsInversionValue = global::Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBool.FunctionExpression(Client.IsInversion, _ТЗ, InOutValuePairs_c6eb0e3bc51c434ea30bdb89dd797626, Client, new global::System.Guid("ed389276-fef0-4203-a6e7-8ec7d28ccf0e"));
					// Assigned only if the call above returned. An exception skips this line, and
					// the flag keeps its previous value.
					Client.IsInversion = IsInversionValue;
				}
				#endregion			
			}
			catch(global::System.Exception _exception_)
			{
				#region Исключительная ситуация
				// Swallowed after logging at Warning with event id 0, so the transformation that
				// raised the event continues normally.
				global::Krug.Tools.Logging.Log.System.TraceData(global::System.Diagnostics.TraceEventType.Warning, 0, _exception_);			
				#endregion
			}
		}

		/// <summary>
		/// Recomputes the rectangle's fill brush each time Transformation_FillBrush fires.
		/// </summary>
		private void OnOnTransformationFillBrush(object sender, global::System.EventArgs e)
		{
			try
			{
				#region Наиболее частное
				{
					// Holds the same twelve pairs as the IsInversion table, but it is a separate
					// instance rebuilt on every event.
					global::Krug.GraphicEngine.Algorithms.InOutValuePairCollection InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293 = new global::Krug.GraphicEngine.Algorithms.InOutValuePairCollection();
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						// The first input is a boxed int 1 in an Object-typed AttributeValue,
						// paired with the Int32 output 0.
						Input.AsObject = 1;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 0;
						InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 2;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 1;
						InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						// Example: the third pair has input 3 and output 2, keeping the one-less
						// rule.
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 3;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 2;
						InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 4;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 3;
						InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 5;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 4;
						InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 6;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 5;
						InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 7;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 6;
						InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 8;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 7;
						InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 9;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 8;
						InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 10;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 9;
						InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 11;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 10;
						InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					{
						global::Krug.Tools.AttributeValue Input = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Object);
						Input.AsObject = 12;
						global::Krug.Tools.AttributeValue Output = new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Int32);
						Output.AsInt32 = 11;
						// The last pair in the table has input 12 and output 11.
						InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293.Add(new global::Krug.GraphicEngine.Algorithms.InOutValuePair(Input, Output));
					}
					// Client is cast to ClosedFigure both to read the current brush and to assign
					// the result. If VolumeRectangle is not a ClosedFigure, the cast throws and
					// the catch block logs it.
					global::Krug.Tools.Colors.BrushX FillBrushValue = global::Krug.GraphicEngine.Algorithms.AlgorithmBasicTransformBrushX.FunctionExpressionDiscret(((global::Krug.GraphicEngine.ClosedFigure)Client).FillBrush, _ТЗ, InOutValuePairs_f9d2ac05f8de4d04966aff75e2fcd293, Client, new global::System.Guid("96c01faf-bcb4-4635-baec-2de8be87c690"));
					((global::Krug.GraphicEngine.ClosedFigure)Client).FillBrush = FillBrushValue;
				}
				#endregion			
			}
			catch(global::System.Exception _exception_)
			{
				#region Исключительная ситуация
				// Logged at Warning with event id 0 and not rethrown.
				global::Krug.Tools.Logging.Log.System.TraceData(global::System.Diagnostics.TraceEventType.Warning, 0, _exception_);			
				#endregion
			}
		}
		#endregion
		
		#region AlgorithmMethods
		/// <summary>
		/// Invoked at the end of _KrugScriptLoad. Exceptions are logged instead of failing the
		/// load.
		/// </summary>
		private void _StartUserCode()
		{
			try
			{
			}
			catch(global::System.Exception _exception_)
			{
				global::Krug.Tools.Logging.Log.System.TraceData(global::System.Diagnostics.TraceEventType.Warning, 0, _exception_);
			}
		}

		/// <summary>
		/// Invoked at the start of _Stop, before any event is detached.
		/// </summary>
		private void _StopUserCode()
		{
			try
			{
			}
			catch(global::System.Exception _exception_)
			{
				global::Krug.Tools.Logging.Log.System.TraceData(global::System.Diagnostics.TraceEventType.Warning, 0, _exception_);
			}
		}
		#endregion
		
		#region _BoundValue
		/// <summary>
		/// Null if the Guid lookup found no bound value. The transforms receive this field
		/// directly, so they also see the null.
		/// </summary>
		private global::Krug.Tools.Binding.BoundValue _ТЗ;
		public double ТЗ
		{
			get
			{
				// Returns the default AsDouble of a new Double-typed AttributeValue when nothing
				// is bound, so reads never throw here.
				if(_ТЗ == null) return new global::Krug.Tools.AttributeValue(global::Krug.Tools.AttributeValue.TypeCode.Double).AsDouble;
				else return _ТЗ.GetValue().AsDouble;
			}
			set
			{
				// Writes are ignored without error when no value is bound.
				if(_ТЗ != null) _ТЗ.SetValue(new global::Krug.Tools.AttributeValue(value));
			}
		}
		#endregion
	}
}
