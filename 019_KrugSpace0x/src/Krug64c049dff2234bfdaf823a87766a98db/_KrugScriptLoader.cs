using System;
using Krug.Tools;
using Krug.Tools.Logging;
using System.Diagnostics;
using System.Reflection;
using Krug.Tools.Binding;
using Krug.Tools.Execution;
using Krug.Tools.Persistence;
using Krug.Tools.Scripting;
using Krug.ObjectModel.ScriptManaging;
using Krug.Tools.Scripting.Arguments;
using Krug.ObjectModel.Attributes;
using Krug.ObjectModel.CoreTypes;
using Krug.ObjectModel;
using Krug.ObjectModel.Reports;

namespace Krug64c049dff2234bfdaf823a87766a98db
{
	public sealed class _KrugScriptLoader: MarshalByRefObject,IValueChangedCallback,IStandartScript
	{
		
		ScriptDescriptor Client=null;
		ScriptModule Module=null;
		BoundValue _Selected_param=null;
		BoundValue _Value_vspom=null;
		BoundValue _Quality_vspom=null;
		BoundValue _ValueR=null;
		BoundValue _QualityR=null;
		BoundValue _ValueA=null;
		BoundValue _QualityA=null;
		BoundValue _ValueS=null;
		BoundValue _QualityS=null;
		BoundValue _ValueQ=null;
		BoundValue _QualityQ=null;
		BoundValue _ValueP=null;
		BoundValue _QualityP=null;
		
		public System.Int32 Selected_param
		{
			get
			{
				if(_Selected_param==null)
					return new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32;
				else
					return _Selected_param.GetValue().AsInt32;
			}
			set
			{
				if(_Selected_param!=null)
				_Selected_param.SetValue(new AttributeValue(value));
			}
		}
		
