/*
 * A draggable tool that cuts objects named targetName. Start hooks TouchMove's start, drag and end
 * events. Each drag step sweeps the box between the previous and current position, cracking and
 * destroying any match, and on release the tool snaps back to its starting point.
 */
using UnityEngine;

public class ScissorsProp : MonoBehaviour {

    private Vector3 startPos;

    private Vector3 lastPos;

    public string targetName = "AppleLine";

    // Use this for initialization
    void Start () {
        startPos = transform.position;
        GetComponent<TouchMove>().StartEventAddEvent += StartUse;
        GetComponent<TouchMove>().DragEventAddEvent += Use;
        GetComponent<TouchMove>().EndAddEvent += Back;
    }

    private void StartUse()
    {
        lastPos = transform.position;
    }
    private void Use()
    {
        Collider2D[] cols = Physics2D.OverlapAreaAll(lastPos, transform.position);
        for (int i = 0; i < cols.Length; i++)
        {
            if (cols[i].name == targetName)
            {
                cols[i].GetComponent<AppleLine>().OnCrack();
                Destroy(cols[i].gameObject);
            }
        }
        // Moving lastPos forward makes the next sweep cover only the newly dragged stretch.
        lastPos = transform.position;
    }

    private void Back()
    {
        transform.position = startPos;
    }

    // Update is called once per frame
    void Update () {
		
	}
}
