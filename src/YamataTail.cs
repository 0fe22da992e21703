/*
 * The object keeps its last length positions and places its children along that history, so they
 * trail behind it. Each child faces away from the child after it.
 */
using UnityEngine;

public class YamataTail : MonoBehaviour
{
	public int length;
	Vector3[] previousPos;
	
	void Start ()
	{
		// length must be at least one; every slot starts at the spawn position, so the tail begins
		// folded onto the head.
		previousPos = new Vector3[length];
		for(int a=0; a<length; a++){
			previousPos[a] = transform.position;
		}
	}
	
	void Update ()
	{
		// The history only shifts when the head has moved, so a still head does not draw the tail
		// in.
		if(previousPos[0] == transform.position){
			return;
		}
		
		for(int a=length-1;a>0;a--){
			previousPos[a] = previousPos[a-1];
		}
		
		previousPos[0] = transform.position;
		
		for(int c=0;c<transform.childCount;c++){
			// Integer division spreads the children over the history: length 20 with 4 children
			// uses slots 0, 5, 10 and 15.
			transform.GetChild(c).position = previousPos[length*c/transform.childCount];
			if(c < transform.childCount - 1){
				transform.GetChild(c).rotation = Quaternion.FromToRotation(Vector3.up
					,transform.GetChild(c).position - transform.GetChild(c+1).position);
			}
			// The last child faces away from the one before it, which needs at least two children.
			if(c == transform.childCount - 1){
				transform.GetChild(c).rotation = Quaternion.FromToRotation(Vector3.up
					,transform.GetChild(c-1).position - transform.GetChild(c).position);
			}
		}
	}
}
