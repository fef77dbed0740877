using UnityEngine;

public class HierbaViento : MonoBehaviour {

    private float x;
    private float y;
    private float z;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        z--;
        gameObject.transform.rotation = Quaternion.Euler(0, 0, z);
        if (z == -8f)
            z = 0;
    }
}
