/*
 * On wake, puts one randomly chosen mesh from the array on the filter, then removes this
 * component.
 */
using UnityEngine;

public class MeshRandomizer : MonoBehaviour
{
    [SerializeField] private Mesh[] _Mesh;
    [SerializeField] private MeshFilter _MeshFilter;

    private void Awake()
    {
        int index = UnityEngine.Random.Range(0, this._Mesh.Length);
        this._MeshFilter.mesh = this._Mesh[index];
        Destroy(this);
    }
}
