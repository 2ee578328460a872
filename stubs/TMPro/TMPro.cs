// Stand-in for TextMesh Pro (namespace TMPro). It is a stand-in, not the package: src/ imports the
// namespace (C_SaveLoad.cs: using TMPro;) but calls none of its members, so this file holds only one
// empty type so that the namespace exists in the stand-in assembly.
namespace TMPro
{
    /// <summary>TextMesh Pro's UI text component; no member of it is called.</summary>
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
    }
}
