using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;

[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
[System.Diagnostics.DebuggerNonUserCode]
internal sealed class ResourceImages {

    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;

    internal static ResourceManager GetResourceManager() {
        if (object.ReferenceEquals(resourceManager, null)) {
            resourceManager = new ResourceManager(kh.eze(-1949896158), typeof(ResourceImages).Assembly);
        }
        return resourceManager;
    }

    internal static CultureInfo GetCulture() {
        return resourceCulture;
    }

    internal static void SetCulture(CultureInfo culture) {
        resourceCulture = culture;
    }

    internal static Icon GetIconResource() {
        return (Icon)GetResourceManager().GetObject(kh.eze(-1949897855), resourceCulture);
    }

    internal static UnmanagedMemoryStream GetStreamResource() {
        return GetResourceManager().GetStream(kh.eze(-1949897385), resourceCulture);
    }

    internal static UnmanagedMemoryStream GetStreamResourceAlt() {
        return GetResourceManager().GetStream(kh.eze(-1949899995), resourceCulture);
    }
}
