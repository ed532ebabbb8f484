// Stand-ins for libraries that src/ only names in using lines: the tween library (DG.Tweening),
// asset bundles (AssetBundles) and the ILRuntime script runtime.
namespace DG.Tweening { internal static class NamespaceMarker { } }

namespace AssetBundles { internal static class NamespaceMarker { } }

namespace ILRuntime.CLR.TypeSystem { internal static class NamespaceMarker { } }

namespace ILRuntime.Runtime.Stack { internal static class NamespaceMarker { } }
