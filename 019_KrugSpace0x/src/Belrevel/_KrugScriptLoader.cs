/*
 * Sends an alarm-service event naming the browsed node whenever a watched bound value changes,
 * with a message that the upper pre-emergency limit was changed. The host calls _KrugScriptLoad,
 * which looks up both bound values by argument Guid, subscribes this object to those whose
 * argument is flagged IsStartScript, and then creates the object model browser. Each change
 * notification runs OnAttributeChanged, which calls MySendEvent to read the browser's node and
 * send the event. _Stop runs _StopUserCode and then removes the same subscriptions under the same
 * conditions.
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

namespace Belrevel
{
    public sealed class _KrugScriptLoader:MarshalByRefObject,IStandartScript,IValueChangedCallback
    {
        #region Приватные переменные

        private ScriptDescriptor Client;
        private ScriptModule Module;
        /// <summary>
        /// Null when the argument engine has no bound value for this Guid; every accessor checks
        /// for that.
        /// </summary>
        private BoundValue _HiHi;
        private BoundValue _Value_UserName;
        private ObjectModelBrowser browser;

        #endregion

        #region Доступ к атрибутам

        public System.Single HiHi
        {
            set 
            { 
                // Writes are dropped silently while the argument is unbound.
                if(_HiHi!=null)
                    _HiHi.SetValue(new AttributeValue(value)); 
            }
            get
            {
                // Unbound: returns whatever a fresh Float32 AttributeValue yields instead of
                // throwing.
                if(_HiHi==null)
                    return new AttributeValue(AttributeValue.TypeCode.Float32).AsSingle;
                else
                    return _HiHi.GetValue().AsSingle;
            }
        }

        public System.String Value_UserName
        {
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
				// The event goes out only when the browsed node's parent is not a folder;
				// otherwise nothing is sent.
				if(!node.Parent.IsFolder)
				{
					string PhenomenName=node.FullName;
					// The message is the user name followed by a fixed Russian text saying the
					// upper pre-emergency limit changed, e.g. "Pump 1. Изменена верхняя
					// предаварийная граница." when Value_UserName is "Pump 1".
					AlarmServiceHelper.SendSimpleEvent(Client, PhenomenName, 3, 500, string.Format("{0}. Изменена верхняя предаварийная граница.", Value_UserName));
				}	
        	}
        	catch(Exception ex)
        	{
        		// The failure is traced here with the time and the script's full name, so it is
        		// handled here rather than in OnAttributeChanged's Warning log.
        		Trace.WriteLine( string.Format("{0} - {1}::{2}", DateTime.Now, Client.FullName, ex.Message));
        	}
        }
        
        #endregion

        #region Точки входа скрипта
        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module=module;
            this.Client=module.Client as ScriptDescriptor;
            
            _HiHi=(Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1"));
            _Value_UserName=(Module.ArgumentEngine as ArgumentEngineWithBoundValues).GetBoundValue(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f"));
            

            // A value is watched only if its argument is flagged IsStartScript and it is bound; a
            // change to any watched value calls OnAttributeChanged.
            if(this.Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi!=null)
                _HiHi.Advise(this);
            if(this.Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName!=null)
                _Value_UserName.Advise(this);
            
            // Runs after the subscriptions, so browser is assigned only at this point.
            _StartUserCode();
        }

        public void _Stop()
        {
            _StopUserCode();
            // Same conditions as in the load, so only subscriptions that were made are removed.
            if(this.Module.ArgumentEngine.GetArgument(new Guid("1ac45af6-b9c8-480a-8bc1-fbf524c43be1")).IsStartScript && _HiHi!=null)
                _HiHi.Unadvise(this);
            if(this.Module.ArgumentEngine.GetArgument(new Guid("a80c582c-e70d-4792-88a2-97ddd46dfa0f")).IsStartScript && _Value_UserName!=null)
                _Value_UserName.Unadvise(this);
            
        }
        #endregion

        #region Обработчики событий

        
        /// <summary>
        /// Sends the same event whichever watched value changed; sender is not examined.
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
                // A failure leaves browser unset and is only logged; loading still finishes.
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
