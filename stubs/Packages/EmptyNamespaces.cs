// Stand-ins for packages the scripts import without calling anything in them: DOTween
// (DG.Tweening), Stores, Sprites and the UI extensions (UnityEngine.UI.Extensions). Each holds
// one empty marker class only, so that the namespace exists.
namespace DG.Tweening { static class Imported { } }
namespace Stores { static class Imported { } }
namespace Sprites { static class Imported { } }
namespace UnityEngine.UI.Extensions { static class Imported { } }
