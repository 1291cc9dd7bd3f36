#pragma warning disable 436
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Reflection;
using System.Runtime.InteropServices;
using Krug.ObjectModel;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Trends;
using Krug.Tools;
using Krug.Tools.Binding;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Microsoft.Win32.TaskScheduler;
namespace Selvonix
{
    #region ScriptSafeHeader
    [Krug.Tools.ExtRemotingHelper.RemotingAllowed]
	public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        ScriptDescriptor Client;
        ScriptModule Module;
        BoundValue _ActiveSubCondition;
        BoundValue _Value;
        BoundValue _Name;
        public string ActiveSubCondition
        {
            get
            {
                if (_ActiveSubCondition == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
                return _ActiveSubCondition.GetValue().AsString;
            }
            
        }
        public float Value
        {
            get
            {
                if (_Value == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
                return _Value.GetValue().AsSingle;
            }
            set
            {
                if(_Value!=null)
                {
                    _Value.SetValue(new Krug.Tools.AttributeValue(value));
                }
            }
        }
        public string Name
        {
            get
            {
                if (_Name == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
                return _Name.GetValue().AsString;
            }
            set
            {
                if(_Name!=null)
                {
                    _Name.SetValue(new Krug.Tools.AttributeValue(value));
                }
            }
        }
        void MySendEvent()
        {
            try
            {
                var parent = ((Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)Client).Owner.Owner);
                var grand = ((Krug.ObjectModel.Trees.ObjectTreeNode)((Krug.ObjectModel.ProjectManaging.ProjectItemBoundObject)parent).Owner);
                if (!grand.IsFolder)
                {
                    var path = parent.FullName;
                    byte level = 1;
                    switch (ActiveSubCondition)
                    {
                        case "НАГ": { level = 5; } break;
                        case "НПГ": { level = 3; } break;
                        case "ВПГ": { level = 2; } break;
                        case "ВАГ": { level = 4; } break;
                        case "Uncertain": { level = 7; } break;
                        case "Bad": { level = 6; } break;
                    }

                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client,
                        String.Format("{0}", path), level,Name,Value);
                                    
                }
            }
            catch (Exception exception)
            {
                Trace.WriteLine(String.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, exception.Message));
            }  
        }
        #endregion
        #region BoundObject
        #endregion
        #region IStandartScript Members
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module= module;
            Client = (ScriptDescriptor)module.Client;
            _ActiveSubCondition = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6"));
            _Value = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa"));
            _Name = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716"));
            if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Advise(this);
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("18366848-0e6e-401d-ade9-ea2d684f25d6")).IsStartScript && _ActiveSubCondition != null) _ActiveSubCondition.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("35f969c7-fe1e-47c3-94f6-f4191020adfa")).IsStartScript && _Value != null) _Value.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("1f3f0687-2a15-4b5a-afd1-b6e1e43f2716")).IsStartScript && _Name != null) _Name.Unadvise(this);
        } 
        #endregion
        #region User methods

        
        void _StartUserCode()
        {
            try
            {
                

            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }

        void _StopUserCode()
        {
            try
            {
                

            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }
        #endregion
        #region IValueChangedCallback Members
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                MySendEvent();
            }
            catch (Exception e)
            {
                Krug.Tools.Logging.Log.System.TraceData(System.Diagnostics.TraceEventType.Warning, 0, e);
            }
        }
        #endregion
    }
}
