using System;
using System.Windows.Forms;
using System.Diagnostics;
using Krug.Tools;

using Krug.Tools.Logging;
using Krug.Tools.Scripting;
using Krug.Tools.Scripting.EventsBasedScripting;
using Krug.Tools.Scripting.Arguments;
using Krug.Tools.Binding;
using Krug.TypeEditor;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Algorithms.Reactions;

namespace Krug32b159ed6e7144caa9f37a92953153de
{
    /// <summary>
    /// Загрузчик для скрипта. Не удалять никогда!!! 
    /// </summary>
    public sealed class _KrugScriptLoader : MarshalByRefObject, IStandartScript
    {
        /// <summary>
        /// Ссылка на примитив, к которому привязан скрипт.
        /// </summary>
        private Krug.GraphicEngine.Mnemoscheme Client;
        /// <summary>
        /// Провайдер для доступа к аргументам скрипта.
        /// </summary>
        private Krug.Tools.Scripting.ScriptModule Module;
        /// <summary>
        /// The screen script binds no arguments or events and only holds the screen primitive.
        /// </summary>
        private Krug.GraphicEngine.Mnemoscheme _primitive;
        /// <summary>
        /// Точка начала работы скриптового модуля.
        /// Метод вызывается после загрузки XML-описания базовой схемы,
        /// регистрации примитива.
        /// </summary>
        /// <param name="module"></param>
        public void _KrugScriptLoad(ScriptModule module)
        {
            this.Module = module;
            this.Client = (Krug.GraphicEngine.Mnemoscheme)module.Client;
            // Fetched by the name "_primitive", which the screen description must provide for the
            // cast to succeed.
            _primitive = (Krug.GraphicEngine.Mnemoscheme)Module.Client.GetEventSourceInstance("_primitive");
            // User start code runs after the primitive is fetched.
            _StartUserCode();
        }
        /// <summary>
        /// Действия при остановке клиента.
        /// </summary>
        public void _Stop()
        {
            // User stop code runs before the primitive reference is cleared.
            _StopUserCode();
            _primitive = null;
        }
        /// <summary>
        /// Действия при запуске клиента
        /// </summary>
        private void _StartUserCode()
        {
            try
            {
            }
            catch (Exception Ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, Ex);
            }
        }
        /// <summary>
        /// Действия при остановке клиента
        /// </summary>
        private void _StopUserCode()
        {
            try
            {
            }
            catch (Exception Ex)
            {
                Log.System.TraceData(TraceEventType.Warning, 0, Ex);
            }
        }
    }
}
