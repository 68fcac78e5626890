// Stand-in for the UFPS first-person framework's crosshair and HUD: components that the pause menu
// turns off and on. They draw nothing here. Not UFPS.
using UnityEngine;

public class vp_SimpleCrosshair : MonoBehaviour {
}

public class vp_SimpleHUD : MonoBehaviour {
}
