/*
 * Builds a table that maps string keys to factory methods, so a caller can create a script loader
 * object by name at run time without naming its namespace in code. Every namespace above declares
 * its own empty partial _KrugScriptLoader class, and ScriptAssembly has one private static method
 * per namespace that creates that class and returns it as object. The static constructor fills
 * ModuleFactories with these methods before the table can first be read. Callers look up a key and
 * invoke the stored delegate, and each invocation builds a new instance.
 */
using System.Collections.Generic;
using Krug.Tools.Scripting;
using Krug.Tools;




using Krug.Tools;
using Krug.ObjectModel;
using Krug.ObjectModel.Historical;
using Krug.ObjectModel.Trends;
using Krug.PDO;
using Krug.PDO.Signals;
using Krug.PDO.Signals.Discrete;
using Krug.PDO.Signals.MulticonditionalDiscrete;
using Krug.PDO.Signals.NumericInterpretedDiscrete;
using Krug.PDO.Signals.OddEvenMethod;
using Krug.PDO.Signals.Remote;
using Krug.PDO.Signals.ValueList;
using Krug.SCADA.Core;
using Krug.GraphicEngine;
using Krug.GraphicEngine.Primitives;
using Krug.GraphicEngine.Core.Canvas;
using Krug.GraphicEngine.Core.Presentation;
using Krug.GraphicEngine.Core.Graphics;
using Krug.GraphicEngine.Tools;
using Krug.Tools.Scripting;
using Krug.Tools;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Web;


using Krug.Tools;
using Krug.ObjectModel;
using Krug.ObjectModel.HistoricalService;
using Krug.ObjectModel.Trends;
using Krug.SCADA.Core;
using Krug.GraphicEngine.Primitives;

namespace Krug19ccd4cdeec3414fbfb84354427face9 {
public partial class _KrugScriptLoader {
}
}

namespace Kruga24de2ae8a68438ca23d5342fad3e232 {
public partial class _KrugScriptLoader {
}
}

namespace Krugf3591952f4da4a10961593db8be5afb4 {
public partial class _KrugScriptLoader {
}
}

namespace Krug2ce90f5007914d5db908739aa8dc827b {
public partial class _KrugScriptLoader {
}
}

namespace Krug1c824932e7a94705a5feecf99c96c11d {
public partial class _KrugScriptLoader {
}
}

namespace Krugc704fbeeac244d799773202ff27973a3 {
public partial class _KrugScriptLoader {
}
}

namespace Krug2f75188f8d7b4162a984a98541978385 {
public partial class _KrugScriptLoader {
}
}

namespace Krugedec7fc0a93e493aac240d83228df051 {
public partial class _KrugScriptLoader {
}
}

namespace Krug4880e4f64b504ab2a0ca61dee9d8376d {
public partial class _KrugScriptLoader {
}
}

namespace Kruga9aef25adf604d44a843520d9f2b0f66 {
public partial class _KrugScriptLoader {
}
}

namespace Krug00c2e2b1f16f4ad192e186478135ab7b {
public partial class _KrugScriptLoader {
}
}

namespace Krugce7e48b1d1ae4b75be7d9a844af2a1e7 {
public partial class _KrugScriptLoader {
}
}

namespace Krug38f1d65ea4c347688fc83177b6a8d944 {
public partial class _KrugScriptLoader {
}
}

namespace Kruga76186c5fce943d99cd04f98786929d9 {
public partial class _KrugScriptLoader {
}
}

namespace Krugcf5d1758096040ee8c16c05f6f9cfb1f {
public partial class _KrugScriptLoader {
}
}

namespace Krug3ae7e9132b9b4085bd701ef4df4a7c0d {
public partial class _KrugScriptLoader {
}
}

namespace Krug40b8a43cd04b4ad8a1bd7b506ddba589 {
public partial class _KrugScriptLoader {
}
}

namespace Krug9c1c683648ce48e28501b8bc5de9c384 {
public partial class _KrugScriptLoader {
}
}

namespace Krug24b4e61fbdd743138fe17a9cd1accabe {
public partial class _KrugScriptLoader {
}
}

namespace Krug1704b4f84c334f74bfc1d35a3753072a {
public partial class _KrugScriptLoader {
}
}

namespace Krug023ee6dbed0b46e6ac24a4fbd6ba2d12 {
public partial class _KrugScriptLoader {
}
}

