using UnityEngine;
using UnityEngine.UI;

public class ShakingCup : MonoBehaviour {

    public Text logText;

    public GameObject showGo;

    public float offect = 0.15f;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The cup triggers when the device is tilted so that acceleration.x is within offect of 1
        // (one g along x), e.g. 0.86 to 1.14 with the default.
        if (Mathf.Abs(Input.acceleration.x - 1f) < offect)
        {
            gameObject.SetActive(false);
            showGo.SetActive(true);
        }
    }
}
