// Stand-ins for two namespaces that the game's scripts name in using lines only: Unity's uGUI
// (UnityEngine.UI) and Unity's first-person standard assets. Empty, as the scripts use none of
// their types.
namespace UnityEngine.UI {
}

namespace UnityStandardAssets.Characters.FirstPerson {
}