namespace Krug2026556ebf924bcc812e1b8ee9994f3d {
public partial class _KrugScriptLoader {
}
}

namespace Krugd077a519f49748a1a67e7da8519e835f {
public partial class _KrugScriptLoader {
}
}

namespace Krug6203dbd78dce4042ad97628499f1ac4e {
public partial class _KrugScriptLoader {
}
}

namespace Krugcce0b754889947c28b74fe7692941b84 {
public partial class _KrugScriptLoader {
}
}

namespace Krug58bbe92e25db43ad972b1527fa1ea005 {
public partial class _KrugScriptLoader {
}
}

namespace Krug21ec0b5e4c894e1cb62fd16ad05b438b {
public partial class _KrugScriptLoader {
}
}

namespace Krug856693acc13549639649fc6077c3b44e {
public partial class _KrugScriptLoader {
}
}

namespace Krug09bc0c62f92b4fda9264b3e128b8824b {
public partial class _KrugScriptLoader {
}
}

namespace Krug62a225d0324f4ebab0924ab08cac057d {
public partial class _KrugScriptLoader {
}
}

namespace Krug66053475ded04fcfa2c559be8fbf8271 {
public partial class _KrugScriptLoader {
}
}

namespace Krugb22a438db11b4544aeb8c5141a96159f {
public partial class _KrugScriptLoader {
}
}

namespace Krugea8ace8405da4ac8a172f6235efee281 {
public partial class _KrugScriptLoader {
}
}

namespace Kruge0818a92e9474cfb9a5afc9070ad89a6 {
public partial class _KrugScriptLoader {
}
}

namespace Krug0682d27c9d594d7eb901a079c2bb27b2 {
public partial class _KrugScriptLoader {
}
}

namespace Krug38e4ca2d2c864dab9e8e54e004d4ef86 {
public partial class _KrugScriptLoader {
}
}

namespace Krug492c83c84a154acd8967d56c123d96d5 {
public partial class _KrugScriptLoader {
}
}

namespace Krug126faf8b5efa4f8489b55e2e19e13f76 {
public partial class _KrugScriptLoader {
}
}

namespace Krug800aea96091743f89f93e04235ff14c6 {
public partial class _KrugScriptLoader {
}
}

namespace Krug092c7a60a62645a68708e2716013c359 {
public partial class _KrugScriptLoader {
}
}

namespace Krugfaee6518a02043879ffc2a49b7ea3302 {
public partial class _KrugScriptLoader {
}
}

namespace Krug1b049e877f2d48319ec068d5dc506d15 {
public partial class _KrugScriptLoader {
}
}

namespace Krugd341b4bde13d4ae0a530f5e66f877778 {
public partial class _KrugScriptLoader {
}
}

namespace Krugafb483ee89bf4d6ea3c626802dd903ca {
public partial class _KrugScriptLoader {
}
}

namespace Krug61f8226346cc4d7b87de994ce2e3f3c7 {
public partial class _KrugScriptLoader {
}
}

namespace Krugf0d7ade07f3746c797a97fcc2c9c1bf2 {
public partial class _KrugScriptLoader {
}
}

namespace Krug704e90bbec074256824ede2ac6f389fb {
public partial class _KrugScriptLoader {
}
}

namespace Krug00fa848b95464797a86d6f350bddf5ed {
public partial class _KrugScriptLoader {
}
}

namespace Norrivio {
public partial class _KrugScriptLoader {
}
}

namespace Renbedex {
public partial class _KrugScriptLoader {
}
}

namespace Galvavel {
public partial class _KrugScriptLoader {
}
}

namespace Drarotra {
public partial class _KrugScriptLoader {
}
}

namespace Obberio {
public partial class _KrugScriptLoader {
}
}

namespace Eldazo {
public partial class _KrugScriptLoader {
}
}

namespace Selvitec {
public partial class _KrugScriptLoader {
}
}

namespace Zenreren {
public partial class _KrugScriptLoader {
}
}

namespace Weldero {
public partial class _KrugScriptLoader {
}
}

namespace Torvolia {
public partial class _KrugScriptLoader {
}
}

namespace Jaldetor {
public partial class _KrugScriptLoader {
}
}

namespace Cyvera {
public partial class _KrugScriptLoader {
}
}

