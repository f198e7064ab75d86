// Stand-in for the program's hidden string table: it decodes nothing and hands back the key itself,
// the name under which ResourceImages.resx keeps each resource.
using System.Globalization;

internal static class kh
{
    internal static string eze(int key)
    {
        return key.ToString(CultureInfo.InvariantCulture);
    }
}
