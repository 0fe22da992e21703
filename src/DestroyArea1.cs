/*
 * Component with no behaviour: Start and Update are both empty.
 */
using UnityEngine;

public class DestroyArea1 : MonoBehaviour
{

	void Start () {
	
	}
	
	void Update () {
	
	}
}