namespace Zalvarex {
public partial class _KrugScriptLoader {
}
}

namespace Evvirix {
public partial class _KrugScriptLoader {
}
}

namespace Krugcc67a5f0187542bb9e0fb99a72836bd6 {
public partial class _KrugScriptLoader {
}
}

namespace Krug501860b1c875415f8d999d36997f0407 {
public partial class _KrugScriptLoader {
}
}

namespace Krug78bc94fd0b234b1fa63c433c9a1b9d38 {
public partial class _KrugScriptLoader {
}
}

namespace Krug92c18b36de6845738434033554e2f03f {
public partial class _KrugScriptLoader {
}
}

namespace Krug62fb719b02bb41adbb1c1b82902097ad {
public partial class _KrugScriptLoader {
}
}

namespace Krugda7714c4329e4dfdb91f7b454106d458 {
public partial class _KrugScriptLoader {
}
}

namespace Engine9fc3f531cad240a88165c0459a038d53 {
	/// <summary>
	/// Being a static class, it cannot be instantiated or inherited and holds no per-instance
	/// state. Its only shared state is the ModuleFactories table, which is written in the static
	/// constructor and read by callers afterwards.
	/// </summary>
	public static class ScriptAssembly {
		
		


		/// <summary>
		/// The runtime runs this constructor once, on the first access to ModuleFactories or any
		/// other static member, and makes other threads wait until it finishes. As a result, no
		/// lookup can see a half-filled table. If a line here threw, the type would become
		/// unusable, and every later access would raise TypeInitializationException.
		/// </summary>
		static ScriptAssembly() {
			// The dictionary uses the default string comparer, which is ordinal and
			// case-sensitive, so a lookup with "norrivio" would not find the "Norrivio" entry. The
			// readonly field may be assigned here even though it is declared further down, because
			// it has no initializer that could run first.
			ModuleFactories = new Dictionary<string, Krug.Tools.CreateAction<object>>();
			// Entries are registered with the indexer, not Add, so a repeated key would silently
			// replace the earlier factory instead of throwing ArgumentException, and keeping keys
			// unique is left to whoever edits this list. Each right-hand side is a method group
			// converted to a CreateAction<object> delegate, so that delegate type has to fit a
			// parameterless method that returns object.
			ModuleFactories["Krug19ccd4cdeec3414fbfb84354427face9"] = _Krug19ccd4cdeec3414fbfb84354427face9;
// In this list each key is spelled the same as the namespace whose class its factory constructs.
// For example, the key "Kruga24de2ae8a68438ca23d5342fad3e232" stores
// _Kruga24de2ae8a68438ca23d5342fad3e232, which creates
// global::Kruga24de2ae8a68438ca23d5342fad3e232._KrugScriptLoader. When adding a namespace, the
// declaration, the factory method and this registration must agree, or a key would yield an
// instance from a different namespace.
ModuleFactories["Kruga24de2ae8a68438ca23d5342fad3e232"] = _Kruga24de2ae8a68438ca23d5342fad3e232;
ModuleFactories["Krugf3591952f4da4a10961593db8be5afb4"] = _Krugf3591952f4da4a10961593db8be5afb4;
ModuleFactories["Krug2ce90f5007914d5db908739aa8dc827b"] = _Krug2ce90f5007914d5db908739aa8dc827b;
ModuleFactories["Krug1c824932e7a94705a5feecf99c96c11d"] = _Krug1c824932e7a94705a5feecf99c96c11d;
ModuleFactories["Krugc704fbeeac244d799773202ff27973a3"] = _Krugc704fbeeac244d799773202ff27973a3;
ModuleFactories["Krug2f75188f8d7b4162a984a98541978385"] = _Krug2f75188f8d7b4162a984a98541978385;
ModuleFactories["Krugedec7fc0a93e493aac240d83228df051"] = _Krugedec7fc0a93e493aac240d83228df051;
ModuleFactories["Krug4880e4f64b504ab2a0ca61dee9d8376d"] = _Krug4880e4f64b504ab2a0ca61dee9d8376d;
ModuleFactories["Kruga9aef25adf604d44a843520d9f2b0f66"] = _Kruga9aef25adf604d44a843520d9f2b0f66;
ModuleFactories["Krug00c2e2b1f16f4ad192e186478135ab7b"] = _Krug00c2e2b1f16f4ad192e186478135ab7b;
ModuleFactories["Krugce7e48b1d1ae4b75be7d9a844af2a1e7"] = _Krugce7e48b1d1ae4b75be7d9a844af2a1e7;
ModuleFactories["Krug38f1d65ea4c347688fc83177b6a8d944"] = _Krug38f1d65ea4c347688fc83177b6a8d944;
ModuleFactories["Kruga76186c5fce943d99cd04f98786929d9"] = _Kruga76186c5fce943d99cd04f98786929d9;
ModuleFactories["Krugcf5d1758096040ee8c16c05f6f9cfb1f"] = _Krugcf5d1758096040ee8c16c05f6f9cfb1f;
ModuleFactories["Krug3ae7e9132b9b4085bd701ef4df4a7c0d"] = _Krug3ae7e9132b9b4085bd701ef4df4a7c0d;
ModuleFactories["Krug40b8a43cd04b4ad8a1bd7b506ddba589"] = _Krug40b8a43cd04b4ad8a1bd7b506ddba589;
ModuleFactories["Krug9c1c683648ce48e28501b8bc5de9c384"] = _Krug9c1c683648ce48e28501b8bc5de9c384;
ModuleFactories["Krug24b4e61fbdd743138fe17a9cd1accabe"] = _Krug24b4e61fbdd743138fe17a9cd1accabe;
ModuleFactories["Krug1704b4f84c334f74bfc1d35a3753072a"] = _Krug1704b4f84c334f74bfc1d35a3753072a;
ModuleFactories["Krug023ee6dbed0b46e6ac24a4fbd6ba2d12"] = _Krug023ee6dbed0b46e6ac24a4fbd6ba2d12;
ModuleFactories["Krug2026556ebf924bcc812e1b8ee9994f3d"] = _Krug2026556ebf924bcc812e1b8ee9994f3d;
ModuleFactories["Krugd077a519f49748a1a67e7da8519e835f"] = _Krugd077a519f49748a1a67e7da8519e835f;
ModuleFactories["Krug6203dbd78dce4042ad97628499f1ac4e"] = _Krug6203dbd78dce4042ad97628499f1ac4e;
ModuleFactories["Krugcce0b754889947c28b74fe7692941b84"] = _Krugcce0b754889947c28b74fe7692941b84;
ModuleFactories["Krug58bbe92e25db43ad972b1527fa1ea005"] = _Krug58bbe92e25db43ad972b1527fa1ea005;
ModuleFactories["Krug21ec0b5e4c894e1cb62fd16ad05b438b"] = _Krug21ec0b5e4c894e1cb62fd16ad05b438b;
ModuleFactories["Krug856693acc13549639649fc6077c3b44e"] = _Krug856693acc13549639649fc6077c3b44e;
ModuleFactories["Krug09bc0c62f92b4fda9264b3e128b8824b"] = _Krug09bc0c62f92b4fda9264b3e128b8824b;
ModuleFactories["Krug62a225d0324f4ebab0924ab08cac057d"] = _Krug62a225d0324f4ebab0924ab08cac057d;
ModuleFactories["Krug66053475ded04fcfa2c559be8fbf8271"] = _Krug66053475ded04fcfa2c559be8fbf8271;
ModuleFactories["Krugb22a438db11b4544aeb8c5141a96159f"] = _Krugb22a438db11b4544aeb8c5141a96159f;
ModuleFactories["Krugea8ace8405da4ac8a172f6235efee281"] = _Krugea8ace8405da4ac8a172f6235efee281;
ModuleFactories["Kruge0818a92e9474cfb9a5afc9070ad89a6"] = _Kruge0818a92e9474cfb9a5afc9070ad89a6;
ModuleFactories["Krug0682d27c9d594d7eb901a079c2bb27b2"] = _Krug0682d27c9d594d7eb901a079c2bb27b2;
ModuleFactories["Krug38e4ca2d2c864dab9e8e54e004d4ef86"] = _Krug38e4ca2d2c864dab9e8e54e004d4ef86;
ModuleFactories["Krug492c83c84a154acd8967d56c123d96d5"] = _Krug492c83c84a154acd8967d56c123d96d5;
ModuleFactories["Krug126faf8b5efa4f8489b55e2e19e13f76"] = _Krug126faf8b5efa4f8489b55e2e19e13f76;
ModuleFactories["Krug800aea96091743f89f93e04235ff14c6"] = _Krug800aea96091743f89f93e04235ff14c6;
ModuleFactories["Krug092c7a60a62645a68708e2716013c359"] = _Krug092c7a60a62645a68708e2716013c359;
ModuleFactories["Krugfaee6518a02043879ffc2a49b7ea3302"] = _Krugfaee6518a02043879ffc2a49b7ea3302;
ModuleFactories["Krug1b049e877f2d48319ec068d5dc506d15"] = _Krug1b049e877f2d48319ec068d5dc506d15;
ModuleFactories["Krugd341b4bde13d4ae0a530f5e66f877778"] = _Krugd341b4bde13d4ae0a530f5e66f877778;
ModuleFactories["Krugafb483ee89bf4d6ea3c626802dd903ca"] = _Krugafb483ee89bf4d6ea3c626802dd903ca;
ModuleFactories["Krug61f8226346cc4d7b87de994ce2e3f3c7"] = _Krug61f8226346cc4d7b87de994ce2e3f3c7;
ModuleFactories["Krugf0d7ade07f3746c797a97fcc2c9c1bf2"] = _Krugf0d7ade07f3746c797a97fcc2c9c1bf2;
ModuleFactories["Krug704e90bbec074256824ede2ac6f389fb"] = _Krug704e90bbec074256824ede2ac6f389fb;
ModuleFactories["Krug00fa848b95464797a86d6f350bddf5ed"] = _Krug00fa848b95464797a86d6f350bddf5ed;
// The keys from here on are shorter, but they are plain strings like the ones above and take part
// in lookup the same way. ModuleFactories["Norrivio"] returns the delegate for _Norrivio.
ModuleFactories["Norrivio"] = _Norrivio;
ModuleFactories["Renbedex"] = _Renbedex;
ModuleFactories["Galvavel"] = _Galvavel;
ModuleFactories["Drarotra"] = _Drarotra;
ModuleFactories["Obberio"] = _Obberio;
ModuleFactories["Eldazo"] = _Eldazo;
ModuleFactories["Selvitec"] = _Selvitec;
ModuleFactories["Zenreren"] = _Zenreren;
ModuleFactories["Weldero"] = _Weldero;
ModuleFactories["Torvolia"] = _Torvolia;
ModuleFactories["Jaldetor"] = _Jaldetor;
ModuleFactories["Cyvera"] = _Cyvera;
ModuleFactories["Zalvarex"] = _Zalvarex;
ModuleFactories["Evvirix"] = _Evvirix;
// Registration continues after the short-named group. A Dictionary does not promise to enumerate
// in insertion order, so code that walks ModuleFactories should not rely on the order of this
// listing.
ModuleFactories["Krugcc67a5f0187542bb9e0fb99a72836bd6"] = _Krugcc67a5f0187542bb9e0fb99a72836bd6;
ModuleFactories["Krug501860b1c875415f8d999d36997f0407"] = _Krug501860b1c875415f8d999d36997f0407;
ModuleFactories["Krug78bc94fd0b234b1fa63c433c9a1b9d38"] = _Krug78bc94fd0b234b1fa63c433c9a1b9d38;
ModuleFactories["Krug92c18b36de6845738434033554e2f03f"] = _Krug92c18b36de6845738434033554e2f03f;
ModuleFactories["Krug62fb719b02bb41adbb1c1b82902097ad"] = _Krug62fb719b02bb41adbb1c1b82902097ad;
// This is the last registration. With the 68 assignments above and no repeated key,
// ModuleFactories.Count is 68 once the constructor returns.
ModuleFactories["Krugda7714c4329e4dfdb91f7b454106d458"] = _Krugda7714c4329e4dfdb91f7b454106d458;
		}

