/*
 * Script for a trend primitive. On one reaction it sets a light-pen flag and writes X1, Y1 and
 * Visible1 from the mouse pointer position. On a second reaction it clears that flag. On each
 * data-update transformation it scales the bound data series by a coefficient picked from the
 * trend's name. _KrugScriptLoad must run first: it resolves eleven bound values by fixed GUID,
 * looks up the two reactions and the transformation by name, and attaches the three handlers
 * through EventProxy objects, which _Stop reuses to detach them. LastValue carries the last
 * applied coefficient between updates, so the cache flag is pulsed only when that coefficient
 * changes.
 */
namespace Brivefen
{
	using System;

	using Krug.Tools;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.Arguments;
	using Krug.Tools.Scripting.TypedWrapper;
	using Krug.Tools.Scripting.EventsBasedScripting;
	using Krug.Tools.Logging;
	using Krug.Tools.Colors;
	using Krug.Tools.SyntaxisTools;
	using Krug.Tools.Binding;
	using Krug.Tools.Collections;
	using Krug.Tools.Collections.Generic;
	using Krug.GraphicEngine;
	using Krug.GraphicEngine.Primitives;
	using Krug.GraphicEngine.Algorithms;
	using Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend;

	/// <summary>
	/// Deriving from MarshalByRefObject lets the host call this script across application domain
	/// boundaries through a proxy.
	/// </summary>
	public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
	{
		#region private fields		
		/// <summary>
		/// Host primitive cast from module.Client; the pointer handler reads its Width, Y and
		/// Mnemoscheme host.
		/// </summary>
		private Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend.Trend Client;
		private ScriptModule Module;
		/// <summary>
		/// Each proxy wraps one handler and must survive until _Stop, because removal builds a
		/// delegate over the same proxy instance.
		/// </summary>
		private EventProxy _OnReactionfc8b62dfa7d245db987564ace1eab4df_Proxy;
		private EventProxy _OnReaction4591d4c31a564e189435bc9af3b3a38f_Proxy;
		private EventProxy _OnOnTransformationUpdateData_Proxy;
		private Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend.Trend _primitive;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reactionfc8b62dfa7d245db987564ace1eab4df;
		private Krug.GraphicEngine.Algorithms.Reactions.Reaction Reaction4591d4c31a564e189435bc9af3b3a38f;
		private Krug.GraphicEngine.Transformation Transformation_UpdateData;
		/// <summary>
		/// Resolved by GUID in _KrugScriptLoad; any of these may be null, and the wrapper
		/// properties then fall back to defaults.
		/// </summary>
		private Krug.Tools.Binding.BoundValue _X1;
		private Krug.Tools.Binding.BoundValue _Y1;
		private Krug.Tools.Binding.BoundValue _Width1;
		private Krug.Tools.Binding.BoundValue _Height1;
		private Krug.Tools.Binding.BoundValue _IsLightPenSet;
		private Krug.Tools.Binding.BoundValue _Visible1;
		private Krug.Tools.Binding.BoundValue _Data;
		private Krug.Tools.Binding.BoundValue _Name;
		private Krug.Tools.Binding.BoundValue _kI;
		private Krug.Tools.Binding.BoundValue _kU;
		private Krug.Tools.Binding.BoundValue _CacheData;
		/// <summary>
		/// Coefficient last passed to ResetCache; it starts at 0.0, so the first update with any
		/// nonzero coefficient pulses the cache flag.
		/// </summary>
		private double LastValue;
		#endregion

		#region public variable wrappers
		/// <summary>
		/// Every wrapper below follows this pattern: with no bound value the getter returns the
		/// value of a fresh AttributeValue of the property's type code, and the setter does
		/// nothing, so writes to an unbound argument are dropped.
		/// </summary>
		public float X1
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_X1 == null)
				{
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				}
				return _X1.GetValue().AsSingle;
			}
			set
			{
				if (_X1 != null)
				{
					_X1.SetValue(new AttributeValue(value));
				}
			}		
		}
		public float Y1
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_Y1 == null)
				{
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				}
				return _Y1.GetValue().AsSingle;
			}
			set
			{
				if (_Y1 != null)
				{
					_Y1.SetValue(new AttributeValue(value));
				}
			}		
		}
		public float Width1
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_Width1 == null)
				{
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				}
				return _Width1.GetValue().AsSingle;
			}
			set
			{
				if (_Width1 != null)
				{
					_Width1.SetValue(new AttributeValue(value));
				}
			}		
		}
		public float Height1
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_Height1 == null)
				{
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				}
				return _Height1.GetValue().AsSingle;
			}
			set
			{
				if (_Height1 != null)
				{
					_Height1.SetValue(new AttributeValue(value));
				}
			}		
		}
		public bool IsLightPenSet
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_IsLightPenSet == null)
				{
					return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				}
				return _IsLightPenSet.GetValue().AsBoolean;
			}
			set
			{
				if (_IsLightPenSet != null)
				{
					_IsLightPenSet.SetValue(new AttributeValue(value));
				}
			}		
		}
		public int Visible1
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_Visible1 == null)
				{
					return new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32;
				}
				return _Visible1.GetValue().AsInt32;
			}
			set
			{
				if (_Visible1 != null)
				{
					_Visible1.SetValue(new AttributeValue(value));
				}
			}		
		}
		/// <summary>
		/// DataTransforms expects this to hold an IList&lt;AttributeValue&gt;; any other object
		/// makes the cast there throw.
		/// </summary>
		public object Data
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_Data == null)
				{
					return new AttributeValue(AttributeValue.TypeCode.Object).AsObject;
				}
				return _Data.GetValue().AsObject;
			}
			set
			{
				if (_Data != null)
				{
					_Data.SetValue(new AttributeValue(value));
				}
			}		
		}
		public string Name
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_Name == null)
				{
					return new AttributeValue(AttributeValue.TypeCode.String).AsString;
				}
				return _Name.GetValue().AsString;
			}
			set
			{
				if (_Name != null)
				{
					_Name.SetValue(new AttributeValue(value));
				}
			}		
		}
		public float kI
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_kI == null)
				{
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				}
				return _kI.GetValue().AsSingle;
			}
			set
			{
				if (_kI != null)
				{
					_kI.SetValue(new AttributeValue(value));
				}
			}		
		}
		public float kU
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_kU == null)
				{
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				}
				return _kU.GetValue().AsSingle;
			}
			set
			{
				if (_kU != null)
				{
					_kU.SetValue(new AttributeValue(value));
				}
			}		
		}
		public bool CacheData
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_CacheData == null)
				{
					return new AttributeValue(AttributeValue.TypeCode.Boolean).AsBoolean;
				}
				return _CacheData.GetValue().AsBoolean;
			}
			set
			{
				if (_CacheData != null)
				{
					_CacheData.SetValue(new AttributeValue(value));
				}
			}		
		}

		#endregion

		#region Инициализация

		#region KrugScriptLoad
		/// <summary>
		/// Module is assigned first because every later lookup goes through it. The casts throw
		/// InvalidCastException if the client or argument engine is of another type, and this
		/// method has no catch.
		/// </summary>
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			
			Client = (Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend.Trend)module.Client;
			
			_X1 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("39a3636f-0602-4bea-abf2-e56ac760b510"));
			_Y1 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("93a2e16c-36ac-4d39-b86a-4dc1f1afb5b8"));
			_Width1 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("09a0e064-b488-4c42-b7a5-01b789707a08"));
			_Height1 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7a89dba6-0619-45ed-9c0f-08c5ff9f59a0"));
			_IsLightPenSet = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("48debe8d-c1d4-410f-9053-556a41b23a00"));
			_Visible1 = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("da0f5757-2d82-4a20-98eb-3141fb4266f2"));
			_Data = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("08a76ec2-46ec-49b8-86d5-9bb9425beea2"));
			_Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("e2f88356-c876-4b37-a531-3ceadced1441"));
			_kI = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d1a9f18e-4411-4f84-802d-dff034270134"));
			_kU = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7a716e41-5996-40fc-8505-b4471193a24b"));
			_CacheData = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("c98b9936-097d-4135-83ea-3ad1d46cc7df"));
			// The proxies are created before subscribing, since each subscription binds a proxy's
			// OnEvent.
			_OnReactionfc8b62dfa7d245db987564ace1eab4df_Proxy = new EventProxy(OnReactionfc8b62dfa7d245db987564ace1eab4df);
			_OnReaction4591d4c31a564e189435bc9af3b3a38f_Proxy = new EventProxy(OnReaction4591d4c31a564e189435bc9af3b3a38f);
			_OnOnTransformationUpdateData_Proxy = new EventProxy(OnOnTransformationUpdateData);
			
			_primitive = (Krug.ObjectModel.HistoricalService.Primitives.PrimitiveTrend.Trend)Module.Client.GetEventSourceInstance("_primitive");
			Reactionfc8b62dfa7d245db987564ace1eab4df = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reactionfc8b62dfa7d245db987564ace1eab4df");
			Reaction4591d4c31a564e189435bc9af3b3a38f = (Krug.GraphicEngine.Algorithms.Reactions.Reaction)Module.Client.GetEventSourceInstance("Reaction4591d4c31a564e189435bc9af3b3a38f");
			Transformation_UpdateData = (Krug.GraphicEngine.Transformation)Module.Client.GetEventSourceInstance("Transformation_UpdateData");
			
			// Handlers are attached only after all bound values are resolved, so whenever they run
			// they find the wrappers connected.
			Reactionfc8b62dfa7d245db987564ace1eab4df.ReactionStart += new System.EventHandler(_OnReactionfc8b62dfa7d245db987564ace1eab4df_Proxy.OnEvent);
			Reaction4591d4c31a564e189435bc9af3b3a38f.ReactionStart += new System.EventHandler(_OnReaction4591d4c31a564e189435bc9af3b3a38f_Proxy.OnEvent);
			Transformation_UpdateData.OnTransformation += new System.EventHandler(_OnOnTransformationUpdateData_Proxy.OnEvent);
			
			// The start hook runs last, after the subscriptions are in place.
			_StartUserCode();
		}
		#endregion

		#region StopCode
		/// <summary>
		/// Must follow a successful _KrugScriptLoad and run once, because the reaction and
		/// transformation fields are dereferenced without null checks and are cleared at the end.
		/// </summary>
		public void _Stop()
		{
			_StopUserCode();
			
			// A new EventHandler over the same proxy's OnEvent compares equal to the one added, so
			// -= removes the subscription; this is why the proxies are nulled only afterwards.
			Reactionfc8b62dfa7d245db987564ace1eab4df.ReactionStart -= new System.EventHandler(_OnReactionfc8b62dfa7d245db987564ace1eab4df_Proxy.OnEvent);
			Reaction4591d4c31a564e189435bc9af3b3a38f.ReactionStart -= new System.EventHandler(_OnReaction4591d4c31a564e189435bc9af3b3a38f_Proxy.OnEvent);
			Transformation_UpdateData.OnTransformation -= new System.EventHandler(_OnOnTransformationUpdateData_Proxy.OnEvent);
			
			_OnReactionfc8b62dfa7d245db987564ace1eab4df_Proxy = null;
			_OnReaction4591d4c31a564e189435bc9af3b3a38f_Proxy = null;
			_OnOnTransformationUpdateData_Proxy = null;
			_primitive = null;
			Reactionfc8b62dfa7d245db987564ace1eab4df = null;
			Reaction4591d4c31a564e189435bc9af3b3a38f = null;
			Transformation_UpdateData = null;
		}
		#endregion		
		#endregion

		#region Events
		/// <summary>
		/// Marks the light pen as set, maps the current mouse position into the host control's
		/// coordinates, and writes X1, Y1 and Visible1 from it.
		/// </summary>
		private void OnReactionfc8b62dfa7d245db987564ace1eab4df(object sender, System.EventArgs e) 
		{
			try {

    bool IsLightPenSet = this.IsLightPenSet;
   // Writes only when the flag is false, so an already-set flag gets no second SetValue.
   if (!IsLightPenSet)
    this.IsLightPenSet = true;    

    
    // Control.MousePosition is in screen coordinates; PointToClient maps it into the host
    // control's client area so that X can be compared with Client.Width.
    System.Drawing.Point pointScr = System.Windows.Forms.Control.MousePosition;
    // A host that is not a HostOnControl makes this cast throw; the catch below logs it, and X1,
    // Y1 and Visible1 are left unchanged.
    System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)((Krug.GraphicEngine.HostOnControl)Client.Mnemoscheme.Host).Control;
    System.Drawing.Point point = ctrl.PointToClient(pointScr);
    
    // X1 stays at the pointer when more than Width1 remains to the right. Otherwise X1 shifts left
    // by the overflow, so X1 + Width1 equals Client.Width. Example: Width 400, pointer 350, Width1
    // 100 gives 50, which is not > 100, so X1 = 350 - (100 - 50) = 300.
    if(Client.Width - point.X > Width1)
    {
    	X1 = point.X;
    }
    	else
    {
    	X1 = point.X - (Width1 - (Client.Width - point.X));
    }
    
    // Y1 is Client.Y plus its half, truncated. Example: Client.Y of 101 gives 101 + (int)50.5 =
    // 151.
    Y1 = Client.Y + (int)(Client.Y / 2.0f);
    
    Visible1 = 15;

			} catch(Exception exc) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}

		/// <summary>
		/// Clears the light-pen flag, writing only when it is currently true.
		/// </summary>
		private void OnReaction4591d4c31a564e189435bc9af3b3a38f(object sender, System.EventArgs e) 
		{
			try {

   if (IsLightPenSet) IsLightPenSet = false;

			} catch(Exception exc) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}

		/// <summary>
		/// Runs on each data-update transformation. It chooses a coefficient, pulses the cache flag
		/// through ResetCache when the coefficient differs from LastValue, then scales Data in
		/// place.
		/// </summary>
		private void OnOnTransformationUpdateData(object sender, System.EventArgs e) 
		{
			try {

    double coefficient = 1.0d;
    // string.Contains is case-sensitive and the checks are ordered. A name containing both
    // letters, such as "IU", takes kU; a name with neither takes kI*kU. A null Name throws here,
    // the catch logs it, and no data is scaled.
    if(Name.Contains("U"))
    {
    	coefficient = kU;
    }
    else if(Name.Contains("I"))
    {
    	coefficient = kI;
    }
    else coefficient = kI*kU;
    // This is an exact floating-point comparison: any change in kI or kU triggers a reset, and an
    // unchanged coefficient leaves CacheData untouched.
    if(coefficient!=LastValue) ResetCache(CacheData, coefficient);
    // The divisor is 1.0, so each point is simply multiplied by the coefficient.
    DataTransforms(Data, coefficient, 1.0d);

			} catch(Exception exc) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}
		#endregion

		#region User code
		/// <summary>
		/// Records the new coefficient and negates the bound CacheData value twice, so the cache
		/// flag is toggled and restored.
		/// </summary>
		private void ResetCache(bool CacheData, double coef)
		{
			LastValue = coef;
			this.CacheData = !this.CacheData;
			this.CacheData = !this.CacheData;
		}
		
		/// <summary>
		/// Scales each element by value/del and keeps its LastChangingTime and Quality; an empty
		/// list is left unchanged. Example: 2.5 with value 10 and del 1 becomes 25.0.
		/// </summary>
		private void DataTransforms(object Data, double value, double del)
		{
			// Throws InvalidCastException when Data is not an IList<AttributeValue>; a null Data
			// passes the cast but then throws on Count. In both cases the calling handler's catch
			// logs it.
			System.Collections.Generic.IList<AttributeValue> realData = (System.Collections.Generic.IList<AttributeValue>)Data;
			for (int i = 0; i < realData.Count; i++)
			{
				AttributeValue bb = realData[i];
				bb.SetValue(bb.AsDouble * value/del, bb.LastChangingTime, bb.Quality);
				// Stores the modified element back through the list's indexer after SetValue.
				realData[i] = bb;
			}  
		}
		
		/// <summary>
		/// Empty start hook wrapped in the same catch-and-log pattern as the handlers.
		/// </summary>
		private void _StartUserCode() 
		{
			try {

			} catch(Exception exc) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}

		private void _StopUserCode() 
		{
			try {

			} catch(Exception exc) { Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, exc); }
		}


		#endregion
	}
}
