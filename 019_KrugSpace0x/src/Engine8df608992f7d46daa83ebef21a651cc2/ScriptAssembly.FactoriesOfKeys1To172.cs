using Krug.ObjectModel;

namespace Engine8df608992f7d46daa83ebef21a651cc2
{
   public static partial class ScriptAssembly  
   {        
        /// <summary>
        /// Each method here builds one new _KrugScriptLoader on every call and keeps no reference
        /// to it, so two calls give two separate instances. Any caching or sharing has to happen in
        /// the caller.
        /// </summary>
        private static object CreateKrug7e232b20026a4d06874b1f37e91d42f7() { return new Krug7e232b20026a4d06874b1f37e91d42f7._KrugScriptLoader(); }
        /// <summary>
        /// Every factory returns object, so the compiler checks nothing about what the caller gets
        /// back. If a caller casts the result to a shared loader type and one of these classes does
        /// not derive from or implement it, the error shows up only at run time as an
        /// InvalidCastException, never at build time.
        /// </summary>
        private static object CreateKruga2abf8a68d6b45d1915d824729c6571d() { return new Kruga2abf8a68d6b45d1915d824729c6571d._KrugScriptLoader(); }
        /// <summary>
        /// The result is never null, because a new expression on a class either yields a fresh
        /// object or throws. Nothing here catches anything, so an exception from a loader's
        /// constructor passes straight through to whoever called the factory.
        /// </summary>
        private static object CreateKrug731264879e7c41c395fc502e26bcd205() { return new Krug731264879e7c41c395fc502e26bcd205._KrugScriptLoader(); }
        private static object CreateKrug15948bf943294543ac701b63cf87b4c4() { return new Krug15948bf943294543ac701b63cf87b4c4._KrugScriptLoader(); }
        private static object CreateKruga88e52509658407faab42407c80f1998() { return new Kruga88e52509658407faab42407c80f1998._KrugScriptLoader(); }
        private static object CreateKrug6041bd9fdbbb4c1e9af7c0d5cf8fb875() { return new Krug6041bd9fdbbb4c1e9af7c0d5cf8fb875._KrugScriptLoader(); }
        private static object CreateKrug6615509962a04b1aab81ae1bd3361bee() { return new Krug6615509962a04b1aab81ae1bd3361bee._KrugScriptLoader(); }
        private static object CreateKruge365d1eeffb44b27a8234cf71e1e3d25() { return new Kruge365d1eeffb44b27a8234cf71e1e3d25._KrugScriptLoader(); }
        private static object CreateKrug6f64e65377df41e9a8df6b84d6667de3() { return new Krug6f64e65377df41e9a8df6b84d6667de3._KrugScriptLoader(); }
        private static object CreateKrug52ea1ce58451431589f451e66eb20598() { return new Krug52ea1ce58451431589f451e66eb20598._KrugScriptLoader(); }
        private static object CreateKrug572db1cd3c8a4c14b70ed5ac6b8c0b34() { return new Krug572db1cd3c8a4c14b70ed5ac6b8c0b34._KrugScriptLoader(); }
        private static object CreateKrugb28d2372908e4085b716681a6f1a39fd() { return new Krugb28d2372908e4085b716681a6f1a39fd._KrugScriptLoader(); }
        private static object CreateKrug6851004e5a604e8a93d999e0e2afe7bc() { return new Krug6851004e5a604e8a93d999e0e2afe7bc._KrugScriptLoader(); }
        private static object CreateKrug02d38427224d4eb48147ac3db01d685b() { return new Krug02d38427224d4eb48147ac3db01d685b._KrugScriptLoader(); }
        private static object CreateKrug51ac969c26e14b5a9e6fe26aed134807() { return new Krug51ac969c26e14b5a9e6fe26aed134807._KrugScriptLoader(); }
        private static object CreateKrug09a34f751afe4ea28ed03d80bc36137f() { return new Krug09a34f751afe4ea28ed03d80bc36137f._KrugScriptLoader(); }
        private static object CreateKrug64680c91b0fa41cc99c5bebcd9307a17() { return new Krug64680c91b0fa41cc99c5bebcd9307a17._KrugScriptLoader(); }
        /// <summary>
        /// Each name is Create followed by the last segment of the qualifier it builds. For
        /// example, CreateIxrera builds Ixrera._KrugScriptLoader, and
        /// CreateKrug70121c76d2604cd08560931f4141103d builds
        /// Krug70121c76d2604cd08560931f4141103d._KrugScriptLoader. Every factory in this part keeps
        /// that pairing, so a search for a loader's qualifier also finds its factory.
        /// </summary>
        private static object CreateIxrera() { return new Ixrera._KrugScriptLoader(); }
        private static object CreateDalnovo() { return new Dalnovo._KrugScriptLoader(); }
        private static object CreateZentatro() { return new Zentatro._KrugScriptLoader(); }
        private static object CreateGalratra() { return new Galratra._KrugScriptLoader(); }
        /// <summary>
        /// The method names run on in two-letter order from pz to qa. Only the namespace in the
        /// body says which loader a method builds.
        /// </summary>
        private static object CreateObrelix() { return new Obrelix._KrugScriptLoader(); }
        /// <summary>
        /// Each loader needs a constructor that takes no arguments and that ScriptAssembly can
        /// reach. If any loader's constructor gains a required parameter or becomes private, this
        /// whole file stops compiling, not only that one method.
        /// </summary>
        private static object CreateRalvidex() { return new Ralvidex._KrugScriptLoader(); }
        /// <summary>
        /// Being private, these factories can be called only from declarations of ScriptAssembly,
        /// which includes its other partial parts, or by reflection. The compiler checks a rename
        /// only for direct calls, not for a method looked up by its name as a string.
        /// </summary>
        private static object CreateKrug70121c76d2604cd08560931f4141103d() { return new Krug70121c76d2604cd08560931f4141103d._KrugScriptLoader(); }
        private static object CreateKrugc59e97e9d5ad48c98ba5ac1f101ed238() { return new Krugc59e97e9d5ad48c98ba5ac1f101ed238._KrugScriptLoader(); }
        private static object CreateKrug8d3328ec9b76462b939ce291ab23980a() { return new Krug8d3328ec9b76462b939ce291ab23980a._KrugScriptLoader(); }
        private static object CreateTeltalin() { return new Teltalin._KrugScriptLoader(); }
        private static object CreateDalnorel() { return new Dalnorel._KrugScriptLoader(); }
        private static object CreateSelletro() { return new Selletro._KrugScriptLoader(); }
        private static object CreateSysarel() { return new Sysarel._KrugScriptLoader(); }
        private static object CreateBrivitix() { return new Brivitix._KrugScriptLoader(); }
        private static object CreateTelsano() { return new Telsano._KrugScriptLoader(); }
        private static object CreateEvvevo() { return new Evvevo._KrugScriptLoader(); }
        private static object CreateCyvobex() { return new Cyvobex._KrugScriptLoader(); }
        private static object CreateBelrabex() { return new Belrabex._KrugScriptLoader(); }
        private static object CreateKruge49d698174914f89a230a4d3061fb809() { return new Kruge49d698174914f89a230a4d3061fb809._KrugScriptLoader(); }
        private static object CreateKrug602b39cc26d043c1828990acba6fedce() { return new Krug602b39cc26d043c1828990acba6fedce._KrugScriptLoader(); }
        private static object CreateKrug78453a1c87ae4a4c88629b138778bbee() { return new Krug78453a1c87ae4a4c88629b138778bbee._KrugScriptLoader(); }
        private static object CreateKrugd0c65a52131941e782ebd81a1a03eec6() { return new Krugd0c65a52131941e782ebd81a1a03eec6._KrugScriptLoader(); }
        private static object CreateKrug735b85f2b5d145a3a987412c1077f58b() { return new Krug735b85f2b5d145a3a987412c1077f58b._KrugScriptLoader(); }
        private static object CreateKrug51ee07024c0d4843839a33b4a266f64e() { return new Krug51ee07024c0d4843839a33b4a266f64e._KrugScriptLoader(); }
        private static object CreateKrug6ee2704c64894b55822e2043d2226e67() { return new Krug6ee2704c64894b55822e2043d2226e67._KrugScriptLoader(); }
        private static object CreateKrug010933f0e7a645d086faed3caa4fbfa9() { return new Krug010933f0e7a645d086faed3caa4fbfa9._KrugScriptLoader(); }
        private static object CreateKrug8ba5064ffe4f457e9aad56abee82a3cf() { return new Krug8ba5064ffe4f457e9aad56abee82a3cf._KrugScriptLoader(); }
        private static object CreateKrug0a54ce52b52e4b08bacb3885c64eb0b0() { return new Krug0a54ce52b52e4b08bacb3885c64eb0b0._KrugScriptLoader(); }
        private static object CreateKrug773e7c377f154209888b36fb05427a11() { return new Krug773e7c377f154209888b36fb05427a11._KrugScriptLoader(); }
        private static object CreateKrugfe4d8bb0804d4876867091eecfa2465a() { return new Krugfe4d8bb0804d4876867091eecfa2465a._KrugScriptLoader(); }
        /// <summary>
        /// A method's name carries no link to the namespace it constructs. To trace a loader, read
        /// the body, not the name.
        /// </summary>
        private static object CreateKrug7a0d9e97894a4716b2627115eeb1792e() { return new Krug7a0d9e97894a4716b2627115eeb1792e._KrugScriptLoader(); }
        /// <summary>
        /// A bare qualifier such as Krugf573500b5cbe41dca75ded932688100d is looked up from inside
        /// Engine8df608992f7d46daa83ebef21a651cc2 outward to the global namespace. The using
        /// directive for Krug.ObjectModel brings in only that namespace's own types, not namespaces
        /// nested inside it, so a loader placed under Krug.ObjectModel.X is not found as X.
        /// </summary>
        private static object CreateKrugf573500b5cbe41dca75ded932688100d() { return new Krugf573500b5cbe41dca75ded932688100d._KrugScriptLoader(); }
        private static object CreateKrug2093cea2842e4c77a630ac6334f7c54b() { return new Krug2093cea2842e4c77a630ac6334f7c54b._KrugScriptLoader(); }
        private static object CreateKruge754fd09d17346fbb0304bb5a129fbfe() { return new Kruge754fd09d17346fbb0304bb5a129fbfe._KrugScriptLoader(); }
        private static object CreateKrug77515d63fbe5493a85cb9dad3a49b868() { return new Krug77515d63fbe5493a85cb9dad3a49b868._KrugScriptLoader(); }
        private static object CreateKrug3222ba082846414bbbbea3c5f831c64e() { return new Krug3222ba082846414bbbbea3c5f831c64e._KrugScriptLoader(); }
        private static object CreateKrug168b232fee19492c90fb293238ec35cf() { return new Krug168b232fee19492c90fb293238ec35cf._KrugScriptLoader(); }
        private static object CreatePeltavex() { return new Peltavex._KrugScriptLoader(); }
        private static object CreatePrirator() { return new Prirator._KrugScriptLoader(); }
        private static object CreateIxmefen() { return new Ixmefen._KrugScriptLoader(); }
        private static object CreateFennovia() { return new Fennovia._KrugScriptLoader(); }
        private static object CreateMellevia() { return new Mellevia._KrugScriptLoader(); }
        private static object CreateKrug47c22228bcce40ef8a84db9580407c10() { return new Krug47c22228bcce40ef8a84db9580407c10._KrugScriptLoader(); }
        private static object CreateKrug4ad899aaa6dd4ae58b0578994841e4dc() { return new Krug4ad899aaa6dd4ae58b0578994841e4dc._KrugScriptLoader(); }
        private static object CreateKrug2647b91f94b34964ac8d66f368c2dd34() { return new Krug2647b91f94b34964ac8d66f368c2dd34._KrugScriptLoader(); }
        private static object CreateKrugcb1074680ef042e9b52343cd9ffd66e3() { return new Krugcb1074680ef042e9b52343cd9ffd66e3._KrugScriptLoader(); }
        private static object CreateKrugdf6efce76e364de9b7b2e1649ac5e8d5() { return new Krugdf6efce76e364de9b7b2e1649ac5e8d5._KrugScriptLoader(); }
        private static object CreateKrug833b05c7f54046fb8cae81081a85f694() { return new Krug833b05c7f54046fb8cae81081a85f694._KrugScriptLoader(); }
        /// <summary>
        /// Declaration order has no effect on what any factory returns, so these lines may be
        /// regrouped or sorted without changing behaviour.
        /// </summary>
        private static object CreateLanroza() { return new Lanroza._KrugScriptLoader(); }
        private static object CreateCybezo() { return new Cybezo._KrugScriptLoader(); }
        private static object CreateZalmeria() { return new Zalmeria._KrugScriptLoader(); }
        private static object CreateTellelin() { return new Tellelin._KrugScriptLoader(); }
        private static object CreateBelrilio() { return new Belrilio._KrugScriptLoader(); }
        private static object CreateMelviria() { return new Melviria._KrugScriptLoader(); }
        private static object CreateBraritor() { return new Braritor._KrugScriptLoader(); }
        private static object CreateWelrevia() { return new Welrevia._KrugScriptLoader(); }
        /// <summary>
        /// Moving a namespace from one method to another changes which loader that method returns
        /// while the name stays the same.
        /// </summary>
        private static object CreateObsavan() { return new Obsavan._KrugScriptLoader(); }
        /// <summary>
        /// Two factories may build the same loader and still compile, but two with the same name
        /// cannot, since none of them takes a parameter and so none can overload another. A copied
        /// line needs both a new method name and a new qualifier.
        /// </summary>
        private static object CreateRendano() { return new Rendano._KrugScriptLoader(); }
        private static object CreateLordanor() { return new Lordanor._KrugScriptLoader(); }
        private static object CreateMibenor() { return new Mibenor._KrugScriptLoader(); }
        private static object CreateKrugdb7f46238a6f456d812f7e74f8f68483() { return new Krugdb7f46238a6f456d812f7e74f8f68483._KrugScriptLoader(); }
        private static object CreateKrugba8064ad5134439694472480cd359063() { return new Krugba8064ad5134439694472480cd359063._KrugScriptLoader(); }
        private static object CreateKrug972c0f277bc2421e8828e73f729551f7() { return new Krug972c0f277bc2421e8828e73f729551f7._KrugScriptLoader(); }
        private static object CreateKrug0de59cb39c154952a5923dabebe8880a() { return new Krug0de59cb39c154952a5923dabebe8880a._KrugScriptLoader(); }
        private static object CreateKrugd556bd5860b64971b71ff101a1a11ea4() { return new Krugd556bd5860b64971b71ff101a1a11ea4._KrugScriptLoader(); }
        private static object CreateKrugb72c2ef4fd8b4ee392a523bc0b79e7d2() { return new Krugb72c2ef4fd8b4ee392a523bc0b79e7d2._KrugScriptLoader(); }
        private static object CreateKrugdeaef07ccf524573a010a00170ca2112() { return new Krugdeaef07ccf524573a010a00170ca2112._KrugScriptLoader(); }
        private static object CreateKrug03cec678509e42dea7dc9471141e0ec4() { return new Krug03cec678509e42dea7dc9471141e0ec4._KrugScriptLoader(); }
        private static object CreateKrug6a2f65ce2fa44c808736639b0e366fd5() { return new Krug6a2f65ce2fa44c808736639b0e366fd5._KrugScriptLoader(); }
        private static object CreateKrug9b22691b8a6947d3aa8426fde7ec375f() { return new Krug9b22691b8a6947d3aa8426fde7ec375f._KrugScriptLoader(); }
        private static object CreateKrug535bfd54deb74ffa9713e8ccc2385047() { return new Krug535bfd54deb74ffa9713e8ccc2385047._KrugScriptLoader(); }
        private static object CreateKrug7a4820185aba47c090a01542ca4cca3f() { return new Krug7a4820185aba47c090a01542ca4cca3f._KrugScriptLoader(); }
        private static object CreateKruge0ae9f27acf24ae19edddf9fc9f73f0b() { return new Kruge0ae9f27acf24ae19edddf9fc9f73f0b._KrugScriptLoader(); }
        private static object CreateKrugb244e33daf984b389c0c2cbda8888b80() { return new Krugb244e33daf984b389c0c2cbda8888b80._KrugScriptLoader(); }
        private static object CreateBrinotix() { return new Brinotix._KrugScriptLoader(); }
        private static object CreateCalvatra() { return new Calvatra._KrugScriptLoader(); }
        private static object CreateValnetro() { return new Valnetro._KrugScriptLoader(); }
        private static object CreateTorvoto() { return new Torvoto._KrugScriptLoader(); }
        private static object CreateDorrotor() { return new Dorrotor._KrugScriptLoader(); }
        private static object CreateQuarevia() { return new Quarevia._KrugScriptLoader(); }
        /// <summary>
        /// This is the only factory here that writes a leading _KrugSpace0x qualifier. C# resolves
        /// the first name of a dotted path by searching the enclosing namespaces outward and then
        /// the using directives. Cutting the prefix down to a bare Drarotra would let that search
        /// bind to whatever Drarotra it reaches first, which need not be the one bound now. The
        /// method name still follows the usual rule and uses only the last segment.
        /// </summary>
        private static object CreateDrarotra() { return new _KrugSpace0x.Drarotra._KrugScriptLoader(); }
        private static object CreateTorbenor() { return new Torbenor._KrugScriptLoader(); }
        /// <summary>
        /// A missing or renamed loader namespace breaks the whole partial class at compile time,
        /// not just this one method.
        /// </summary>
        private static object CreateEvritra() { return new Evritra._KrugScriptLoader(); }
        /// <summary>
        /// No field is read or written in this file, so calls from several threads at once share
        /// nothing through these methods. Any shared state reached during a call comes from inside
        /// the loader constructors.
        /// </summary>
        private static object CreateKrugdb8dc104886a464389e6f918a5390156() { return new Krugdb8dc104886a464389e6f918a5390156._KrugScriptLoader(); }
        private static object CreateKrug2a136b270bdb4d3080a5e0f0dc39e49d() { return new Krug2a136b270bdb4d3080a5e0f0dc39e49d._KrugScriptLoader(); }
        private static object CreateKruga1b8683f46f94ceda47c22e5ff985f8a() { return new Kruga1b8683f46f94ceda47c22e5ff985f8a._KrugScriptLoader(); }
        private static object CreateKrug83d4823a2ae1408fbe5f73facc6fd24e() { return new Krug83d4823a2ae1408fbe5f73facc6fd24e._KrugScriptLoader(); }
        private static object CreateValletec() { return new Valletec._KrugScriptLoader(); }
        private static object CreateMibevo() { return new Mibevo._KrugScriptLoader(); }
        private static object CreateFenvinex() { return new Fenvinex._KrugScriptLoader(); }
        private static object CreatePrivefen() { return new Privefen._KrugScriptLoader(); }
        private static object CreateFenbetia() { return new Fenbetia._KrugScriptLoader(); }
        private static object CreateKrug447a59a6fea943be9073d88637c14e34() { return new Krug447a59a6fea943be9073d88637c14e34._KrugScriptLoader(); }
        private static object CreateKrug9ba5842cdf574b8d96146c4acd7dd90b() { return new Krug9ba5842cdf574b8d96146c4acd7dd90b._KrugScriptLoader(); }
        private static object CreateKrug518b9fbfc81f4c58bf8b55f39f253092() { return new Krug518b9fbfc81f4c58bf8b55f39f253092._KrugScriptLoader(); }
        private static object CreateKrugcc2952756c7049cd902e1fc5bc0388ad() { return new Krugcc2952756c7049cd902e1fc5bc0388ad._KrugScriptLoader(); }
        private static object CreateCalnenix() { return new Calnenix._KrugScriptLoader(); }
        private static object CreateBritelix() { return new Britelix._KrugScriptLoader(); }
        private static object CreateCysarel() { return new Cysarel._KrugScriptLoader(); }
        private static object CreateGarnovex() { return new Garnovex._KrugScriptLoader(); }
        private static object CreateWelrirex() { return new Welrirex._KrugScriptLoader(); }
        private static object CreateKrugef12fb4684e748e7a0dc3ab1a3c9ae88() { return new Krugef12fb4684e748e7a0dc3ab1a3c9ae88._KrugScriptLoader(); }
        private static object CreateKrug7f01df10ef7c49bcb4298ad42025b7a2() { return new Krug7f01df10ef7c49bcb4298ad42025b7a2._KrugScriptLoader(); }
        private static object CreateKrugf1008abcbd3442569bcf9758793c317e() { return new Krugf1008abcbd3442569bcf9758793c317e._KrugScriptLoader(); }
        private static object CreateKrug9ff04c0848dd48ffac71f410fe0163ec() { return new Krug9ff04c0848dd48ffac71f410fe0163ec._KrugScriptLoader(); }
        private static object CreateKrug5a9d0446ef774faf9dd8d72b5bd17afd() { return new Krug5a9d0446ef774faf9dd8d72b5bd17afd._KrugScriptLoader(); }
        private static object CreateKrug1e3092fa1d084e62b6c9b2ed63dcaae0() { return new Krug1e3092fa1d084e62b6c9b2ed63dcaae0._KrugScriptLoader(); }
        private static object CreateKrug2a4869e342554828ac5a76cb1a93f068() { return new Krug2a4869e342554828ac5a76cb1a93f068._KrugScriptLoader(); }
        /// <summary>
        /// Deleting a method removes that loader's factory from the class, and the remaining
        /// methods are unaffected.
        /// </summary>
        private static object CreateKrug38c9dc486877487fb3c9cd16f7f36c34() { return new Krug38c9dc486877487fb3c9cd16f7f36c34._KrugScriptLoader(); }
        /// <summary>
        /// Qualifiers here come in two shapes, Krug followed by 32 hex digits and plain words, and
        /// both follow the same pattern. The Krug prefix is part of the qualifier and stays in the
        /// method name. Dropping it from either side breaks the pairing.
        /// </summary>
        private static object CreateKrug0017dacafdd34f65bb43e6331f8043f0() { return new Krug0017dacafdd34f65bb43e6331f8043f0._KrugScriptLoader(); }
        private static object CreateRalrevan() { return new Ralrevan._KrugScriptLoader(); }
        private static object CreateSybemex() { return new Sybemex._KrugScriptLoader(); }
        private static object CreateCalnefen() { return new Calnefen._KrugScriptLoader(); }
        private static object CreateEvdenor() { return new Evdenor._KrugScriptLoader(); }
        private static object CreateKrug56312f39d0bd40bea7a0089a53e6da62() { return new Krug56312f39d0bd40bea7a0089a53e6da62._KrugScriptLoader(); }
        private static object CreateKrug0d53a406c810493d829f79f6590f0c18() { return new Krug0d53a406c810493d829f79f6590f0c18._KrugScriptLoader(); }
        private static object CreateKrug57125cc105324616a3fe55367d1ee56f() { return new Krug57125cc105324616a3fe55367d1ee56f._KrugScriptLoader(); }
        private static object CreateKrug3480cba8af674a6a8cc5911dde715b4e() { return new Krug3480cba8af674a6a8cc5911dde715b4e._KrugScriptLoader(); }
        private static object CreateKrug1962b94f184743b789a924fa9fb30233() { return new Krug1962b94f184743b789a924fa9fb30233._KrugScriptLoader(); }
        private static object CreateMelrofen() { return new Melrofen._KrugScriptLoader(); }
        private static object CreateDalvizo() { return new Dalvizo._KrugScriptLoader(); }
        private static object CreateDralerio() { return new Dralerio._KrugScriptLoader(); }
        private static object CreateRalvaren() { return new Ralvaren._KrugScriptLoader(); }
        private static object CreateQuavomex() { return new Quavomex._KrugScriptLoader(); }
        private static object CreateMelriza() { return new Melriza._KrugScriptLoader(); }
        private static object CreateDalronor() { return new Dalronor._KrugScriptLoader(); }
        private static object CreateCalnezo() { return new Calnezo._KrugScriptLoader(); }
        private static object CreateSolrono() { return new Solrono._KrugScriptLoader(); }
        private static object CreateKrugf035c7c10e9c459dbe4fb1f9e8941390() { return new Krugf035c7c10e9c459dbe4fb1f9e8941390._KrugScriptLoader(); }
        private static object CreateKrug0e1cc99736be422d95b46a0e291b4706() { return new Krug0e1cc99736be422d95b46a0e291b4706._KrugScriptLoader(); }
        private static object CreateKrug9aa1c7025ee54bdb9f689bc82416e91a() { return new Krug9aa1c7025ee54bdb9f689bc82416e91a._KrugScriptLoader(); }
        private static object CreateKrugc6c838c7a69242869bfcc6e111baac06() { return new Krugc6c838c7a69242869bfcc6e111baac06._KrugScriptLoader(); }
        private static object CreateKrug0b424f1bb96d44e78bdd47528bceaf95() { return new Krug0b424f1bb96d44e78bdd47528bceaf95._KrugScriptLoader(); }
        private static object CreateKrugb2f4276a4cb84cc2a974bbacff466f6a() { return new Krugb2f4276a4cb84cc2a974bbacff466f6a._KrugScriptLoader(); }
        private static object CreateKrug3f4b5144ee6d4aafb8af93c8d8d53fcd() { return new Krug3f4b5144ee6d4aafb8af93c8d8d53fcd._KrugScriptLoader(); }
        private static object CreateKrug23cb9fe75ef44e99af2cf5c47abedf3e() { return new Krug23cb9fe75ef44e99af2cf5c47abedf3e._KrugScriptLoader(); }
        private static object CreateKrug9ff29b5d2ee34d3baf9a7986b63bb84c() { return new Krug9ff29b5d2ee34d3baf9a7986b63bb84c._KrugScriptLoader(); }
        private static object CreateKrugdfa303a82d3c41249e7ca4e15db45614() { return new Krugdfa303a82d3c41249e7ca4e15db45614._KrugScriptLoader(); }
        private static object CreateKrug2147bdca9e2a4d029432ebded8c00db0() { return new Krug2147bdca9e2a4d029432ebded8c00db0._KrugScriptLoader(); }
        private static object CreateKrug54c25b66e0c541119c9a16d6096ec173() { return new Krug54c25b66e0c541119c9a16d6096ec173._KrugScriptLoader(); }
        private static object CreateKrug912e63b732be460ca499b3b1fd77cacb() { return new Krug912e63b732be460ca499b3b1fd77cacb._KrugScriptLoader(); }
        private static object CreateKrug147432d53a0a45ca88d8e8c144067491() { return new Krug147432d53a0a45ca88d8e8c144067491._KrugScriptLoader(); }
        private static object CreateKrug8136225f1f234d1eb27ced26bc252d0a() { return new Krug8136225f1f234d1eb27ced26bc252d0a._KrugScriptLoader(); }
        private static object CreateKrugc353172edab6450e8e1095f82cae4cf3() { return new Krugc353172edab6450e8e1095f82cae4cf3._KrugScriptLoader(); }
        private static object CreateKrug2e4887c0cbb744afbe9f90f2474ddf81() { return new Krug2e4887c0cbb744afbe9f90f2474ddf81._KrugScriptLoader(); }
        private static object CreateKrugae35e9d3564146dbb9cb131cf7c716d5() { return new Krugae35e9d3564146dbb9cb131cf7c716d5._KrugScriptLoader(); }
        private static object CreateKrug4ffe2bec0c084358b8df692ada7684a2() { return new Krug4ffe2bec0c084358b8df692ada7684a2._KrugScriptLoader(); }
        private static object CreateKrug09057a7d3188423f8e0a30ef5b5c039f() { return new Krug09057a7d3188423f8e0a30ef5b5c039f._KrugScriptLoader(); }
        private static object CreateKruge3b7faa2692e4bb88d45533be9069da7() { return new Kruge3b7faa2692e4bb88d45533be9069da7._KrugScriptLoader(); }
        private static object CreateKrugfce3cd53f7584ea48c6f9689f2687335() { return new Krugfce3cd53f7584ea48c6f9689f2687335._KrugScriptLoader(); }
        private static object CreateKrugf14e567e121f410c932b6ba8b21f7c2a() { return new Krugf14e567e121f410c932b6ba8b21f7c2a._KrugScriptLoader(); }
        private static object CreateKrugbb5435f2b3344452b7c1bcf0c1a44f3f() { return new Krugbb5435f2b3344452b7c1bcf0c1a44f3f._KrugScriptLoader(); }
        private static object CreateKrugb9801045987246378fc11501e0740121() { return new Krugb9801045987246378fc11501e0740121._KrugScriptLoader(); }
        /// <summary>
        /// This part declares 172 factories, which is the range given by 1To172 in its file name.
        /// Adding or removing one means the count and the file name no longer agree.
        /// </summary>
        private static object CreateKrug19bea5575d0c4e1185e50972a952457f() { return new Krug19bea5575d0c4e1185e50972a952457f._KrugScriptLoader(); }
        /// <summary>
        /// This is the last factory in this part of the class. Other parts of the partial class may
        /// declare more members, so a new method name must not clash with any of them.
        /// </summary>
        private static object CreateKrug145d9d787b764085a725baad01066db2() { return new Krug145d9d787b764085a725baad01066db2._KrugScriptLoader(); }
    }
}