		/// <summary>
		/// Returns a fresh instance typed as object, so a caller must cast it to use anything
		/// beyond object's members. The global:: prefix resolves the name from the root namespace
		/// instead of relative to Engine9fc3f531cad240a88165c0459a038d53. Without it, a nested
		/// namespace or type with the same first segment could capture the reference.
		/// </summary>
		static object _Krug19ccd4cdeec3414fbfb84354427face9() {
			return new global::Krug19ccd4cdeec3414fbfb84354427face9._KrugScriptLoader();
		}
/// <summary>
/// Uses the implicit public parameterless constructor, which the class has because its declaration
/// above defines no constructor. Giving that class only constructors that take parameters would
/// make this line fail to compile.
/// </summary>
static object _Kruga24de2ae8a68438ca23d5342fad3e232() {
			return new global::Kruga24de2ae8a68438ca23d5342fad3e232._KrugScriptLoader();
		}
static object _Krugf3591952f4da4a10961593db8be5afb4() {
			return new global::Krugf3591952f4da4a10961593db8be5afb4._KrugScriptLoader();
		}
static object _Krug2ce90f5007914d5db908739aa8dc827b() {
			return new global::Krug2ce90f5007914d5db908739aa8dc827b._KrugScriptLoader();
		}
static object _Krug1c824932e7a94705a5feecf99c96c11d() {
			return new global::Krug1c824932e7a94705a5feecf99c96c11d._KrugScriptLoader();
		}
static object _Krugc704fbeeac244d799773202ff27973a3() {
			return new global::Krugc704fbeeac244d799773202ff27973a3._KrugScriptLoader();
		}
static object _Krug2f75188f8d7b4162a984a98541978385() {
			return new global::Krug2f75188f8d7b4162a984a98541978385._KrugScriptLoader();
		}
static object _Krugedec7fc0a93e493aac240d83228df051() {
			return new global::Krugedec7fc0a93e493aac240d83228df051._KrugScriptLoader();
		}
static object _Krug4880e4f64b504ab2a0ca61dee9d8376d() {
			return new global::Krug4880e4f64b504ab2a0ca61dee9d8376d._KrugScriptLoader();
		}
static object _Kruga9aef25adf604d44a843520d9f2b0f66() {
			return new global::Kruga9aef25adf604d44a843520d9f2b0f66._KrugScriptLoader();
		}
static object _Krug00c2e2b1f16f4ad192e186478135ab7b() {
			return new global::Krug00c2e2b1f16f4ad192e186478135ab7b._KrugScriptLoader();
		}
static object _Krugce7e48b1d1ae4b75be7d9a844af2a1e7() {
			return new global::Krugce7e48b1d1ae4b75be7d9a844af2a1e7._KrugScriptLoader();
		}
static object _Krug38f1d65ea4c347688fc83177b6a8d944() {
			return new global::Krug38f1d65ea4c347688fc83177b6a8d944._KrugScriptLoader();
		}
static object _Kruga76186c5fce943d99cd04f98786929d9() {
			return new global::Kruga76186c5fce943d99cd04f98786929d9._KrugScriptLoader();
		}
static object _Krugcf5d1758096040ee8c16c05f6f9cfb1f() {
			return new global::Krugcf5d1758096040ee8c16c05f6f9cfb1f._KrugScriptLoader();
		}
static object _Krug3ae7e9132b9b4085bd701ef4df4a7c0d() {
			return new global::Krug3ae7e9132b9b4085bd701ef4df4a7c0d._KrugScriptLoader();
		}
static object _Krug40b8a43cd04b4ad8a1bd7b506ddba589() {
			return new global::Krug40b8a43cd04b4ad8a1bd7b506ddba589._KrugScriptLoader();
		}
static object _Krug9c1c683648ce48e28501b8bc5de9c384() {
			return new global::Krug9c1c683648ce48e28501b8bc5de9c384._KrugScriptLoader();
		}
static object _Krug24b4e61fbdd743138fe17a9cd1accabe() {
			return new global::Krug24b4e61fbdd743138fe17a9cd1accabe._KrugScriptLoader();
		}
/// <summary>
/// Worked example: ModuleFactories["Krug1704b4f84c334f74bfc1d35a3753072a"]() invokes this method
/// and yields a new Krug1704b4f84c334f74bfc1d35a3753072a._KrugScriptLoader. Invoking the delegate
/// twice yields two distinct objects, so ReferenceEquals on the two results is false.
/// </summary>
static object _Krug1704b4f84c334f74bfc1d35a3753072a() {
			return new global::Krug1704b4f84c334f74bfc1d35a3753072a._KrugScriptLoader();
		}
static object _Krug023ee6dbed0b46e6ac24a4fbd6ba2d12() {
			return new global::Krug023ee6dbed0b46e6ac24a4fbd6ba2d12._KrugScriptLoader();
		}
static object _Krug2026556ebf924bcc812e1b8ee9994f3d() {
			return new global::Krug2026556ebf924bcc812e1b8ee9994f3d._KrugScriptLoader();
		}
static object _Krugd077a519f49748a1a67e7da8519e835f() {
			return new global::Krugd077a519f49748a1a67e7da8519e835f._KrugScriptLoader();
		}
static object _Krug6203dbd78dce4042ad97628499f1ac4e() {
			return new global::Krug6203dbd78dce4042ad97628499f1ac4e._KrugScriptLoader();
		}
static object _Krugcce0b754889947c28b74fe7692941b84() {
			return new global::Krugcce0b754889947c28b74fe7692941b84._KrugScriptLoader();
		}
static object _Krug58bbe92e25db43ad972b1527fa1ea005() {
			return new global::Krug58bbe92e25db43ad972b1527fa1ea005._KrugScriptLoader();
		}
static object _Krug21ec0b5e4c894e1cb62fd16ad05b438b() {
			return new global::Krug21ec0b5e4c894e1cb62fd16ad05b438b._KrugScriptLoader();
		}
static object _Krug856693acc13549639649fc6077c3b44e() {
			return new global::Krug856693acc13549639649fc6077c3b44e._KrugScriptLoader();
		}
static object _Krug09bc0c62f92b4fda9264b3e128b8824b() {
			return new global::Krug09bc0c62f92b4fda9264b3e128b8824b._KrugScriptLoader();
		}
static object _Krug62a225d0324f4ebab0924ab08cac057d() {
			return new global::Krug62a225d0324f4ebab0924ab08cac057d._KrugScriptLoader();
		}
static object _Krug66053475ded04fcfa2c559be8fbf8271() {
			return new global::Krug66053475ded04fcfa2c559be8fbf8271._KrugScriptLoader();
		}
static object _Krugb22a438db11b4544aeb8c5141a96159f() {
			return new global::Krugb22a438db11b4544aeb8c5141a96159f._KrugScriptLoader();
		}
static object _Krugea8ace8405da4ac8a172f6235efee281() {
			return new global::Krugea8ace8405da4ac8a172f6235efee281._KrugScriptLoader();
		}
/// <summary>
/// These methods carry no access modifier, so they are private. Code outside ScriptAssembly can
/// reach them only through the delegates stored in ModuleFactories.
/// </summary>
static object _Kruge0818a92e9474cfb9a5afc9070ad89a6() {
			return new global::Kruge0818a92e9474cfb9a5afc9070ad89a6._KrugScriptLoader();
		}
static object _Krug0682d27c9d594d7eb901a079c2bb27b2() {
			return new global::Krug0682d27c9d594d7eb901a079c2bb27b2._KrugScriptLoader();
		}
static object _Krug38e4ca2d2c864dab9e8e54e004d4ef86() {
			return new global::Krug38e4ca2d2c864dab9e8e54e004d4ef86._KrugScriptLoader();
		}
static object _Krug492c83c84a154acd8967d56c123d96d5() {
			return new global::Krug492c83c84a154acd8967d56c123d96d5._KrugScriptLoader();
		}
static object _Krug126faf8b5efa4f8489b55e2e19e13f76() {
			return new global::Krug126faf8b5efa4f8489b55e2e19e13f76._KrugScriptLoader();
		}
static object _Krug800aea96091743f89f93e04235ff14c6() {
			return new global::Krug800aea96091743f89f93e04235ff14c6._KrugScriptLoader();
		}
static object _Krug092c7a60a62645a68708e2716013c359() {
			return new global::Krug092c7a60a62645a68708e2716013c359._KrugScriptLoader();
		}
static object _Krugfaee6518a02043879ffc2a49b7ea3302() {
			return new global::Krugfaee6518a02043879ffc2a49b7ea3302._KrugScriptLoader();
		}
static object _Krug1b049e877f2d48319ec068d5dc506d15() {
			return new global::Krug1b049e877f2d48319ec068d5dc506d15._KrugScriptLoader();
		}
static object _Krugd341b4bde13d4ae0a530f5e66f877778() {
			return new global::Krugd341b4bde13d4ae0a530f5e66f877778._KrugScriptLoader();
		}
static object _Krugafb483ee89bf4d6ea3c626802dd903ca() {
			return new global::Krugafb483ee89bf4d6ea3c626802dd903ca._KrugScriptLoader();
		}
static object _Krug61f8226346cc4d7b87de994ce2e3f3c7() {
			return new global::Krug61f8226346cc4d7b87de994ce2e3f3c7._KrugScriptLoader();
		}
static object _Krugf0d7ade07f3746c797a97fcc2c9c1bf2() {
			return new global::Krugf0d7ade07f3746c797a97fcc2c9c1bf2._KrugScriptLoader();
		}
static object _Krug704e90bbec074256824ede2ac6f389fb() {
			return new global::Krug704e90bbec074256824ede2ac6f389fb._KrugScriptLoader();
		}
static object _Krug00fa848b95464797a86d6f350bddf5ed() {
			return new global::Krug00fa848b95464797a86d6f350bddf5ed._KrugScriptLoader();
		}
/// <summary>
/// The classes all share the simple name _KrugScriptLoader but are distinct types. An object from
/// this factory matches "is global::Norrivio._KrugScriptLoader" and no other namespace's class of
/// that name.
/// </summary>
static object _Norrivio() {
			return new global::Norrivio._KrugScriptLoader();
		}
static object _Renbedex() {
			return new global::Renbedex._KrugScriptLoader();
		}
static object _Galvavel() {
			return new global::Galvavel._KrugScriptLoader();
		}
static object _Drarotra() {
			return new global::Drarotra._KrugScriptLoader();
		}
static object _Obberio() {
			return new global::Obberio._KrugScriptLoader();
		}
static object _Eldazo() {
			return new global::Eldazo._KrugScriptLoader();
		}
static object _Selvitec() {
			return new global::Selvitec._KrugScriptLoader();
		}
static object _Zenreren() {
			return new global::Zenreren._KrugScriptLoader();
		}
static object _Weldero() {
			return new global::Weldero._KrugScriptLoader();
		}
static object _Torvolia() {
			return new global::Torvolia._KrugScriptLoader();
		}
static object _Jaldetor() {
			return new global::Jaldetor._KrugScriptLoader();
		}
static object _Cyvera() {
			return new global::Cyvera._KrugScriptLoader();
		}
static object _Zalvarex() {
			return new global::Zalvarex._KrugScriptLoader();
		}
static object _Evvirix() {
			return new global::Evvirix._KrugScriptLoader();
		}
/// <summary>
/// This factory follows the same pattern as the earlier ones: no arguments, no caching, and one new
/// object per call, returned as object.
/// </summary>
static object _Krugcc67a5f0187542bb9e0fb99a72836bd6() {
			return new global::Krugcc67a5f0187542bb9e0fb99a72836bd6._KrugScriptLoader();
		}
static object _Krug501860b1c875415f8d999d36997f0407() {
			return new global::Krug501860b1c875415f8d999d36997f0407._KrugScriptLoader();
		}
static object _Krug78bc94fd0b234b1fa63c433c9a1b9d38() {
			return new global::Krug78bc94fd0b234b1fa63c433c9a1b9d38._KrugScriptLoader();
		}
static object _Krug92c18b36de6845738434033554e2f03f() {
			return new global::Krug92c18b36de6845738434033554e2f03f._KrugScriptLoader();
		}
static object _Krug62fb719b02bb41adbb1c1b82902097ad() {
			return new global::Krug62fb719b02bb41adbb1c1b82902097ad._KrugScriptLoader();
		}
/// <summary>
/// This is the last factory. Its key "Krugda7714c4329e4dfdb91f7b454106d458" is registered as the
/// final line of the static constructor, so removing this method without removing that line would
/// break compilation.
/// </summary>
static object _Krugda7714c4329e4dfdb91f7b454106d458() {
			return new global::Krugda7714c4329e4dfdb91f7b454106d458._KrugScriptLoader();
		}

		/// <summary>
		/// The readonly modifier stops the field from being reassigned after the static
		/// constructor, but the Dictionary itself stays mutable, so any code with access can add,
		/// replace or remove entries. A Dictionary supports many concurrent readers only while
		/// nothing writes to it, so later changes need outside locking. Reading a missing key with
		/// the indexer throws KeyNotFoundException, TryGetValue returns false instead, and a null
		/// key throws ArgumentNullException.
		/// </summary>
		public static readonly Dictionary<string, CreateAction<object>> ModuleFactories;

	}
}
