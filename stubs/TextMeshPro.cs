// Stand-in for TextMesh Pro: the scripts import its namespace and call nothing in it.
namespace TMPro
{
    internal class TextMeshProNamespace { }
}
