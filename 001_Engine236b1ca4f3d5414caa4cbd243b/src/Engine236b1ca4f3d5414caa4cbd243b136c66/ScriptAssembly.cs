/*
 * Maps each string key to a delegate that builds a new _KrugScriptLoader from the namespace with
 * the same name. There are seven keys, and calling a delegate twice gives two separate instances.
 * A caller picks a module by its key and calls the factory to get the loader back as object.
 */
using System.Collections.Generic;
using Krug.Tools;

namespace Engine236b1ca4f3d5414caa4cbd243b136c66 {
 public static class ScriptAssembly
 {
   /// <summary>
   /// readonly fixes only the field reference, so entries can still be added, removed or replaced
   /// at run time. A duplicate key in this initializer would throw when the class is first
   /// initialized.
   /// </summary>
   public static readonly Dictionary<string, CreateAction<object>> ModuleFactories = new Dictionary<string, CreateAction<object>> {
     {"Krugab801d2b814e4c9687f31859a5850d8b", 
       delegate {
         return new Krugab801d2b814e4c9687f31859a5850d8b._KrugScriptLoader();
       }
     }
     ,
     {"Krug4f872ec00d08419b88b335e214ecfb15", 
       delegate {
         return new Krug4f872ec00d08419b88b335e214ecfb15._KrugScriptLoader();
       }
     }
     ,
     {"Krug54281598fbb54c3798986aa4f526a76d", 
       delegate {
         return new Krug54281598fbb54c3798986aa4f526a76d._KrugScriptLoader();
       }
     }
     ,
     {"Krug69be8e359c064fe884fe54b634f0105b", 
       delegate {
         return new Krug69be8e359c064fe884fe54b634f0105b._KrugScriptLoader();
       }
     }
     ,
     {"Krug3d4935fa6a304d49a122d3cdff9a95ba", 
       delegate {
         return new Krug3d4935fa6a304d49a122d3cdff9a95ba._KrugScriptLoader();
       }
     }
     ,
     {"Krugfa495043686b4d01b8a88e363f007adb", 
       delegate {
         return new Krugfa495043686b4d01b8a88e363f007adb._KrugScriptLoader();
       }
     }
     ,
     {"Krug17f86f33f87f490a86be6d96048fe551", 
       delegate {
         return new Krug17f86f33f87f490a86be6d96048fe551._KrugScriptLoader();
       }
     }
   }
   ;
 }
}
