using UnityEngine;

public class StartUpLine : MonoBehaviour {

    private float startPosY;

	// Use this for initialization
	void Start () {
        // World y is used here, unlike StartDownLine, so the cap stays fixed even if the parent
        // moves.
        startPosY = transform.position.y;
    }
	
	// Update is called once per frame
	void Update () {
        // Clamps from above only: the object can drop but never rise above its start.
        if (transform.position.y > startPosY)
        {
            transform.position = new Vector3(transform.position.x, startPosY, transform.position.z);
        }
	}
}
