// Stand-ins for outside namespaces that the game's scripts only name in a using line:
// DOTween (DG.Tweening), GameCore, and parts of Unity the scripts never call into.
namespace DG.Tweening { }
namespace GameCore { }
namespace UnityEngine.Sprites { }
namespace UnityEngine.U2D { }
namespace UnityEngine.Rendering { }
namespace UnityEngine.Diagnostics { }
