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
namespace Brivomex
{
    #region ScriptSafeHeader
    [Krug.Tools.ExtRemotingHelper.RemotingAllowed]
	public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
    {
        ScriptDescriptor Client;
        ScriptModule Module;
        BoundValue _Low;
        BoundValue _Value_UserName;
        ObjectModelBrowser browser;
        public float Low
        {
            get
            {
                if (_Low == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.Float).AsSingle;
                return _Low.GetValue().AsSingle;
            }
            set
            {
                if(_Low!=null)
                {
                    _Low.SetValue(new Krug.Tools.AttributeValue(value));
                }
            }
        }
        public string Value_UserName
        {
            get
            {
                if (_Value_UserName == null)
                    return new Krug.Tools.AttributeValue(Krug.Tools.AttributeValue.TypeCode.String).AsString;
                return _Value_UserName.GetValue().AsString;
            }
        }
        void MySendEvent()
        {
            try
            {
                var client = browser.Node;
                if (!client.Parent.IsFolder)
                {
                    var path = client.FullName;
                    Krug.ObjectModel.AlarmServiceInterfaces.AlarmServiceHelper.SendSimpleEvent(Client, path, 3, 500, String.Format("{0}. Изменена нижняя предупредительная граница.", Value_UserName));
                                    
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
            _Low = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107"));
            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300"));
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null) _Low.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null) _Value_UserName.Advise(this);
            _StartUserCode();
        }
        public void _Stop()
        {
            _StopUserCode();
            if (Module.ArgumentEngine.GetArgument(new Guid("1ab11a4d-f1a5-49f7-ae64-a96bf8300107")).IsStartScript && _Low != null) _Low.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("87625f0f-4653-4e42-a2c3-d64415c83300")).IsStartScript && _Value_UserName != null) _Value_UserName.Unadvise(this);
        } 
        #endregion
        #region User methods

        
        void _StartUserCode()
        {
            try
            {
                browser=ObjectModelBrowser.CreateOnClient(Client);
                
                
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
