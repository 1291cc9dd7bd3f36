/*
 * Supplies one factory method per script namespace, each building a fresh _KrugScriptLoader of
 * that namespace and returning it typed as object. The methods share no state and do not depend on
 * each other, so they can be called in any order and any number of times. Every loader class has
 * the same simple name, so the namespace prefix in each new expression is the only thing that
 * decides which loader type is built.
 */
namespace Engine8df608992f7d46daa83ebef21a651cc2
{
	public static partial class ScriptAssembly
	{
		/// <summary>
		/// Every call runs the constructor again and returns a new object; nothing is cached, so
		/// two calls yield two distinct loaders.
		/// </summary>
		private static object CreateKrug61e8964e06bb4378b11fce52066f8aba() { return new Krug61e8964e06bb4378b11fce52066f8aba._KrugScriptLoader(); } 
		private static object CreateKrug129f1d8e0f5345cdafcdaa02358779be() { return new Krug129f1d8e0f5345cdafcdaa02358779be._KrugScriptLoader(); } 
		private static object CreateKrug80b0e753e9a341909511fee6c9510afc() { return new Krug80b0e753e9a341909511fee6c9510afc._KrugScriptLoader(); } 
		private static object CreateKrugc67d17948abb4aefa8a09e44079989a8() { return new Krugc67d17948abb4aefa8a09e44079989a8._KrugScriptLoader(); } 
		private static object CreateKrugdd41546838eb416e917fac3568da8d89() { return new Krugdd41546838eb416e917fac3568da8d89._KrugScriptLoader(); } 
		private static object CreateKrugcf140d4d1b944774aeed64031c3d7c7d() { return new Krugcf140d4d1b944774aeed64031c3d7c7d._KrugScriptLoader(); } 
		private static object CreateKrugde205e092a2e445dbc55d5735fe963d2() { return new Krugde205e092a2e445dbc55d5735fe963d2._KrugScriptLoader(); } 
		private static object CreateKrug6f664aee851b464c850115d26197d443() { return new Krug6f664aee851b464c850115d26197d443._KrugScriptLoader(); } 
		private static object CreateKrug12695c72032944cf8aeddfa7b925bf8e() { return new Krug12695c72032944cf8aeddfa7b925bf8e._KrugScriptLoader(); } 
		/// <summary>
		/// Method names are Create plus the namespace name, whether that name is a Krug-prefixed
		/// hex string or a plain word; keeping this pairing lets the factory for a namespace be
		/// found by name alone.
		/// </summary>
		private static object CreateObralio() { return new Obralio._KrugScriptLoader(); } 
		private static object CreateMeltenor() { return new Meltenor._KrugScriptLoader(); } 
		private static object CreateRenrovo() { return new Renrovo._KrugScriptLoader(); } 
		private static object CreateMidano() { return new Midano._KrugScriptLoader(); } 
		private static object CreateEvnetia() { return new Evnetia._KrugScriptLoader(); } 
		private static object CreateKrugfd15c3b9bfde428e85fdb919fa8adb2f() { return new Krugfd15c3b9bfde428e85fdb919fa8adb2f._KrugScriptLoader(); } 
		private static object CreateKruge43fe3bd651b433eafb54eb44168af1a() { return new Kruge43fe3bd651b433eafb54eb44168af1a._KrugScriptLoader(); } 
		private static object CreateKrugd53f8c51ac1f420f9a160f445291afb1() { return new Krugd53f8c51ac1f420f9a160f445291afb1._KrugScriptLoader(); } 
		private static object CreateKrug3e40d40a883240639b7a9ce3944b888b() { return new Krug3e40d40a883240639b7a9ce3944b888b._KrugScriptLoader(); } 
		/// <summary>
		/// The return type is object rather than a loader type, so a caller must cast the result; a
		/// cast to a type or interface the loader does not have fails only at run time, not when
		/// compiling.
		/// </summary>
		private static object CreateGarreto() { return new Garreto._KrugScriptLoader(); } 
		private static object CreateDraralio() { return new Draralio._KrugScriptLoader(); } 
		private static object CreateIxdato() { return new Ixdato._KrugScriptLoader(); } 
		private static object CreateRennoto() { return new Rennoto._KrugScriptLoader(); } 
		private static object CreateLorvabex() { return new Lorvabex._KrugScriptLoader(); } 
		private static object CreateTalmerio() { return new Talmerio._KrugScriptLoader(); } 
		private static object CreateBelmeren() { return new Belmeren._KrugScriptLoader(); } 
		private static object CreateDralano() { return new Dralano._KrugScriptLoader(); } 
		private static object CreateLordadex() { return new Lordadex._KrugScriptLoader(); } 
		/// <summary>
		/// Each new expression needs the named namespace to contain a class called
		/// _KrugScriptLoader with an accessible parameterless constructor; if that class is renamed
		/// or removed, this line stops the build instead of failing later.
		/// </summary>
		private static object CreateKrug01d93709586d4201acb9aa5d0b7bb593() { return new Krug01d93709586d4201acb9aa5d0b7bb593._KrugScriptLoader(); } 
		private static object CreateKrug3d75ad53c4f9447aac9f3e9ad2ace315() { return new Krug3d75ad53c4f9447aac9f3e9ad2ace315._KrugScriptLoader(); } 
		private static object CreateKrug7eba72d40f2b4deead3cc7090ef2ac6e() { return new Krug7eba72d40f2b4deead3cc7090ef2ac6e._KrugScriptLoader(); } 
		private static object CreateKrug9bea7631640045a6808d3126b814bc64() { return new Krug9bea7631640045a6808d3126b814bc64._KrugScriptLoader(); } 
		private static object CreateKrugb9277c29da3046febf5d0fe972abcd55() { return new Krugb9277c29da3046febf5d0fe972abcd55._KrugScriptLoader(); } 
		private static object CreateAlteren() { return new Alteren._KrugScriptLoader(); } 
		private static object CreatePeldalia() { return new Peldalia._KrugScriptLoader(); } 
		private static object CreateBralatro() { return new Bralatro._KrugScriptLoader(); } 
		private static object CreateBeldelix() { return new Beldelix._KrugScriptLoader(); } 
		/// <summary>
		/// Adding a loader means adding one line of the same shape with a new method name; C#
		/// rejects two members with the same name and signature, so a reused name is caught by the
		/// compiler.
		/// </summary>
		private static object CreateKrug506a1d99d34647ecac56d8e3c386d585() { return new Krug506a1d99d34647ecac56d8e3c386d585._KrugScriptLoader(); } 
		private static object CreateKrug0d88e48e74544aab88aae676f732ada2() { return new Krug0d88e48e74544aab88aae676f732ada2._KrugScriptLoader(); } 
		private static object CreateKruge14fd0db71d741dcbc8b5415932956bc() { return new Kruge14fd0db71d741dcbc8b5415932956bc._KrugScriptLoader(); } 
		private static object CreateKrugfe9a6cb3d956415d88fe0dd9ae8bca84() { return new Krugfe9a6cb3d956415d88fe0dd9ae8bca84._KrugScriptLoader(); } 
		private static object CreateKrugb124aa7284e94f4395a3d770102ed795() { return new Krugb124aa7284e94f4395a3d770102ed795._KrugScriptLoader(); } 
		private static object CreateKrug9faafb554bce4c6bac66cf2480ba4d28() { return new Krug9faafb554bce4c6bac66cf2480ba4d28._KrugScriptLoader(); } 
		private static object CreateKrug7fa6f92a012f4fc39e2fc6ffb2d3090c() { return new Krug7fa6f92a012f4fc39e2fc6ffb2d3090c._KrugScriptLoader(); } 
		private static object CreateKrug1458804c320743fbbd5fa327cb4c5dff() { return new Krug1458804c320743fbbd5fa327cb4c5dff._KrugScriptLoader(); } 
		private static object CreateKrugfaaee890af474536b82149b6aea14429() { return new Krugfaaee890af474536b82149b6aea14429._KrugScriptLoader(); } 
		private static object CreateKrug27256281a2104cb8b45aa25c58eddad1() { return new Krug27256281a2104cb8b45aa25c58eddad1._KrugScriptLoader(); } 
		/// <summary>
		/// No method here reads or writes a static field, so concurrent calls from several threads
		/// do not interfere with each other within this code.
		/// </summary>
		private static object CreateKrugfd9c6200205f4cb28a561f177c5f6268() { return new Krugfd9c6200205f4cb28a561f177c5f6268._KrugScriptLoader(); } 
		private static object CreateKrug3382fc5b178c402d8c3dadbcccd36e5a() { return new Krug3382fc5b178c402d8c3dadbcccd36e5a._KrugScriptLoader(); } 
		private static object CreateKrug12f4038313814aecb851da621399c66d() { return new Krug12f4038313814aecb851da621399c66d._KrugScriptLoader(); } 
		private static object CreateKrugbfab4b7f69774ed4b755a30c43fa5474() { return new Krugbfab4b7f69774ed4b755a30c43fa5474._KrugScriptLoader(); } 
		private static object CreateKrug565f1487c31148749f7e10e837acdece() { return new Krug565f1487c31148749f7e10e837acdece._KrugScriptLoader(); } 
		private static object CreateKrugb4314d757f5e4c698f0ba3215b328bc1() { return new Krugb4314d757f5e4c698f0ba3215b328bc1._KrugScriptLoader(); } 
		private static object CreateKrug79cdd6e5f0c34e0994c596723c77efc1() { return new Krug79cdd6e5f0c34e0994c596723c77efc1._KrugScriptLoader(); } 
		private static object CreateKrug94e41bf2c790497595294fb1b0b8f7a1() { return new Krug94e41bf2c790497595294fb1b0b8f7a1._KrugScriptLoader(); } 
		private static object CreateKrugb49ec53ba3284bacaa748901a476607c() { return new Krugb49ec53ba3284bacaa748901a476607c._KrugScriptLoader(); } 
		private static object CreateKrug90d8c68b5d0a42b59ec46fcb3e8288b1() { return new Krug90d8c68b5d0a42b59ec46fcb3e8288b1._KrugScriptLoader(); } 
		/// <summary>
		/// An exception thrown by a loader's constructor is not caught here and passes straight to
		/// the caller of the factory method.
		/// </summary>
		private static object CreateKrugc700507296bf4403afd5d330f443a5fa() { return new Krugc700507296bf4403afd5d330f443a5fa._KrugScriptLoader(); } 
		private static object CreateKrugf2a7ec4add4f4ef58d481c389739f25c() { return new Krugf2a7ec4add4f4ef58d481c389739f25c._KrugScriptLoader(); } 
		private static object CreateKrugedae541a19814d66bc5d870fd789e6f8() { return new Krugedae541a19814d66bc5d870fd789e6f8._KrugScriptLoader(); } 
		private static object CreateKrug4c50f444282e4a9491005b5749ff6a56() { return new Krug4c50f444282e4a9491005b5749ff6a56._KrugScriptLoader(); } 
		private static object CreateKrug272181814063462282bae9e584acbcbd() { return new Krug272181814063462282bae9e584acbcbd._KrugScriptLoader(); } 
		private static object CreateKruge232a7dff2c74a98a773d799e8dbd106() { return new Kruge232a7dff2c74a98a773d799e8dbd106._KrugScriptLoader(); } 
		private static object CreateKrugdce13a951e634a9d90af95316111a7cc() { return new Krugdce13a951e634a9d90af95316111a7cc._KrugScriptLoader(); } 
		private static object CreateKruge5853b28abbb435992a93eea96220347() { return new Kruge5853b28abbb435992a93eea96220347._KrugScriptLoader(); } 
		private static object CreateKrugf7211b5faf7946a5a4f53cebdd0d8ed2() { return new Krugf7211b5faf7946a5a4f53cebdd0d8ed2._KrugScriptLoader(); } 
		private static object CreateKrug2b5b1e3ff1e243cda115fb0c77fc0850() { return new Krug2b5b1e3ff1e243cda115fb0c77fc0850._KrugScriptLoader(); } 
		/// <summary>
		/// The list has no default or fallback entry, and the order of the methods has no effect on
		/// how any of them behaves.
		/// </summary>
		private static object CreateKrugf7787b8a636b4b19bc1d1a87e6e12f7f() { return new Krugf7787b8a636b4b19bc1d1a87e6e12f7f._KrugScriptLoader(); } 
	}
}
