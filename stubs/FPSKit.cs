// Stand-in for the FPS kit (not the kit): its player parts, which the level only holds, and its mouse lock.
using UnityEngine;

public class GunHanddle : MonoBehaviour {
}

public class FPSController : MonoBehaviour {
}

public static class MouseLock {
	public static bool MouseLocked;
}
