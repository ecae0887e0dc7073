// Stand-in for Unity's Standard Assets, written from this project's scripts: components whose
// enabled flag the scripts switch. They draw nothing and read no mouse.
namespace UnityStandardAssets.ImageEffects {
	public class Grayscale : UnityEngine.MonoBehaviour {
	}

	public class Blur : UnityEngine.MonoBehaviour {
		public int iterations;
	}
}

public class MouseLook : UnityEngine.MonoBehaviour {
}
