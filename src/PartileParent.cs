using UnityEngine;

//ブースト後のエフェクトの親
public class PartileParent : MonoBehaviour {

	/// <summary>
	/// Hides the effect, so that showing it again at the end of the boost starts it afresh.
	/// </summary>
	public void init () {
		gameObject.SetActive (false);
	}
}
