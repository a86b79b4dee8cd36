/*
 * Frees the MeshFilter's shared mesh when this component is destroyed.
 */
using UnityEngine;

namespace Peltarix{
public class OwnedMesh:MonoBehaviour
{
    void OnDestroy()
    {
        var f=GetComponent<MeshFilter>();
        if(f)Object.Destroy(f.sharedMesh);
    }
}
}
