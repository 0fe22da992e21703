/*
 * Redraws the mesh as a line strip built from the indices of its first submesh; Update does
 * nothing.
 */
using UnityEngine;

public class PlayerShield : MonoBehaviour {
    void Start()
    {
        MeshFilter M = GetComponent<MeshFilter>();
        M.mesh.SetIndices(M.mesh.GetIndices(0), MeshTopology.LineStrip, 0);
    }

    void Update () {
	
	}
}
