using UnityEngine;

public class StartDownLine : MonoBehaviour {

    private float startPosY;

    // Use this for initialization
    void Start () {
        // Local y is used, so the floor moves with the parent.
        startPosY = transform.localPosition.y;
    }
	
	// Update is called once per frame
	void Update () {
        // Clamps from below only: the object can move up but never below its starting height.
        if (transform.localPosition.y < startPosY)
        {
            transform.localPosition = new Vector3(transform.localPosition.x, startPosY, transform.localPosition.z);
        }
	}
}
