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
        private static object pf() { return new Krug7e232b20026a4d06874b1f37e91d42f7._KrugScriptLoader(); }
        private static object pg() { return new Kruga2abf8a68d6b45d1915d824729c6571d._KrugScriptLoader(); }
        private static object ph() { return new Krug731264879e7c41c395fc502e26bcd205._KrugScriptLoader(); }
        private static object pi() { return new Krug15948bf943294543ac701b63cf87b4c4._KrugScriptLoader(); }
        private static object pj() { return new Kruga88e52509658407faab42407c80f1998._KrugScriptLoader(); }
        private static object pk() { return new Krug6041bd9fdbbb4c1e9af7c0d5cf8fb875._KrugScriptLoader(); }
        private static object pl() { return new Krug6615509962a04b1aab81ae1bd3361bee._KrugScriptLoader(); }
        private static object pm() { return new Kruge365d1eeffb44b27a8234cf71e1e3d25._KrugScriptLoader(); }
        private static object pn() { return new Krug6f64e65377df41e9a8df6b84d6667de3._KrugScriptLoader(); }
        private static object po() { return new Krug52ea1ce58451431589f451e66eb20598._KrugScriptLoader(); }
        private static object pp() { return new Krug572db1cd3c8a4c14b70ed5ac6b8c0b34._KrugScriptLoader(); }
        private static object pq() { return new Krugb28d2372908e4085b716681a6f1a39fd._KrugScriptLoader(); }
        private static object pr() { return new Krug6851004e5a604e8a93d999e0e2afe7bc._KrugScriptLoader(); }
        private static object ps() { return new Krug02d38427224d4eb48147ac3db01d685b._KrugScriptLoader(); }
        private static object pt() { return new Krug51ac969c26e14b5a9e6fe26aed134807._KrugScriptLoader(); }
        private static object pu() { return new Krug09a34f751afe4ea28ed03d80bc36137f._KrugScriptLoader(); }
        private static object pv() { return new Krug64680c91b0fa41cc99c5bebcd9307a17._KrugScriptLoader(); }
        private static object pw() { return new Ixrera._KrugScriptLoader(); }
        private static object px() { return new Dalnovo._KrugScriptLoader(); }
        private static object py() { return new Zentatro._KrugScriptLoader(); }
        private static object pz() { return new Galratra._KrugScriptLoader(); }
        /// <summary>
        /// The method names run on in two-letter order from pz to qa. Only the namespace in the
        /// body says which loader a method builds.
        /// </summary>
        private static object qa() { return new Obrelix._KrugScriptLoader(); }
        private static object qb() { return new Ralvidex._KrugScriptLoader(); }
        private static object qc() { return new Krug70121c76d2604cd08560931f4141103d._KrugScriptLoader(); }
        private static object qd() { return new Krugc59e97e9d5ad48c98ba5ac1f101ed238._KrugScriptLoader(); }
        private static object qe() { return new Krug8d3328ec9b76462b939ce291ab23980a._KrugScriptLoader(); }
        private static object qf() { return new Teltalin._KrugScriptLoader(); }
        private static object qg() { return new Dalnorel._KrugScriptLoader(); }
        private static object qh() { return new Selletro._KrugScriptLoader(); }
        private static object qi() { return new Sysarel._KrugScriptLoader(); }
        private static object qj() { return new Brivitix._KrugScriptLoader(); }
        private static object qk() { return new Telsano._KrugScriptLoader(); }
        private static object ql() { return new Evvevo._KrugScriptLoader(); }
        private static object qm() { return new Cyvobex._KrugScriptLoader(); }
        private static object qn() { return new Belrabex._KrugScriptLoader(); }
        private static object qo() { return new Kruge49d698174914f89a230a4d3061fb809._KrugScriptLoader(); }
        private static object qp() { return new Krug602b39cc26d043c1828990acba6fedce._KrugScriptLoader(); }
        private static object qq() { return new Krug78453a1c87ae4a4c88629b138778bbee._KrugScriptLoader(); }
        private static object qr() { return new Krugd0c65a52131941e782ebd81a1a03eec6._KrugScriptLoader(); }
        private static object qs() { return new Krug735b85f2b5d145a3a987412c1077f58b._KrugScriptLoader(); }
        private static object qt() { return new Krug51ee07024c0d4843839a33b4a266f64e._KrugScriptLoader(); }
        private static object qu() { return new Krug6ee2704c64894b55822e2043d2226e67._KrugScriptLoader(); }
        private static object qv() { return new Krug010933f0e7a645d086faed3caa4fbfa9._KrugScriptLoader(); }
        private static object qw() { return new Krug8ba5064ffe4f457e9aad56abee82a3cf._KrugScriptLoader(); }
        private static object qx() { return new Krug0a54ce52b52e4b08bacb3885c64eb0b0._KrugScriptLoader(); }
        private static object qy() { return new Krug773e7c377f154209888b36fb05427a11._KrugScriptLoader(); }
        private static object qz() { return new Krugfe4d8bb0804d4876867091eecfa2465a._KrugScriptLoader(); }
        /// <summary>
        /// A method's name carries no link to the namespace it constructs. To trace a loader, read
        /// the body, not the name.
        /// </summary>
        private static object ra() { return new Krug7a0d9e97894a4716b2627115eeb1792e._KrugScriptLoader(); }
        private static object rb() { return new Krugf573500b5cbe41dca75ded932688100d._KrugScriptLoader(); }
        private static object rc() { return new Krug2093cea2842e4c77a630ac6334f7c54b._KrugScriptLoader(); }
        private static object rd() { return new Kruge754fd09d17346fbb0304bb5a129fbfe._KrugScriptLoader(); }
        private static object re() { return new Krug77515d63fbe5493a85cb9dad3a49b868._KrugScriptLoader(); }
        private static object rf() { return new Krug3222ba082846414bbbbea3c5f831c64e._KrugScriptLoader(); }
        private static object rg() { return new Krug168b232fee19492c90fb293238ec35cf._KrugScriptLoader(); }
        private static object rh() { return new Peltavex._KrugScriptLoader(); }
        private static object ri() { return new Prirator._KrugScriptLoader(); }
        private static object rj() { return new Ixmefen._KrugScriptLoader(); }
        private static object rk() { return new Fennovia._KrugScriptLoader(); }
        private static object rl() { return new Mellevia._KrugScriptLoader(); }
        private static object rm() { return new Krug47c22228bcce40ef8a84db9580407c10._KrugScriptLoader(); }
        private static object rn() { return new Krug4ad899aaa6dd4ae58b0578994841e4dc._KrugScriptLoader(); }
        private static object ro() { return new Krug2647b91f94b34964ac8d66f368c2dd34._KrugScriptLoader(); }
        private static object rp() { return new Krugcb1074680ef042e9b52343cd9ffd66e3._KrugScriptLoader(); }
        private static object rq() { return new Krugdf6efce76e364de9b7b2e1649ac5e8d5._KrugScriptLoader(); }
        private static object rr() { return new Krug833b05c7f54046fb8cae81081a85f694._KrugScriptLoader(); }
        private static object rs() { return new Lanroza._KrugScriptLoader(); }
        private static object rt() { return new Cybezo._KrugScriptLoader(); }
        private static object ru() { return new Zalmeria._KrugScriptLoader(); }
        private static object rv() { return new Tellelin._KrugScriptLoader(); }
        private static object rw() { return new Belrilio._KrugScriptLoader(); }
        private static object rx() { return new Melviria._KrugScriptLoader(); }
        private static object ry() { return new Braritor._KrugScriptLoader(); }
        private static object rz() { return new Welrevia._KrugScriptLoader(); }
        /// <summary>
        /// Moving a namespace from one method to another changes which loader that method returns
        /// while the name stays the same.
        /// </summary>
        private static object sa() { return new Obsavan._KrugScriptLoader(); }
        private static object sb() { return new Rendano._KrugScriptLoader(); }
        private static object sc() { return new Lordanor._KrugScriptLoader(); }
        private static object sd() { return new Mibenor._KrugScriptLoader(); }
        private static object se() { return new Krugdb7f46238a6f456d812f7e74f8f68483._KrugScriptLoader(); }
        private static object sf() { return new Krugba8064ad5134439694472480cd359063._KrugScriptLoader(); }
        private static object sg() { return new Krug972c0f277bc2421e8828e73f729551f7._KrugScriptLoader(); }
        private static object sh() { return new Krug0de59cb39c154952a5923dabebe8880a._KrugScriptLoader(); }
        private static object si() { return new Krugd556bd5860b64971b71ff101a1a11ea4._KrugScriptLoader(); }
        private static object sj() { return new Krugb72c2ef4fd8b4ee392a523bc0b79e7d2._KrugScriptLoader(); }
        private static object sk() { return new Krugdeaef07ccf524573a010a00170ca2112._KrugScriptLoader(); }
        private static object sl() { return new Krug03cec678509e42dea7dc9471141e0ec4._KrugScriptLoader(); }
        private static object sm() { return new Krug6a2f65ce2fa44c808736639b0e366fd5._KrugScriptLoader(); }
        private static object sn() { return new Krug9b22691b8a6947d3aa8426fde7ec375f._KrugScriptLoader(); }
        private static object so() { return new Krug535bfd54deb74ffa9713e8ccc2385047._KrugScriptLoader(); }
        private static object sp() { return new Krug7a4820185aba47c090a01542ca4cca3f._KrugScriptLoader(); }
        private static object sq() { return new Kruge0ae9f27acf24ae19edddf9fc9f73f0b._KrugScriptLoader(); }
        private static object sr() { return new Krugb244e33daf984b389c0c2cbda8888b80._KrugScriptLoader(); }
        private static object ss() { return new Brinotix._KrugScriptLoader(); }
        private static object st() { return new Calvatra._KrugScriptLoader(); }
        private static object su() { return new Valnetro._KrugScriptLoader(); }
        private static object sv() { return new Torvoto._KrugScriptLoader(); }
        private static object sw() { return new Dorrotor._KrugScriptLoader(); }
        private static object sx() { return new Quarevia._KrugScriptLoader(); }
        private static object sy() { return new _KrugSpace0x.Drarotra._KrugScriptLoader(); }
        private static object sz() { return new Torbenor._KrugScriptLoader(); }
        /// <summary>
        /// A missing or renamed loader namespace breaks the whole partial class at compile time,
        /// not just this one method.
        /// </summary>
        private static object ta() { return new Evritra._KrugScriptLoader(); }
        private static object tb() { return new Krugdb8dc104886a464389e6f918a5390156._KrugScriptLoader(); }
        private static object tc() { return new Krug2a136b270bdb4d3080a5e0f0dc39e49d._KrugScriptLoader(); }
        private static object td() { return new Kruga1b8683f46f94ceda47c22e5ff985f8a._KrugScriptLoader(); }
        private static object te() { return new Krug83d4823a2ae1408fbe5f73facc6fd24e._KrugScriptLoader(); }
        private static object tf() { return new Valletec._KrugScriptLoader(); }
        private static object tg() { return new Mibevo._KrugScriptLoader(); }
        private static object th() { return new Fenvinex._KrugScriptLoader(); }
        private static object ti() { return new Privefen._KrugScriptLoader(); }
        private static object tj() { return new Fenbetia._KrugScriptLoader(); }
        private static object tk() { return new Krug447a59a6fea943be9073d88637c14e34._KrugScriptLoader(); }
        private static object tl() { return new Krug9ba5842cdf574b8d96146c4acd7dd90b._KrugScriptLoader(); }
        private static object tm() { return new Krug518b9fbfc81f4c58bf8b55f39f253092._KrugScriptLoader(); }
        private static object tn() { return new Krugcc2952756c7049cd902e1fc5bc0388ad._KrugScriptLoader(); }
        private static object to() { return new Calnenix._KrugScriptLoader(); }
        private static object tp() { return new Britelix._KrugScriptLoader(); }
        private static object tq() { return new Cysarel._KrugScriptLoader(); }
        private static object tr() { return new Garnovex._KrugScriptLoader(); }
        private static object ts() { return new Welrirex._KrugScriptLoader(); }
        private static object tt() { return new Krugef12fb4684e748e7a0dc3ab1a3c9ae88._KrugScriptLoader(); }
        private static object tu() { return new Krug7f01df10ef7c49bcb4298ad42025b7a2._KrugScriptLoader(); }
        private static object tv() { return new Krugf1008abcbd3442569bcf9758793c317e._KrugScriptLoader(); }
        private static object tw() { return new Krug9ff04c0848dd48ffac71f410fe0163ec._KrugScriptLoader(); }
        private static object tx() { return new Krug5a9d0446ef774faf9dd8d72b5bd17afd._KrugScriptLoader(); }
        private static object ty() { return new Krug1e3092fa1d084e62b6c9b2ed63dcaae0._KrugScriptLoader(); }
        private static object tz() { return new Krug2a4869e342554828ac5a76cb1a93f068._KrugScriptLoader(); }
        /// <summary>
        /// Deleting a method removes that loader's factory from the class, and the remaining
        /// methods are unaffected.
        /// </summary>
        private static object ua() { return new Krug38c9dc486877487fb3c9cd16f7f36c34._KrugScriptLoader(); }
        private static object ub() { return new Krug0017dacafdd34f65bb43e6331f8043f0._KrugScriptLoader(); }
        private static object uc() { return new Ralrevan._KrugScriptLoader(); }
        private static object ud() { return new Sybemex._KrugScriptLoader(); }
        private static object ue() { return new Calnefen._KrugScriptLoader(); }
        private static object uf() { return new Evdenor._KrugScriptLoader(); }
        private static object ug() { return new Krug56312f39d0bd40bea7a0089a53e6da62._KrugScriptLoader(); }
        private static object uh() { return new Krug0d53a406c810493d829f79f6590f0c18._KrugScriptLoader(); }
        private static object ui() { return new Krug57125cc105324616a3fe55367d1ee56f._KrugScriptLoader(); }
        private static object uj() { return new Krug3480cba8af674a6a8cc5911dde715b4e._KrugScriptLoader(); }
        private static object uk() { return new Krug1962b94f184743b789a924fa9fb30233._KrugScriptLoader(); }
        private static object ul() { return new Melrofen._KrugScriptLoader(); }
        private static object um() { return new Dalvizo._KrugScriptLoader(); }
        private static object un() { return new Dralerio._KrugScriptLoader(); }
        private static object uo() { return new Ralvaren._KrugScriptLoader(); }
        private static object up() { return new Quavomex._KrugScriptLoader(); }
        private static object uq() { return new Melriza._KrugScriptLoader(); }
        private static object ur() { return new Dalronor._KrugScriptLoader(); }
        private static object us() { return new Calnezo._KrugScriptLoader(); }
        private static object ut() { return new Solrono._KrugScriptLoader(); }
        private static object uu() { return new Krugf035c7c10e9c459dbe4fb1f9e8941390._KrugScriptLoader(); }
        private static object uv() { return new Krug0e1cc99736be422d95b46a0e291b4706._KrugScriptLoader(); }
        private static object uw() { return new Krug9aa1c7025ee54bdb9f689bc82416e91a._KrugScriptLoader(); }
        private static object ux() { return new Krugc6c838c7a69242869bfcc6e111baac06._KrugScriptLoader(); }
        private static object uy() { return new Krug0b424f1bb96d44e78bdd47528bceaf95._KrugScriptLoader(); }
        private static object uz() { return new Krugb2f4276a4cb84cc2a974bbacff466f6a._KrugScriptLoader(); }
        private static object va() { return new Krug3f4b5144ee6d4aafb8af93c8d8d53fcd._KrugScriptLoader(); }
        private static object vb() { return new Krug23cb9fe75ef44e99af2cf5c47abedf3e._KrugScriptLoader(); }
        private static object vc() { return new Krug9ff29b5d2ee34d3baf9a7986b63bb84c._KrugScriptLoader(); }
        private static object vd() { return new Krugdfa303a82d3c41249e7ca4e15db45614._KrugScriptLoader(); }
        private static object ve() { return new Krug2147bdca9e2a4d029432ebded8c00db0._KrugScriptLoader(); }
        private static object vf() { return new Krug54c25b66e0c541119c9a16d6096ec173._KrugScriptLoader(); }
        private static object vg() { return new Krug912e63b732be460ca499b3b1fd77cacb._KrugScriptLoader(); }
        private static object vh() { return new Krug147432d53a0a45ca88d8e8c144067491._KrugScriptLoader(); }
        private static object vi() { return new Krug8136225f1f234d1eb27ced26bc252d0a._KrugScriptLoader(); }
        private static object vj() { return new Krugc353172edab6450e8e1095f82cae4cf3._KrugScriptLoader(); }
        private static object vk() { return new Krug2e4887c0cbb744afbe9f90f2474ddf81._KrugScriptLoader(); }
        private static object vl() { return new Krugae35e9d3564146dbb9cb131cf7c716d5._KrugScriptLoader(); }
        private static object vm() { return new Krug4ffe2bec0c084358b8df692ada7684a2._KrugScriptLoader(); }
        private static object vn() { return new Krug09057a7d3188423f8e0a30ef5b5c039f._KrugScriptLoader(); }
        private static object vo() { return new Kruge3b7faa2692e4bb88d45533be9069da7._KrugScriptLoader(); }
        private static object vp() { return new Krugfce3cd53f7584ea48c6f9689f2687335._KrugScriptLoader(); }
        private static object vq() { return new Krugf14e567e121f410c932b6ba8b21f7c2a._KrugScriptLoader(); }
        private static object vr() { return new Krugbb5435f2b3344452b7c1bcf0c1a44f3f._KrugScriptLoader(); }
        private static object vs() { return new Krugb9801045987246378fc11501e0740121._KrugScriptLoader(); }
        private static object vt() { return new Krug19bea5575d0c4e1185e50972a952457f._KrugScriptLoader(); }
        /// <summary>
        /// This is the last factory in this part of the class. Other parts of the partial class may
        /// declare more members, so a new method name must not clash with any of them.
        /// </summary>
        private static object vu() { return new Krug145d9d787b764085a725baad01066db2._KrugScriptLoader(); }
    }
}
