namespace Engine8df608992f7d46daa83ebef21a651cc2 {
    
    public static partial class ScriptAssembly {
      /// <summary>
      /// Each factory here returns a fresh loader on every call, because it uses new and keeps no
      /// cache or static field. Two calls therefore give two distinct objects, and any state a
      /// loader holds is never shared between callers.
      /// </summary>
      private static object CreateQuarazo() {
        // The full namespace is required here. Writing the bare _KrugScriptLoader would be
        // ambiguous, or would bind to the wrong type if a using directive were added.
        return new Quarazo._KrugScriptLoader();
      }
      /// <summary>
      /// This follows the same rule as CreateQuarazo: one namespace maps to one factory. Pointing two
      /// factories at the same namespace would make both return the same kind of loader.
      /// </summary>
      private static object CreateEldezo() {
        // No factory catches anything, so an exception from a loader's constructor or field
        // initialisers reaches the caller unchanged.
        return new Eldezo._KrugScriptLoader();
      }
      /// <summary>
      /// Renaming a factory breaks every caller that refers to it by name inside ScriptAssembly.
      /// Changing only the namespace it builds from keeps those callers compiling but switches
      /// which loader they receive.
      /// </summary>
      private static object CreateIxrolio() {
        return new Ixrolio._KrugScriptLoader();
      }
      /// <summary>
      /// The result is typed object, so nothing here checks that the loader implements
      /// IStandartScript. A loader lacking it still compiles here and fails only where the caller
      /// casts.
      /// </summary>
      private static object CreateBranorio() {
        return new Branorio._KrugScriptLoader();
      }
      /// <summary>
      /// For the Krug names the method name is Create plus the namespace exactly, which is Krug and
      /// 32 hex digits, 36 characters in all. Keeping the two identical lets a search for one find
      /// the other.
      /// </summary>
      private static object CreateKrug65ad5a4829ab4f27b5629e401b2b686f() {
        return new Krug65ad5a4829ab4f27b5629e401b2b686f._KrugScriptLoader();
      }
      /// <summary>
      /// The names run on from vz to wa in sequence. Inserting a factory into the middle of that
      /// sequence can leave two methods with the same signature, which stops the partial class from
      /// compiling.
      /// </summary>
      private static object CreateKrug7f8c6bc64a8a4be0a314b0a49cf95647() {
        return new Krug7f8c6bc64a8a4be0a314b0a49cf95647._KrugScriptLoader();
      }
      /// <summary>
      /// Each new expression needs an accessible parameterless constructor, so a loader that
      /// declares only constructors with parameters breaks its factory at compile time.
      /// </summary>
      private static object CreateKrug2c2f0de204db42c58fd83ce4b9b619d4() {
        return new Krug2c2f0de204db42c58fd83ce4b9b619d4._KrugScriptLoader();
      }
      private static object CreateKrugdd180be0a020429c9505d027d8ca07e0() {
        return new Krugdd180be0a020429c9505d027d8ca07e0._KrugScriptLoader();
      }
      /// <summary>
      /// new never returns null, so callers need no null check on these results.
      /// </summary>
      private static object CreateKrug2f1b5f37912945ab90fe1a90b5b7667f() {
        return new Krug2f1b5f37912945ab90fe1a90b5b7667f._KrugScriptLoader();
      }
      private static object CreateKrugc064f9ba74734189a35b3965e46f7464() {
        return new Krugc064f9ba74734189a35b3965e46f7464._KrugScriptLoader();
      }
      /// <summary>
      /// These bodies read and write no shared field, so concurrent calls do not interact here;
      /// only a loader's own constructor could make them interact.
      /// </summary>
      private static object CreateKrugb383c6c05ca4479995844c2075c13004() {
        return new Krugb383c6c05ca4479995844c2075c13004._KrugScriptLoader();
      }
      private static object CreateKrug242f26c64a544dc18ae371e4f351e4fd() {
        return new Krug242f26c64a544dc18ae371e4f351e4fd._KrugScriptLoader();
      }
      /// <summary>
      /// No factory keeps the loader it creates, so the caller alone decides how long that loader
      /// lives.
      /// </summary>
      private static object CreateKrugb7bde2cdb64644a6863017aee0fa5f71() {
        return new Krugb7bde2cdb64644a6863017aee0fa5f71._KrugScriptLoader();
      }
      private static object CreateKrug0085637ac15e4beba280fe65b8337705() {
        return new Krug0085637ac15e4beba280fe65b8337705._KrugScriptLoader();
      }
      /// <summary>
      /// Each type is bound at compile time and not looked up by name at run time, so every
      /// namespace named here must be in this compilation or in a referenced assembly.
      /// </summary>
      private static object CreateKrug4525f591df984dab82a741df5391ccbf() {
        return new Krug4525f591df984dab82a741df5391ccbf._KrugScriptLoader();
      }
      private static object CreateKrug21ffab42f2574bbc85660898e18a163f() {
        return new Krug21ffab42f2574bbc85660898e18a163f._KrugScriptLoader();
      }
      private static object CreateKrug24c0b589ae7946538e952bc4d77aa686() {
        return new Krug24c0b589ae7946538e952bc4d77aa686._KrugScriptLoader();
      }
      /// <summary>
      /// The class is static and these methods are private, so they can be called only from inside
      /// ScriptAssembly and never through an instance.
      /// </summary>
      private static object CreateKrug11fdb39f421844f584cee9891c081fff() {
        return new Krug11fdb39f421844f584cee9891c081fff._KrugScriptLoader();
      }
      /// <summary>
      /// No factory calls _KrugScriptLoad or _Stop, so each call yields a separate, unloaded
      /// loader. A caller that needs one loader per module must keep the first result rather than
      /// call again.
      /// </summary>
      private static object CreateMeldavex() {
        return new Meldavex._KrugScriptLoader();
      }
      private static object CreateDravodor() {
        return new Dravodor._KrugScriptLoader();
      }
      private static object CreateSolvobex() {
        return new Solvobex._KrugScriptLoader();
      }
      private static object CreateFenlero() {
        return new Fenlero._KrugScriptLoader();
      }
      private static object CreateEvvivik() {
        return new Evvivik._KrugScriptLoader();
      }
      /// <summary>
      /// Brivomex._KrugScriptLoader declares no constructor and no field initialisers, so this only
      /// allocates. Its bound values stay null until _KrugScriptLoad runs, so Low returns the Float
      /// fallback, setting Low is ignored and no change subscription exists. The class is sealed,
      /// so the result is exactly that type.
      /// </summary>
      private static object CreateBrivomex() {
        return new Brivomex._KrugScriptLoader();
      }
      private static object CreateLanneria() {
        return new Lanneria._KrugScriptLoader();
      }
      private static object CreateGarlavex() {
        return new Garlavex._KrugScriptLoader();
      }
      private static object CreateMivotix() {
        return new Mivotix._KrugScriptLoader();
      }
      private static object CreateSelvonix() {
        return new Selvonix._KrugScriptLoader();
      }
      private static object CreateEvdeto() {
        return new Evdeto._KrugScriptLoader();
      }
      private static object CreateWelsara() {
        return new Welsara._KrugScriptLoader();
      }
      private static object CreateGarlevo() {
        return new Garlevo._KrugScriptLoader();
      }
      /// <summary>
      /// The sequence continues from wz to xa. Each factory keeps exactly one statement and takes
      /// no parameters, so every caller can treat all of them the same way.
      /// </summary>
      private static object CreateSytania() {
        return new Sytania._KrugScriptLoader();
      }
      private static object CreateKrug8fd0a1b1e346478fa45275bf74427e76() {
        return new Krug8fd0a1b1e346478fa45275bf74427e76._KrugScriptLoader();
      }
      private static object CreateKrug3020c132415c4da8804765fad07db8f7() {
        return new Krug3020c132415c4da8804765fad07db8f7._KrugScriptLoader();
      }
      private static object CreateKrug6b9dedd5e6bc425b8e764dcdc0966a25() {
        return new Krug6b9dedd5e6bc425b8e764dcdc0966a25._KrugScriptLoader();
      }
      private static object CreateKrug64c049dff2234bfdaf823a87766a98db() {
        return new Krug64c049dff2234bfdaf823a87766a98db._KrugScriptLoader();
      }
      private static object CreateKruge580bf76b5fa4df6a1e24de6ca236a37() {
        return new Kruge580bf76b5fa4df6a1e24de6ca236a37._KrugScriptLoader();
      }
      private static object CreateKrug09ff6277342844dab2c811e43d995223() {
        return new Krug09ff6277342844dab2c811e43d995223._KrugScriptLoader();
      }
      private static object CreateKrug7f59fdfddaa6472eb226572c0a3e433d() {
        return new Krug7f59fdfddaa6472eb226572c0a3e433d._KrugScriptLoader();
      }
      private static object CreateKrug828bd452329d49039c39f858126e2088() {
        return new Krug828bd452329d49039c39f858126e2088._KrugScriptLoader();
      }
      private static object CreateKruge979a5789ef94848a841433387047da7() {
        return new Kruge979a5789ef94848a841433387047da7._KrugScriptLoader();
      }
      private static object CreateKrug6a5aec23d62a479a8d2d87ca7f4d938c() {
        return new Krug6a5aec23d62a479a8d2d87ca7f4d938c._KrugScriptLoader();
      }
      private static object CreateKrug794c497ced744ebaacd8368637486e7a() {
        return new Krug794c497ced744ebaacd8368637486e7a._KrugScriptLoader();
      }
      private static object CreateKrug1cbc0617ee1a4459a238626e3f1e6f6e() {
        return new Krug1cbc0617ee1a4459a238626e3f1e6f6e._KrugScriptLoader();
      }
      private static object CreateKrug5f2ba5d705dd4e2cae6879f7502963f3() {
        return new Krug5f2ba5d705dd4e2cae6879f7502963f3._KrugScriptLoader();
      }
      private static object CreateKrug3ab7db2760234abd95a71348384b3928() {
        return new Krug3ab7db2760234abd95a71348384b3928._KrugScriptLoader();
      }
      private static object CreateKrugfa9d2a9933c34c80a9cbd042a0ca2ca7() {
        return new Krugfa9d2a9933c34c80a9cbd042a0ca2ca7._KrugScriptLoader();
      }
      private static object CreateKrug758fc25200784affb708cea3311d4f91() {
        return new Krug758fc25200784affb708cea3311d4f91._KrugScriptLoader();
      }
      private static object CreateKrugd4f10379fd3541fa9ba68182afbdaeec() {
        return new Krugd4f10379fd3541fa9ba68182afbdaeec._KrugScriptLoader();
      }
      private static object CreateKrugf751ae01a9564327a217381dd22b663a() {
        return new Krugf751ae01a9564327a217381dd22b663a._KrugScriptLoader();
      }
      private static object CreateKrug8a4e0ace15b740a3bea57c463ab59df4() {
        return new Krug8a4e0ace15b740a3bea57c463ab59df4._KrugScriptLoader();
      }
      private static object CreateKrugdac7299c5bc244d0b6ab6151494d2b6a() {
        return new Krugdac7299c5bc244d0b6ab6151494d2b6a._KrugScriptLoader();
      }
      /// <summary>
      /// This and the next five factories build loaders whose _KrugScriptLoad only stores the
      /// module and whose _Stop is empty, so they bind and subscribe to nothing.
      /// </summary>
      private static object CreateKrug4d13e6a5edeb4840bdde134a72ab96fb() {
        return new Krug4d13e6a5edeb4840bdde134a72ab96fb._KrugScriptLoader();
      }
      private static object CreateKrugdf5c9cc428e14f04ba2554d1cc47cfd4() {
        return new Krugdf5c9cc428e14f04ba2554d1cc47cfd4._KrugScriptLoader();
      }
      private static object CreateKrugddc38e6daa864ffebff3eea6fc663620() {
        return new Krugddc38e6daa864ffebff3eea6fc663620._KrugScriptLoader();
      }
      private static object CreateKrug2d81077da1944f5e8707caa66fccd367() {
        return new Krug2d81077da1944f5e8707caa66fccd367._KrugScriptLoader();
      }
      private static object CreateKrug8d303a2989d142a8b35f8b7563e2e480() {
        return new Krug8d303a2989d142a8b35f8b7563e2e480._KrugScriptLoader();
      }
      private static object CreateKruge33443f78d8e41bd8b56ad9283dbd615() {
        return new Kruge33443f78d8e41bd8b56ad9283dbd615._KrugScriptLoader();
      }
      private static object CreateKrugad474388e58041a084be4bc014480520() {
        return new Krugad474388e58041a084be4bc014480520._KrugScriptLoader();
      }
      private static object CreateKrug3bd352c877b84a73904d0fff022a18a4() {
        return new Krug3bd352c877b84a73904d0fff022a18a4._KrugScriptLoader();
      }
      private static object CreateKrug8109b073f89a4a3e920241d80236dc0c() {
        return new Krug8109b073f89a4a3e920241d80236dc0c._KrugScriptLoader();
      }
      private static object CreateKrug6cddffe303e641f6953234a73bbeadd6() {
        return new Krug6cddffe303e641f6953234a73bbeadd6._KrugScriptLoader();
      }
      private static object CreateKrug89bdf3a0eead4220a437171cf575d3b2() {
        return new Krug89bdf3a0eead4220a437171cf575d3b2._KrugScriptLoader();
      }
      private static object CreateKrug258bff2e37da4114968d60ce65581d33() {
        return new Krug258bff2e37da4114968d60ce65581d33._KrugScriptLoader();
      }
      private static object CreateKrug773d20d6cc0f49c99e36b546dcd56d5d() {
        return new Krug773d20d6cc0f49c99e36b546dcd56d5d._KrugScriptLoader();
      }
      private static object CreateKrug61753e7a75d547dba9652cc0eff47f24() {
        return new Krug61753e7a75d547dba9652cc0eff47f24._KrugScriptLoader();
      }
      private static object CreateKrugab9f7259c46d4e6abd15a16b8bee2d1d() {
        return new Krugab9f7259c46d4e6abd15a16b8bee2d1d._KrugScriptLoader();
      }
      private static object CreateKrug44bc31a7a4164ec09ada23f0f152c4ee() {
        return new Krug44bc31a7a4164ec09ada23f0f152c4ee._KrugScriptLoader();
      }
      private static object CreateKrug0c6ddc657160407e92edcf14430d0c47() {
        return new Krug0c6ddc657160407e92edcf14430d0c47._KrugScriptLoader();
      }
      private static object CreateKruga950620f35994fc0b7e35406353fa74a() {
        return new Kruga950620f35994fc0b7e35406353fa74a._KrugScriptLoader();
      }
      /// <summary>
      /// Names without the Krug prefix follow the same rule, Create plus the namespace, so
      /// CreateCalmenex builds Calmenex._KrugScriptLoader.
      /// </summary>
      private static object CreateCalmenex() {
        return new Calmenex._KrugScriptLoader();
      }
      private static object CreateJalrerex() {
        return new Jalrerex._KrugScriptLoader();
      }
      private static object CreateZaldevio() {
        return new Zaldevio._KrugScriptLoader();
      }
      private static object CreateLorberia() {
        return new Lorberia._KrugScriptLoader();
      }
      private static object CreateTelmedor() {
        return new Telmedor._KrugScriptLoader();
      }
      private static object CreateMinolia() {
        return new Minolia._KrugScriptLoader();
      }
      private static object CreateZalrarel() {
        return new Zalrarel._KrugScriptLoader();
      }
      private static object CreateSyrolin() {
        return new Syrolin._KrugScriptLoader();
      }
      private static object CreateEvtania() {
        return new Evtania._KrugScriptLoader();
      }
      private static object CreateKrug46ceff3985f446babb9a70ba99f4f369() {
        return new Krug46ceff3985f446babb9a70ba99f4f369._KrugScriptLoader();
      }
      private static object CreateKrug0842fc9d8f374059afafc4bbde8d805e() {
        return new Krug0842fc9d8f374059afafc4bbde8d805e._KrugScriptLoader();
      }
      private static object CreateKrugee960b48d5a044d4a222f2dcdfd0db41() {
        return new Krugee960b48d5a044d4a222f2dcdfd0db41._KrugScriptLoader();
      }
      private static object CreateKrug6b3bc92c88aa4a609a7583dcd6a6815c() {
        return new Krug6b3bc92c88aa4a609a7583dcd6a6815c._KrugScriptLoader();
      }
      /// <summary>
      /// The sequence continues from yz to za. Nothing in these bodies depends on the order in
      /// which the factories are called, so any of them can be invoked first or more than once.
      /// </summary>
      private static object CreateKrug699abb4679084363a0f52e0aee4e8387() {
        return new Krug699abb4679084363a0f52e0aee4e8387._KrugScriptLoader();
      }
      private static object CreateKruga756e0a4cc9e4e71967f15e26c9ec2b0() {
        return new Kruga756e0a4cc9e4e71967f15e26c9ec2b0._KrugScriptLoader();
      }
      private static object CreateKrugf25e7adeaa94451c8599bf9a98dbb1e6() {
        return new Krugf25e7adeaa94451c8599bf9a98dbb1e6._KrugScriptLoader();
      }
      private static object CreateKrugd174f7eaaf614775b9e72c410d8859a7() {
        return new Krugd174f7eaaf614775b9e72c410d8859a7._KrugScriptLoader();
      }
      private static object CreateKrug5a49b24791ac4d8ab50d1c3ba0a8d624() {
        return new Krug5a49b24791ac4d8ab50d1c3ba0a8d624._KrugScriptLoader();
      }
      private static object CreateKruga5a814da43eb4283bbb11e02fdf0a123() {
        return new Kruga5a814da43eb4283bbb11e02fdf0a123._KrugScriptLoader();
      }
      private static object CreateKrug7916cde6383d47d8b767f9523cddd45b() {
        return new Krug7916cde6383d47d8b767f9523cddd45b._KrugScriptLoader();
      }
      private static object CreateKrugc3a5f08f227b4e7f866579fcd758af49() {
        return new Krugc3a5f08f227b4e7f866579fcd758af49._KrugScriptLoader();
      }
      private static object CreateKruge43650fb1df542218f2060fc634aa8a6() {
        return new Kruge43650fb1df542218f2060fc634aa8a6._KrugScriptLoader();
      }
      private static object CreateKrug41a8f20e00dc4fe083372da1ba2aa6bc() {
        return new Krug41a8f20e00dc4fe083372da1ba2aa6bc._KrugScriptLoader();
      }
      private static object CreateKrugc0638cbd35fd4db6ae67d1904c3226a0() {
        return new Krugc0638cbd35fd4db6ae67d1904c3226a0._KrugScriptLoader();
      }
      /// <summary>
      /// Like CreateKrug4d13e6a5edeb4840bdde134a72ab96fb, this and the next five factories build
      /// loaders with no user code.
      /// </summary>
      private static object CreateKrug9fb605891b784d62b43278df367003ff() {
        return new Krug9fb605891b784d62b43278df367003ff._KrugScriptLoader();
      }
      private static object CreateKrugdefcb41cc6114fc4a532ad216424109e() {
        return new Krugdefcb41cc6114fc4a532ad216424109e._KrugScriptLoader();
      }
      private static object CreateKrug678d335c9f6649a08ac4a07a8bbe253a() {
        return new Krug678d335c9f6649a08ac4a07a8bbe253a._KrugScriptLoader();
      }
      private static object CreateKrug5fc6fff37a414e078341ab6518d9fa0e() {
        return new Krug5fc6fff37a414e078341ab6518d9fa0e._KrugScriptLoader();
      }
      private static object CreateKrugbdcfd62ae97a48bbb1c07096a955e1d5() {
        return new Krugbdcfd62ae97a48bbb1c07096a955e1d5._KrugScriptLoader();
      }
      private static object CreateKrug99d30f9aab9742e9836cf5fb1fc7f1b5() {
        return new Krug99d30f9aab9742e9836cf5fb1fc7f1b5._KrugScriptLoader();
      }
      private static object CreateKrugf448de2e95004ef8b612bf491cdc4258() {
        return new Krugf448de2e95004ef8b612bf491cdc4258._KrugScriptLoader();
      }
      private static object CreateKrug6d6f9d525b1a4733b3ecc9f2e348f217() {
        return new Krug6d6f9d525b1a4733b3ecc9f2e348f217._KrugScriptLoader();
      }
      private static object CreateKrug7189b8e4146b4cfaaa3c8bd69e77ff4a() {
        return new Krug7189b8e4146b4cfaaa3c8bd69e77ff4a._KrugScriptLoader();
      }
      private static object CreateKrug8b52694e45b641caab71f630ad7e10ef() {
        return new Krug8b52694e45b641caab71f630ad7e10ef._KrugScriptLoader();
      }
      private static object CreateKrug28780379c9e743d1b5eafc97c2a8b8c5() {
        return new Krug28780379c9e743d1b5eafc97c2a8b8c5._KrugScriptLoader();
      }
      private static object CreateKrug3e9235c7cbc04e7593a6b67a0fab45aa() {
        return new Krug3e9235c7cbc04e7593a6b67a0fab45aa._KrugScriptLoader();
      }
      private static object CreateKrug53fc99df87ad45dba9fe80d3d3a90534() {
        return new Krug53fc99df87ad45dba9fe80d3d3a90534._KrugScriptLoader();
      }
      private static object CreateKrug68003443d21043ea81268c642ea9e0b1() {
        return new Krug68003443d21043ea81268c642ea9e0b1._KrugScriptLoader();
      }
      private static object CreateKrug572d9fc8ed8d4f50925c301e4f1d6325() {
        return new Krug572d9fc8ed8d4f50925c301e4f1d6325._KrugScriptLoader();
      }
      /// <summary>
      /// After zz the names grow to three letters, starting again at aaa. Any method added later in
      /// the sequence has to avoid names already used in other parts of ScriptAssembly.
      /// </summary>
      private static object CreatePelretec() {
        return new Pelretec._KrugScriptLoader();
      }
      private static object CreateZenvolix() {
        return new Zenvolix._KrugScriptLoader();
      }
      private static object CreateGardaria() {
        return new Gardaria._KrugScriptLoader();
      }
      private static object CreateBelrevel() {
        return new Belrevel._KrugScriptLoader();
      }
      private static object CreateTalririo() {
        return new Talririo._KrugScriptLoader();
      }
      /// <summary>
      /// Named and Krug-prefixed namespaces can be mixed freely, because the order of methods in
      /// the class has no effect on which loader any call returns.
      /// </summary>
      private static object CreateKruge74929a018c94810be3808694c331667() {
        return new Kruge74929a018c94810be3808694c331667._KrugScriptLoader();
      }
      private static object CreateKrug0c1ac2129f284bb4b2659db5d6323516() {
        return new Krug0c1ac2129f284bb4b2659db5d6323516._KrugScriptLoader();
      }
      private static object CreateKrug69bcced346fd47c99832300ad2c6cc88() {
        return new Krug69bcced346fd47c99832300ad2c6cc88._KrugScriptLoader();
      }
      private static object CreateKrug80a94c8aca664a4886c2e5deca2f57c5() {
        return new Krug80a94c8aca664a4886c2e5deca2f57c5._KrugScriptLoader();
      }
      private static object CreateNorvebex() {
        return new Norvebex._KrugScriptLoader();
      }
      private static object CreateVelvebex() {
        return new Velvebex._KrugScriptLoader();
      }
      private static object CreateIxmerel() {
        return new Ixmerel._KrugScriptLoader();
      }
      private static object CreateOblenia() {
        return new Oblenia._KrugScriptLoader();
      }
      private static object CreateZenriza() {
        return new Zenriza._KrugScriptLoader();
      }
      private static object CreateKrugec1692fdf1654aaa9eab9af32f4d6b88() {
        return new Krugec1692fdf1654aaa9eab9af32f4d6b88._KrugScriptLoader();
      }
      private static object CreateKrug575a5e64e93742d4a046a138aa104a07() {
        return new Krug575a5e64e93742d4a046a138aa104a07._KrugScriptLoader();
      }
      private static object CreateKrug2c5adbcb31284acbb55395ebe1bf6f36() {
        return new Krug2c5adbcb31284acbb55395ebe1bf6f36._KrugScriptLoader();
      }
      private static object CreateKrug4c98e631cd384affaf6687b20ec51da9() {
        return new Krug4c98e631cd384affaf6687b20ec51da9._KrugScriptLoader();
      }
      private static object CreateKrug6ea0299cb70e43dca5a2f9862629d973() {
        return new Krug6ea0299cb70e43dca5a2f9862629d973._KrugScriptLoader();
      }
      private static object CreateKrug637cde6cbcd54272b40891fdc61f1a6f() {
        return new Krug637cde6cbcd54272b40891fdc61f1a6f._KrugScriptLoader();
      }
      private static object CreateKrug187488b9cac9481cb9867008f90dd568() {
        return new Krug187488b9cac9481cb9867008f90dd568._KrugScriptLoader();
      }
      private static object CreateKrugd0be728e5cbd4bd6a7f50e7402b5acd0() {
        return new Krugd0be728e5cbd4bd6a7f50e7402b5acd0._KrugScriptLoader();
      }
      private static object CreateKrug329abc8a3362462c9f394121bb201f51() {
        return new Krug329abc8a3362462c9f394121bb201f51._KrugScriptLoader();
      }
      /// <summary>
      /// Moving a factory to another declaration of the partial ScriptAssembly keeps it callable
      /// under the same name, since all declarations form one class. A copy left in both places
      /// stops compilation.
      /// </summary>
      private static object CreateRentalia() {
        return new Rentalia._KrugScriptLoader();
      }
      private static object CreateVelrorix() {
        return new Velrorix._KrugScriptLoader();
      }
      private static object CreatePelvetro() {
        return new Pelvetro._KrugScriptLoader();
      }
      /// <summary>
      /// The three-letter sequence rolls its middle letter here, moving from aaz to aba. As with
      /// the two-letter names, each one must stay unique within the class.
      /// </summary>
      private static object CreateZenvorix() {
        return new Zenvorix._KrugScriptLoader();
      }
      private static object CreateKrug7a1f113509ab46548f7b96ea26f14c89() {
        return new Krug7a1f113509ab46548f7b96ea26f14c89._KrugScriptLoader();
      }
      private static object CreateKrug420146e7eabc4b089c2954fbb3bc56dc() {
        return new Krug420146e7eabc4b089c2954fbb3bc56dc._KrugScriptLoader();
      }
      private static object CreateKrugd7273cf9e24848e5986617436dce1dde() {
        return new Krugd7273cf9e24848e5986617436dce1dde._KrugScriptLoader();
      }
      private static object CreateKrug7799fc2dee1c410fa4640f5966cc7fd4() {
        return new Krug7799fc2dee1c410fa4640f5966cc7fd4._KrugScriptLoader();
      }
      private static object CreateKrug775064f58d904dbf96a3fbe9b299bd2d() {
        return new Krug775064f58d904dbf96a3fbe9b299bd2d._KrugScriptLoader();
      }
      private static object CreateQuasaren() {
        return new Quasaren._KrugScriptLoader();
      }
      private static object CreateDraverix() {
        return new Draverix._KrugScriptLoader();
      }
      private static object CreateSymedor() {
        return new Symedor._KrugScriptLoader();
      }
      private static object CreateZalrelia() {
        return new Zalrelia._KrugScriptLoader();
      }
      private static object CreateKrug6f2de62af8bf403d9ef04a15a510290d() {
        return new Krug6f2de62af8bf403d9ef04a15a510290d._KrugScriptLoader();
      }
      private static object CreateKrug5beed935f0fe4c22b0f9e9007c7460e9() {
        return new Krug5beed935f0fe4c22b0f9e9007c7460e9._KrugScriptLoader();
      }
      private static object CreateKrug87262f63636949c5bb1d013ea99557f8() {
        return new Krug87262f63636949c5bb1d013ea99557f8._KrugScriptLoader();
      }
      private static object CreateKrugfebf9ed913e948079cf0ede5e31302ed() {
        return new Krugfebf9ed913e948079cf0ede5e31302ed._KrugScriptLoader();
      }
      private static object CreateKrug85e43ab47c224b9c885b9df564594ad7() {
        return new Krug85e43ab47c224b9c885b9df564594ad7._KrugScriptLoader();
      }
      /// <summary>
      /// Every type here has the simple name _KrugScriptLoader, so a type name shown without its
      /// namespace cannot tell these loaders apart.
      /// </summary>
      private static object CreateKrugf41262d20f5d4a728368d2f229baeebd() {
        return new Krugf41262d20f5d4a728368d2f229baeebd._KrugScriptLoader();
      }
      private static object CreateKrug228d691a85854c83b486b61bcee36657() {
        return new Krug228d691a85854c83b486b61bcee36657._KrugScriptLoader();
      }
      private static object CreateKruge23439e367de4c059e0320f54281afad() {
        return new Kruge23439e367de4c059e0320f54281afad._KrugScriptLoader();
      }
      private static object CreateKrugea362431d0044261910e811d8a8dcae4() {
        return new Krugea362431d0044261910e811d8a8dcae4._KrugScriptLoader();
      }
      private static object CreateKruge65aff9b3f1d40ec864d1299cc42e618() {
        return new Kruge65aff9b3f1d40ec864d1299cc42e618._KrugScriptLoader();
      }
      private static object CreateKrug17ec3126382b4403bb56e99ba38c1218() {
        return new Krug17ec3126382b4403bb56e99ba38c1218._KrugScriptLoader();
      }
      private static object CreateKrugc455b496c09648538e6831db597d6d6d() {
        return new Krugc455b496c09648538e6831db597d6d6d._KrugScriptLoader();
      }
      private static object CreateKrug735e7fe772344ece9fb214d414d63ce5() {
        return new Krug735e7fe772344ece9fb214d414d63ce5._KrugScriptLoader();
      }
      private static object CreateKrug58231af0d2904bac8563f7cade9e4837() {
        return new Krug58231af0d2904bac8563f7cade9e4837._KrugScriptLoader();
      }
      private static object CreateKrug008c3cc7502345408086477b7b900da8() {
        return new Krug008c3cc7502345408086477b7b900da8._KrugScriptLoader();
      }
      private static object CreateKrug5bc3545ae528463b9894c354a92a1855() {
        return new Krug5bc3545ae528463b9894c354a92a1855._KrugScriptLoader();
      }
      /// <summary>
      /// The sequence moves from abz to aca. Every loader type built below is again distinct, and
      /// none appears twice in this file.
      /// </summary>
      private static object CreateKruga2b39b41ed5d48ce863e4edd15b442aa() {
        return new Kruga2b39b41ed5d48ce863e4edd15b442aa._KrugScriptLoader();
      }
      private static object CreateKrug9051ba10dfc64cc8b334bb405f3f026e() {
        return new Krug9051ba10dfc64cc8b334bb405f3f026e._KrugScriptLoader();
      }
      private static object CreateKrug5c7697df4eb84b4d8c3264c2c0b62526() {
        return new Krug5c7697df4eb84b4d8c3264c2c0b62526._KrugScriptLoader();
      }
      private static object CreateKrug7936b12a948b4fd3b6039bc75a3361b5() {
        return new Krug7936b12a948b4fd3b6039bc75a3361b5._KrugScriptLoader();
      }
      private static object CreateKrug00f566e3f12243278e95b46ed2342399() {
        return new Krug00f566e3f12243278e95b46ed2342399._KrugScriptLoader();
      }
      private static object CreateKrug918a579b17c6460aa4689c258bac8d9d() {
        return new Krug918a579b17c6460aa4689c258bac8d9d._KrugScriptLoader();
      }
      private static object CreateKrug104128f77a1c4cb5bf7bfafa68a22453() {
        return new Krug104128f77a1c4cb5bf7bfafa68a22453._KrugScriptLoader();
      }
      private static object CreateEvvito() {
        return new Evvito._KrugScriptLoader();
      }
      private static object CreatePridevo() {
        return new Pridevo._KrugScriptLoader();
      }
      /// <summary>
      /// Counting from CreateQuarazo, this declaration holds 172 factories, the size of the range
      /// 173 to 344 inclusive (344 - 173 + 1 = 172). Adding or removing one here changes that
      /// count.
      /// </summary>
      private static object CreateZendanor() {
        return new Zendanor._KrugScriptLoader();
      }
      /// <summary>
      /// This is the last factory in this part. A new loader needs its own method with an unused
      /// name and its own namespace-qualified new expression, following the same one-line pattern.
      /// </summary>
      private static object CreateBraratra() {
        return new Braratra._KrugScriptLoader();
      }
    }
}