		public System.Single Value_vspom
		{
			get
			{
				if(_Value_vspom==null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _Value_vspom.GetValue().AsSingle;
			}
			set
			{
				if(_Value_vspom!=null)
				_Value_vspom.SetValue(new AttributeValue(value));
			}
		}
		
		public System.Int32 Quality_vspom
		{
			get
			{
				if(_Quality_vspom==null)
					return new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32;
				else
					return _Quality_vspom.GetValue().AsInt32;
			}
			set
			{
				if(_Quality_vspom!=null)
				_Quality_vspom.SetValue(new AttributeValue(value));
			}
		}
		
		public System.Single ValueR
		{
			get
			{
				if(_ValueR==null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _ValueR.GetValue().AsSingle;
			}
			set
			{
				if(_ValueR!=null)
				_ValueR.SetValue(new AttributeValue(value));
			}
		}
		
		public System.Int32 QualityR
		{
			get
			{
				if(_QualityR==null)
					return new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32;
				else
					return _QualityR.GetValue().AsInt32;
			}
			set
			{
				if(_QualityR!=null)
				_QualityR.SetValue(new AttributeValue(value));
			}
		}
		
		public System.Single ValueA
		{
			get
			{
				if(_ValueA==null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _ValueA.GetValue().AsSingle;
			}
			set
			{
				if(_ValueA!=null)
				_ValueA.SetValue(new AttributeValue(value));
			}
		}
		
		public System.Int32 QualityA
		{
			get
			{
				if(_QualityA==null)
					return new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32;
				else
					return _QualityA.GetValue().AsInt32;
			}
			set
			{
				if(_QualityA!=null)
				_QualityA.SetValue(new AttributeValue(value));
			}
		}
		
		public System.Single ValueS
		{
			get
			{
				if(_ValueS==null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _ValueS.GetValue().AsSingle;
			}
			set
			{
				if(_ValueS!=null)
				_ValueS.SetValue(new AttributeValue(value));
			}
		}
		
		public System.Int32 QualityS
		{
			get
			{
				if(_QualityS==null)
					return new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32;
				else
					return _QualityS.GetValue().AsInt32;
			}
			set
			{
				if(_QualityS!=null)
				_QualityS.SetValue(new AttributeValue(value));
			}
		}
		
		public System.Single ValueQ
		{
			get
			{
				if(_ValueQ==null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _ValueQ.GetValue().AsSingle;
			}
			set
			{
				if(_ValueQ!=null)
				_ValueQ.SetValue(new AttributeValue(value));
			}
		}
		
		public System.Int32 QualityQ
		{
			get
			{
				if(_QualityQ==null)
					return new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32;
				else
					return _QualityQ.GetValue().AsInt32;
			}
			set
			{
				if(_QualityQ!=null)
				_QualityQ.SetValue(new AttributeValue(value));
			}
		}
		
		public System.Single ValueP
		{
			get
			{
				if(_ValueP==null)
					return new AttributeValue(AttributeValue.TypeCode.Single).AsSingle;
				else
					return _ValueP.GetValue().AsSingle;
			}
			set
			{
				if(_ValueP!=null)
				_ValueP.SetValue(new AttributeValue(value));
			}
		}
		
		public System.Int32 QualityP
		{
			get
			{
				if(_QualityP==null)
					return new AttributeValue(AttributeValue.TypeCode.Int32).AsInt32;
				else
					return _QualityP.GetValue().AsInt32;
			}
			set
			{
				if(_QualityP!=null)
				_QualityP.SetValue(new AttributeValue(value));
			}
		}
		#region User code
		#endregion		
		public void _KrugScriptLoad(ScriptModule module)
		{
			this.Module=module;
			this.Client = (ScriptDescriptor)module.Client;
			_Selected_param=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d0197b25-f43b-4a55-a1a9-b754a1d93e58"));
			_Value_vspom=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("b3e82182-24d9-4eb1-896f-e09d5bbc6a21"));
			_Quality_vspom=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("657a1e46-0aca-46f7-81a3-aaff1deaa38e"));
			_ValueR=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("0f2409c0-ddc6-4818-8d6d-1fa6ae6eb87f"));
			_QualityR=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("d6d06839-176a-4b1c-82de-a3670c541c35"));
			_ValueA=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("62e741c2-1554-4c12-88bc-8dac9c640d94"));
			_QualityA=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("21e454d5-d99e-4ee5-9a92-355bda790943"));
			_ValueS=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("844f39b5-67a6-406b-a4d3-62e0c3f03638"));
			_QualityS=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7584b86d-0998-42c8-a831-1824d7ab78b9"));
			_ValueQ=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("cd253cb4-d213-4a67-90d1-1131e6892a08"));
			_QualityQ=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("7fe3cc09-20c8-46fb-bc76-0aecd75da3c1"));
			_ValueP=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("950d000e-c917-4faf-abb8-47e2fc606aa8"));
			_QualityP=((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("3cd03007-915f-4c44-8b7f-ad6a2849a6c0"));
			if (Module.ArgumentEngine.GetArgument(new Guid("d0197b25-f43b-4a55-a1a9-b754a1d93e58")).IsStartScript) if (_Selected_param!= null) _Selected_param.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b3e82182-24d9-4eb1-896f-e09d5bbc6a21")).IsStartScript) if (_Value_vspom!= null) _Value_vspom.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("657a1e46-0aca-46f7-81a3-aaff1deaa38e")).IsStartScript) if (_Quality_vspom!= null) _Quality_vspom.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("0f2409c0-ddc6-4818-8d6d-1fa6ae6eb87f")).IsStartScript) if (_ValueR!= null) _ValueR.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d6d06839-176a-4b1c-82de-a3670c541c35")).IsStartScript) if (_QualityR!= null) _QualityR.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("62e741c2-1554-4c12-88bc-8dac9c640d94")).IsStartScript) if (_ValueA!= null) _ValueA.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("21e454d5-d99e-4ee5-9a92-355bda790943")).IsStartScript) if (_QualityA!= null) _QualityA.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("844f39b5-67a6-406b-a4d3-62e0c3f03638")).IsStartScript) if (_ValueS!= null) _ValueS.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("7584b86d-0998-42c8-a831-1824d7ab78b9")).IsStartScript) if (_QualityS!= null) _QualityS.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("cd253cb4-d213-4a67-90d1-1131e6892a08")).IsStartScript) if (_ValueQ!= null) _ValueQ.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("7fe3cc09-20c8-46fb-bc76-0aecd75da3c1")).IsStartScript) if (_QualityQ!= null) _QualityQ.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("950d000e-c917-4faf-abb8-47e2fc606aa8")).IsStartScript) if (_ValueP!= null) _ValueP.Advise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("3cd03007-915f-4c44-8b7f-ad6a2849a6c0")).IsStartScript) if (_QualityP!= null) _QualityP.Advise(this);
			_StartUserCode();
		}
		public void _Stop()
		{
			_StopUserCode();
			if (Module.ArgumentEngine.GetArgument(new Guid("d0197b25-f43b-4a55-a1a9-b754a1d93e58")).IsStartScript) if (_Selected_param!= null) _Selected_param.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("b3e82182-24d9-4eb1-896f-e09d5bbc6a21")).IsStartScript) if (_Value_vspom!= null) _Value_vspom.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("657a1e46-0aca-46f7-81a3-aaff1deaa38e")).IsStartScript) if (_Quality_vspom!= null) _Quality_vspom.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("0f2409c0-ddc6-4818-8d6d-1fa6ae6eb87f")).IsStartScript) if (_ValueR!= null) _ValueR.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("d6d06839-176a-4b1c-82de-a3670c541c35")).IsStartScript) if (_QualityR!= null) _QualityR.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("62e741c2-1554-4c12-88bc-8dac9c640d94")).IsStartScript) if (_ValueA!= null) _ValueA.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("21e454d5-d99e-4ee5-9a92-355bda790943")).IsStartScript) if (_QualityA!= null) _QualityA.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("844f39b5-67a6-406b-a4d3-62e0c3f03638")).IsStartScript) if (_ValueS!= null) _ValueS.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("7584b86d-0998-42c8-a831-1824d7ab78b9")).IsStartScript) if (_QualityS!= null) _QualityS.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("cd253cb4-d213-4a67-90d1-1131e6892a08")).IsStartScript) if (_ValueQ!= null) _ValueQ.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("7fe3cc09-20c8-46fb-bc76-0aecd75da3c1")).IsStartScript) if (_QualityQ!= null) _QualityQ.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("950d000e-c917-4faf-abb8-47e2fc606aa8")).IsStartScript) if (_ValueP!= null) _ValueP.Unadvise(this);
			if (Module.ArgumentEngine.GetArgument(new Guid("3cd03007-915f-4c44-8b7f-ad6a2849a6c0")).IsStartScript) if (_QualityP!= null) _QualityP.Unadvise(this);
		}
		private void _StartUserCode()
		{
			try
			{
			}
			catch (Exception error)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, error);
			}
		}

		private void _StopUserCode()
		{
			try
			{
			}
			catch (Exception error)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, error);
			}
		}
		#region IValueChangedCallback Members
		public void OnAttributeChanged(BoundValue sender)
		{
			try
			{
				switch (Selected_param)
        {
          case 1:
            Value_vspom = ValueA;
            Quality_vspom = QualityA;
            break;
          case 2:
            Value_vspom = ValueR;
            Quality_vspom = QualityR;
            break;
          case 3:
            Value_vspom = ValueP;
            Quality_vspom = QualityP;
            break;
          case 4:
            Value_vspom = ValueQ;
            Quality_vspom = QualityQ;
            break;
          case 5:
            Value_vspom = ValueS;
            Quality_vspom = QualityS;
            break;
        }
			}
			catch (Exception error)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, error);
			}
		}
		#endregion
	}
}
