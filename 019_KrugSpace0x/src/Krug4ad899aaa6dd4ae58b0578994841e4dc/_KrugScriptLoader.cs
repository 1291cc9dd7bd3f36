/*
 * Keeps S equal to an integer angle in degrees computed from Psum and Qsum as the arctangent of
 * Qsum over Psum. Load looks up the three bound values and subscribes those whose argument is
 * flagged IsStartScript. The angle is computed once in _StartUserCode and again on every
 * subscribed change. S is written by this script, and it is also subscribed if its own flag is
 * set.
 */
namespace Krug4ad899aaa6dd4ae58b0578994841e4dc
{
	using System;
	using System.Diagnostics;
	using System.Windows;
	using Krug.Tools;
	using Krug.Tools.Binding;
	using Krug.Tools.Scripting;
	using Krug.Tools.Scripting.Arguments;
	using Krug.Tools.Scripting.Values;
	using Krug.Tools.Logging;
	using Krug.Tools.Security;
	using Krug.ObjectModel;
	using Krug.ObjectModel.ScriptManaging;
	using Krug.ObjectModel.Trees;
	using Krug.ObjectModel.Core;
	using Krug.ObjectModel.Parameters;
	using Krug.ObjectModel.Security;
	using Krug.ObjectModel.Values;
	using Krug.ObjectModel.ShortcutLinking;
	using Krug.ObjectModel.Reports;
	using Krug.ObjectModel.SchemeScriptManaging;
	using Krug.ObjectModel.SchemeScriptManaging.Events;
	using Krug.ObjectModel.References;
	using Krug.ObjectModel.Binding;
	using Krug.ObjectModel.DataAccess;
	using Krug.ObjectModel.DataAcquisition;
	using Krug.ObjectModel.WebService;
	using Krug.ObjectModel.AlarmServiceInterfaces;
	using Krug.ObjectModel.History;
	using Krug.ObjectModel.TaskService;
	using Krug.ObjectModel.UI;

	public sealed class _KrugScriptLoader : MarshalByRefObject, IValueChangedCallback, IStandartScript
	{
		#region arguments

		/// <summary>
		/// Corresponds to {#fc129b63-347e-4053-a71c-230c6a231247}
		/// </summary>
		public double Psum
		{
			get
			{
				if( _Psum == null ) return (new AttributeValue( AttributeValue.TypeCode.Double )).AsDouble;
				else return _Psum.GetValue().AsDouble;
			}

		}

		/// <summary>
		/// Corresponds to {#11ce6696-c0fe-43f7-93bf-cd1c88936c70}
		/// </summary>
		public double Qsum
		{
			get
			{
				if( _Qsum == null ) return (new AttributeValue( AttributeValue.TypeCode.Double )).AsDouble;
				else return _Qsum.GetValue().AsDouble;
			}

		}

		/// <summary>
		/// Corresponds to {#77b19ea5-e829-424f-b8f1-b208cd4bc3fc}
		/// </summary>
		public int S
		{
			get
			{
				// S is the only argument this script writes. Its value goes through an Int32
				// AttributeValue.
				if( _S == null ) return (new AttributeValue( AttributeValue.TypeCode.Int32 )).AsInt32;
				else return _S.GetValue().AsInt32;
			}

			set
			{
				if( _S != null ) _S.SetValue( new AttributeValue(value) );
			}
		}
		#endregion


		#region retain fields
		
		private ScriptDescriptor Client;

		private ScriptModule Module;

		private BoundValue _Psum;

		private BoundValue _Qsum;

		private BoundValue _S;

		#endregion


		#region Methods
		
		/// <summary>
		/// Returns a0 plus atan(Q/P) in degrees, truncated toward zero by the int cast. Example:
		/// P=100, Q=100 gives atan(1)=0.7854 rad, which is 45.0°, so the result is 45+a0. P=100,
		/// Q=-50 gives -26.57°, which casts to -26. Because atan only covers (-90°, 90°), (P, Q)
		/// and (-P, -Q) give the same result; P=-100, Q=-100 also yields 45.
		/// </summary>
		int SetAngle(int a0,double P,double Q)
		{
		try
		{
					// Guards the division: with P exactly zero, the result is a0 rather than ±90°.
					if(P!=0)
					{
					return (int)((Math.Atan(Q/(P))*180)/Math.PI)+a0;	
					}
					else
					{
						return a0;
					}
		}
		catch
		{	
			// Any exception also yields a0, so callers always get a value back.
			return a0;
		}
		}
		#endregion



		#region KrugScriptSupport
		public void _KrugScriptLoad(ScriptModule module)
		{
			Module = module;
			Client = module.Client as ScriptDescriptor;

			_Psum = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("fc129b63-347e-4053-a71c-230c6a231247") );
			_Qsum = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("11ce6696-c0fe-43f7-93bf-cd1c88936c70") );
			_S = (Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue( new Guid("77b19ea5-e829-424f-b8f1-b208cd4bc3fc") );

			// Psum, Qsum and S each subscribe only when their own argument is flagged
			// IsStartScript.
			if( Module.ArgumentEngine.GetArgument(new Guid("fc129b63-347e-4053-a71c-230c6a231247")).IsStartScript && _Psum != null )
				_Psum.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("11ce6696-c0fe-43f7-93bf-cd1c88936c70")).IsStartScript && _Qsum != null )
				_Qsum.Advise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("77b19ea5-e829-424f-b8f1-b208cd4bc3fc")).IsStartScript && _S != null )
				_S.Advise(this);

			 _StartUserCode();
		}

		public void _Stop() 
		{
			 _StopUserCode();
			if( Module.ArgumentEngine.GetArgument(new Guid("fc129b63-347e-4053-a71c-230c6a231247")).IsStartScript && _Psum != null )
				_Psum.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("11ce6696-c0fe-43f7-93bf-cd1c88936c70")).IsStartScript && _Qsum != null )
				_Qsum.Unadvise(this);
			if( Module.ArgumentEngine.GetArgument(new Guid("77b19ea5-e829-424f-b8f1-b208cd4bc3fc")).IsStartScript && _S != null )
				_S.Unadvise(this);
		}

		#endregion

		#region generated UserCode

		private void  _StartUserCode()
		{
			try
			{ 
								// The initial angle uses offset 0, so S holds just the truncated
								// degrees.
								S=SetAngle(0,Psum,Qsum);						
			}
			catch(Exception err)
			{
				Log.System.TraceData(TraceEventType.Warning,0,err);
			}			
		}

		private void _StopUserCode()
		{
			try
			{
				
			}
			catch(Exception err)
			{
				Log.System.TraceData(TraceEventType.Warning,0,err);
			}			
		}

		public void OnAttributeChanged( BoundValue sender ) 
		{
			try
			{
				// Any subscribed change recomputes S from the current Psum and Qsum. An unbound
				// Psum reads as 0.0, which takes the zero branch and sets S to 0.
				S=SetAngle(0,Psum,Qsum);		
			}
			catch(Exception err)
			{
				Log.System.TraceData(TraceEventType.Warning,0,err);
			};
		}
		#endregion
	}
}
