// 只被using引用的命名空间（各放一个内部类，命名空间才会出现在程序集里）
namespace LorreVia.Sql { internal static class NamespaceMarker { } }
namespace LorreVia.Net { internal static class NamespaceMarker { } }
namespace LorreVia.Log { internal static class NamespaceMarker { } }
namespace LorreVia.UI { internal static class NamespaceMarker { } }
namespace LorreVia.UIWidget { internal static class NamespaceMarker { } }
namespace LorreVia.Configure { internal static class NamespaceMarker { } }
namespace LorreVia.Service { internal static class NamespaceMarker { } }
namespace LorreVia.StringEx { internal static class NamespaceMarker { } }
namespace LorreVia.Core.Tools { internal static class NamespaceMarker { } }
namespace LorreVia.FileSystem.File { internal static class NamespaceMarker { } }
namespace LorreVia.ILRuntimeAdapter { internal static class NamespaceMarker { } }
namespace LorreVia.ILRuntimeAdapter.Value { internal static class NamespaceMarker { } }
namespace LorreVia.UFlux.Reactor { internal static class NamespaceMarker { } }
namespace LorreVia.UFlux.Model { internal static class NamespaceMarker { } }
namespace LorreVia.UFlux.Components { internal static class NamespaceMarker { } }
namespace LorreVia.UFlux.View { internal static class NamespaceMarker { } }
namespace LorreVia.UFlux.View.Props.TypeCheck { internal static class NamespaceMarker { } }
