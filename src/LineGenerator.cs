/*
 * Spawns copies of a prefab at random points on the z = 0 plane when the object wakes, and keeps
 * them in a private array.
 */
using UnityEngine;

public class LineGenerator : MonoBehaviour {


    public int CountOfPrimitive = 50;
    public GameObject PrimitiveInstance;
    GameObject[] primitives;
    public Transform[] Transforms;

	void Awake () {
        Debug.Log("Awake");
        primitives = CreatePrimitives(CountOfPrimitive);
    }


    private GameObject[] CreatePrimitives(int count)
    {
        var result = new GameObject[count];
        for (int i = 0; i < CountOfPrimitive; i++)
        {

            // Integer Random.Range leaves out its upper bound, so x and y fall in -20 to 19 and z
            // is always 0.
            var x = Random.Range(-20, 20);
            var y = Random.Range(-20, 20);
            var z = Random.Range(0, 0);
            var obj = Instantiate(PrimitiveInstance, new Vector3(x, y, z), Quaternion.identity) as GameObject;
            result[i] = obj;
        }
        return result;
    }
}
