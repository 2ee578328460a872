// Stand-in for Doozy UI (namespace Doozy.Engine.UI). It is a stand-in, not the package: src/ imports
// the namespace (LeaderBoardController.cs: using Doozy.Engine.UI;) but calls none of its members, so
// this file holds only one empty type so that the namespace exists in the stand-in assembly.
namespace Doozy.Engine.UI
{
    /// <summary>Doozy's UI view component; no member of it is called.</summary>
    public class UIView : UnityEngine.MonoBehaviour
    {
    }
}
