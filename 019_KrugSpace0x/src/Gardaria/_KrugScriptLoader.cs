/*
 * Sends an alarm-service event naming the browsed node whenever a watched bound value changes,
 * with a message that the upper warning limit was changed. _KrugScriptLoad looks up both bound
 * values by argument Guid, subscribes this object to each one whose argument is flagged
 * IsStartScript, and then creates the object model browser. A change notification reaches
 * OnAttributeChanged, which calls MySendEvent to read the browser's node and send the event. _Stop
 * runs _StopUserCode first and then undoes the subscriptions under the same conditions.
 */
#pragma warning disable 436
using System;
using System.Diagnostics;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.Tools;
using Krug.ObjectModel.Statistics;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.Tools.Math;
using Krug.Tools.Expressions;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.Phrase;
using Krug.ObjectModel.Archive;
using Krug.ObjectModel.AlarmsSystemServices;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.ObjectModel.Gates;
using Krug.ObjectModel.Reports;

namespace Gardaria
{
    public sealed class _KrugScriptLoader:MarshalByRefObject,IStandartScript,IValueChangedCallback
    {
        #region Приватные переменные

        private ScriptDescriptor Client;
        private ScriptModule Module;
        /// <summary>
        /// Null when the argument engine returns no bound value for this Guid; both accessors below
        /// check for that.
        /// </summary>
        private BoundValue _Hi;
        private BoundValue _Value_UserName;
        private ObjectModelBrowser browser;

        #endregion

        #region Доступ к атрибутам

        public System.Single Hi
        {
            get
            {
                // Unbound: yields the value of a fresh Float32 AttributeValue rather than
                // throwing.
                if(_Hi==null)
                    return new AttributeValue(AttributeValue.TypeCode.Float32).AsSingle;
                else
                    return _Hi.GetValue().AsSingle;
            }
        }

        public System.String Value_UserName
        {
            set 
            { 
                // A write is ignored while the argument is unbound.
                if(_Value_UserName!=null)
                    _Value_UserName.SetValue(new AttributeValue(value)); 
            }
            get
            {
                if(_Value_UserName==null)
                    return new AttributeValue(AttributeValue.TypeCode.String).AsString;
                else
                    return _Value_UserName.GetValue().AsString;
            }
        }

        private void MySendEvent()
        {
        	try
        	{
        		// Здесь мы посылаем событие
        		ObjectTreeNode node = browser.Node;
				// Nothing is sent when the browsed node's parent is a folder.
				if(!node.Parent.IsFolder)
				{
					string PhenomenName=node.FullName;
					// The message is the user name plus a fixed Russian text saying the upper
					// warning limit changed, e.g. "Pump 1. Изменена верхняя предупредительная
					// граница." for the user name "Pump 1".
					AlarmServiceHelper.SendSimpleEvent(Client, PhenomenName, 3, 500, string.Format("{0}. Изменена верхняя предупредительная граница.", Value_UserName));
				}	
        	}
        	catch(Exception ex)
        	{
        		// Errors are traced here with the time and the script's full name, so they are
        		// handled here rather than in the Warning log of OnAttributeChanged.
        		Trace.WriteLine( string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
        	}
        }
        
        #endregion

        #region Точки входа скрипта
        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module=module;
            this.Client=module.Client as ScriptDescriptor;
            
            _Hi=(Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4"));
            _Value_UserName=(Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179"));
            

            // Subscribes only when the argument is flagged IsStartScript and its bound value
            // exists; each watched change calls OnAttributeChanged.
            if(this.Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi!=null)
                _Hi.Advise(this);
            if(this.Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName!=null)
                _Value_UserName.Advise(this);
            
            // The browser used by MySendEvent is created only here, after the subscriptions.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // Mirrors the load's conditions so that only subscriptions actually made are removed.
            if(this.Module.ArgumentEngine.GetArgument(new Guid("7034db88-d786-4ab4-82a4-8de0937accc4")).IsStartScript && _Hi!=null)
                _Hi.Unadvise(this);
            if(this.Module.ArgumentEngine.GetArgument(new Guid("9681034f-4769-41c5-9e68-7ce1083ff179")).IsStartScript && _Value_UserName!=null)
                _Value_UserName.Unadvise(this);
            
        }
        #endregion

        #region Обработчики событий

        
        /// <summary>
        /// The same event is sent whichever watched value changed; sender is not inspected.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            try
            {
                MySendEvent();
            }
            catch(Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning,0,ex);
            }
        }

        #endregion

        #region Пользовательские переменные и функции




        private void _StartUserCode()
        {
            try
            {
                // If creation fails, browser stays unset and the error is only logged.
                this.browser=ObjectModelBrowser.CreateOnClient(Client);
            }
            catch(Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning,0,ex);
            }
        }

        private void _StopUserCode()
        {
            try
            {

            }
            catch(Exception ex)
            {
                Krug.Tools.Logging.Log.System.TraceData(TraceEventType.Warning,0,ex);
            }
        }
        #endregion
    }
}
