using System;
using System.Linq;


using System.Reflection;
using System.Diagnostics;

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
using Krug.GraphicEngine.Algorithms.Surfaces.Primitives;
using Krug.GraphicEngine.Algorithms.Geometry;
using Krugb2e6b2d5f4774de6a113dadace15ce26;
using Krugc9ec763d9e0c45ddbfcdc7ba2391da46;
using Krugb41b8bbfa33c49af840a70fe18a3b69f;
using Kruge35e00d3f7104c1cbb64ab3c3105b279;
using Krugb999fb3b586a4412b32a139295b03811;
using Krugc69ac4f9e53d4770989279bee028cecf;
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
using System.Reflection.Emit;
using Krug.Tools.Scripting.Arguments;
using Krug.GraphicEngine.Tools.Primitives;
using Krug.ObjectModel.HistoricalService;

namespace Krugb2e6b2d5f4774de6a113dadace15ce26
{
    [Serializable]
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        private Rectangle Client;
        private ScriptModule Module;
        

        [LoaderOptimization(LoaderOptimization.MultiDomainHost)]
        public void _KrugScriptLoad(ScriptModule module)
        {
            Module = module;
            Client = (Rectangle)module.Client;

            
            _StartUserCode();
        }
        
        [LoaderOptimization(LoaderOptimization.MultiDomainHost)]
        public void _Stop()
        {
            _StopUserCode();
            
            
            
        }
        

        [LoaderOptimization(LoaderOptimization.MultiDomainHost)]
        private void _StartUserCode()
        {
            #region ScriptText
            #if Script
            try
            {
                  string TimeStart;
                  Property HistoricalPoint;
                  
                  TimeStart = new DateTime((Module.ParentObject as LineObject).Sections[
            0].From.Time.Ticks + ((TimeSpan)(Module.GetTypedObject<UInt64>(4c3a554a_792f_4ddc_baf0_0c69c2b720b2_Proxy.Value.AsUInt64) / 2)).Ticks).ToString("dd.MM.yyyy-HH:mm:ss.fff");
                  (Client as TextLabel).Text = TimeStart;
                  HistoricalPoint = (Client as TextLabel).AttributesBindings.First()
            .Value as Property;
                  HistoricalPoint.Value.ProvidingRecords += 
            (HistoricalValueProvider sender, ProvidingRecordsEventArgs ea) => 
            {
              if (ea.Type == RecordsType.Before)
                HistoricalPoint.Value.AddHistoricalRecord((Client as TextLabel).Text, ea.LastRecord.Time);
            };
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
