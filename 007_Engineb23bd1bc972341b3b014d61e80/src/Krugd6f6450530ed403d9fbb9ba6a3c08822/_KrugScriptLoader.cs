using System;
using System.Linq;


using System.Reflection;
using System.Diagnostics;
using System.Runtime.InteropServices;

using LogService;
using Krug.Tools;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.ILSerializer;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Core;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Tools;
using Krug.GraphicEngine.Algorithms;
using Krug.GraphicEngine.Algorithms.Surfaces;
using Krug.GraphicEngine.Algorithms.Reactions;
using Krug.GraphicEngine.Algorithms.Reactions.Core;
using Krug.GraphicEngine.Algorithms.Reactions.Primitives;
using Krug2718fc7a0d034bdabdc2c06dfc5bcc12;
using Krugd6f6450530ed403d9fbb9ba6a3c08822;
using Krugb0e2c52b8f174033b11fd9d733eab945;
using Krugb068a442e2de427eae59585f5930080f;
using Krug9f5df93d296b4681aee591ce8f54cdbd;
using Krug12aa62452fcf45f49e8fdc7786d6a66d;
using Krug4d3b4ffd524d40e883eba0e490225785;
using Krugf96a6c78a01e41be8a69dc8fb73f3477;
using Krugd60b7a9d11504d03ae5bd8db3f8f7ed8;
using Krug39970b44d63a4f5f8b9a8c4ec12afc56;
using Krugbe8a9068cc534e82b9fa36b2fc560eaf;
using Krugf1e8a05a080d4e59a05178b2b410ac12;
using Krug6f632c83f26f4f0aa9f1eeb3e9d49bbc;
using Krug8e98330c7d5e4fdf906fb5a9a0019872;
using Krug40884a499c9e4030a50f692aebbab609;
using System.Reflection.Emit;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Logging;

namespace Krugd6f6450530ed403d9fbb9ba6a3c08822
{
    [Serializable]
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private Rectangle Client;
        private ScriptModule Module;
        
        private EventProxy _OnReactionf561ffb9f3b848159f638b8f97f8b024_Proxy;
        private Primitive _primitive;
        private Reaction Reactionf561ffb9f3b848159f638b8f97f8b024;

        private Krug.Tools.Binding.BoundValue _CurrentDrawTime;
        public DateTime CurrentDrawTime
        {
            get { return _CurrentDrawTime == null ? AttributeValue.Default(AttributeValue.TypeCode.DateTime).AsDateTime : _CurrentDrawTime.GetValue().AsDateTime; }
            set { if (_CurrentDrawTime != null) _CurrentDrawTime.SetValue(new AttributeValue(value)); }
        }
        
        [LoaderOptimization(LoaderOptimization.MultiDomainHost)]
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Rectangle)module.Client;

            _CurrentDrawTime = ((ArgumentEngineWithBoundValues)Module.ArgumentEngine).GetBoundValue(new Guid("9d5021a3-35b4-41d2-9aa0-9ac9742bb831")); 

            _OnReactionf561ffb9f3b848159f638b8f97f8b024_Proxy = new EventProxy(OnReactionf561ffb9f3b848159f638b8f97f8b024);
            _primitive = (Primitive)Module.Client.GetEventSourceInstance("_primitive");
            Reactionf561ffb9f3b848159f638b8f97f8b024 = (Reaction)Module.Client.GetEventSourceInstance("Reactionf561ffb9f3b848159f638b8f97f8b024");
            Reactionf561ffb9f3b848159f638b8f97f8b024.ReactionData += _OnReactionf561ffb9f3b848159f638b8f97f8b024_Proxy.OnEvent;

            _StartUserCode();
        }
        
        [LoaderOptimization(LoaderOptimization.MultiDomainHost)]
        public void _Stop()
        {
            _StopUserCode();
            Reactionf561ffb9f3b848159f638b8f97f8b024.ReactionData -= _OnReactionf561ffb9f3b848159f638b8f97f8b024_Proxy.OnEvent;
            
            _OnReactionf561ffb9f3b848159f638b8f97f8b024_Proxy = null;
            _primitive = null;
            Reactionf561ffb9f3b848159f638b8f97f8b024 = null;
        }
        
        [LoaderOptimization(LoaderOptimization.MultiDomainHost)]
        private void OnReactionf561ffb9f3b848159f638b8f97f8b024(Object sender, EventArgs e)
        {
            try
            {
                Rectangle panel = (Rectangle)sender;
                Rectangle hRect;
                if (panel.Children.Any(o => o.Name == "HighlightTime"))
                {
                    hRect = (Rectangle)panel.Children.First(o => o.Name == "HighlightTime");
                }
                else
                {
                    hRect = new Rectangle();
                    hRect.Left = 0;
                    hRect.Top = 0;
                    hRect.Width = 1;
                    hRect.Height = panel.Height;
                    hRect.Layer = panel.Layer;
                    hRect.Fill = new Krug.GraphicEngine.Core.Solid(new Color(Color.Modes.Name, System.Drawing.Color.Red));
                    hRect.Visible = false;
                    hRect.Name = "HighlightTime";
                    panel.Children.Add(hRect);
                }
                if (CurrentDrawTime == new DateTime(1900, 1, 1))
                {
                    hRect.Visible = false;
                }
                else
                {
                    hRect.Visible = true;
                    double time = (CurrentDrawTime - panel.StartJournalTime).TotalSeconds;
                    double sTime = (panel.ViewEnd - panel.ViewStart).TotalSeconds;
                    double arg = time / sTime;
                    hRect.Left = (int)(arg * panel.Width);
                }
            }
            catch(Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning,0, ex);
            }
        }
        
        

        [LoaderOptimization(LoaderOptimization.MultiDomainHost)]
        private void _StartUserCode()
        {
            #region ScriptText
            #if Script
            try
            {
                  
                  //ClientScript
            }
            catch(Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning,0, ex);
            }
            #endif
            #endregion
        }
        
        [LoaderOptimization(LoaderOptimization.MultiDomainHost)]
        private void _StopUserCode()
        {
            #region ScriptText
            #if Script
            try
            {
                    //ClientScript 
            }
            catch (Exception ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, ex);
            }
            #endif
            #endregion
        }
    }
}
