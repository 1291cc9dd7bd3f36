/*
 * Sends a text alarm-service event for the script's tree node on every change of an advised
 * argument, with the message built from Value_UserName. Load binds two arguments by GUID and
 * subscribes to those flagged IsStartScript. The start hook then creates the ObjectModelBrowser
 * that MySendEvent later uses to find the node. _Stop runs the stop hook and unsubscribes under
 * the same conditions.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Krug.ObjectModel.ObjectTypes;
using Krug.ObjectModel.Attributes;
using Krug.ObjectModel.Conditions;
using Krug.ObjectModel.ClientObjectLibrary;
using Krug.ObjectModel.Scripts;
using Krug.ObjectModel;
using Krug.ObjectModel.Trees;
using Krug.ObjectModel.ProjectManaging;
using Krug.ObjectModel.ScriptManaging;
using Krug.ObjectModel.AlarmServiceInterfaces;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Logging;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.ObjectModel.Reports;


namespace Krugea362431d0044261910e811d8a8dcae4
{
	public sealed class _KrugScriptLoader: MarshalByRefObject, IValueChangedCallback, IStandartScript
	{

		ScriptDescriptor Client;
		Krug.Tools.Scripting.ScriptModule Module;

        /// <summary>
        /// Bindings that may be null after load. Their getters then return a new typed
        /// AttributeValue, and the setter ignores writes.
        /// </summary>
        private BoundValue _Value_UserName;
        private BoundValue _Description;


        public string Value_UserName
        {
            get
            { if (_Value_UserName == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Value_UserName.GetValue().AsString; }
            set
            { if (_Value_UserName != null) _Value_UserName.SetValue(new AttributeValue(value)); }
        }

        public string Description
        {
            get
            { if (_Description == null) return new AttributeValue(AttributeValue.TypeCode.String).AsString; else return _Description.GetValue().AsString; }
        }

        /// <summary>
        /// Created once in _StartUserCode and read on each event. If creation threw, it stays null,
        /// and each send fails into the catch in MySendEvent.
        /// </summary>
        private ObjectModelBrowser browser; 
        

		/// <summary>
		/// Finds the node through the browser rather than through the descriptor's owners, and
		/// checks the folder flag on node.Parent.
		/// </summary>
		private void MySendEvent()
        {
            try
            {
                ObjectTreeNode node = browser.Node;
                if (!node.Parent.IsFolder)
                {
                    string front = node.FullName;

                    // Passes front as is, with the fixed numbers 3 and 500. The message is
                    // Value_UserName followed by fixed text; Description itself is not included.
                    AlarmServiceHelper.SendSimpleEvent(Client, front,
                        3, 500, string.Format("{0}. Изменено описание параметра.", Value_UserName));
                    
                }
            }
            catch (Exception e)
            {
                // Writes the timestamp, the script's full name and the exception message to Trace.
                Trace.WriteLine(string.Format("{0} - {1}::{2}", DateTime.Now,
                    Client.FullName, e.Message));
            }
        }


        /// <summary>
        /// Module and Client are set first because the lookups below and MySendEvent use them.
        /// </summary>
        public void _KrugScriptLoad(Krug.Tools.Scripting.ScriptModule module)
        {
			Module = module;
			Client = (ScriptDescriptor)module.Client;

            _Value_UserName = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4"));
            _Description = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228"));

            // Only IsStartScript arguments with a non-null binding are subscribed.
            if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Advise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
                _Description.Advise(this);

            _StartUserCode();
        }


        /// <summary>
        /// Runs the stop hook, then unsubscribes under the same condition that was used to
        /// subscribe.
        /// </summary>
        public void _Stop()
        {
            _StopUserCode();

            if (Module.ArgumentEngine.GetArgument(new Guid("91f80792-ed64-40f9-aefc-a3bb637a60a4")).IsStartScript && _Value_UserName != null)
                _Value_UserName.Unadvise(this);
            if (Module.ArgumentEngine.GetArgument(new Guid("10f9d2b5-4670-4a44-aa7d-952f98cb6228")).IsStartScript && _Description != null)
                _Description.Unadvise(this);
        }


        void _StartUserCode()
        {
            //Эта процедура вызывается при запуске скрипта. Здесь нужно разместить код, 
            //который необходимо выполнить только один раз, при загрузке, 
            //например, установку начальных значений и подобные операции.
			try
			{
                // Must succeed before any event can be sent. A failure is logged as a warning and
                // leaves browser null.
                browser = ObjectModelBrowser.CreateOnClient(Client);
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
        }

        void _StopUserCode()
        {
            //Эта процедура вызывается при остановке скрипта. Здесь необходимо 
            // разместить код, который нужно выполнить перед тем, 
            // как скрипт прекратит работу.
			try
			{
			}
			catch (Exception e)
			{
				Log.System.TraceData(TraceEventType.Warning, 0, e);
			}
        }
        


        /// <summary>
        /// Any advised change, including a change of Value_UserName itself, sends the same kind of
        /// event.
        /// </summary>
        public void OnAttributeChanged(BoundValue sender)
        {
            //Этот метод вызывается всякий раз при изменении 
            //заданного атрибута. Также необходимо определить 
            //параметр, изменение которого запускает скрипт, 
            //в режиме IsStartScript (смотри Параметры Скрипта).
			try
			{
                MySendEvent();
			}
			catch (Exception e)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, e);;
			}
		}
    }
}
