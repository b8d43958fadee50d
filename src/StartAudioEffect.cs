using UnityEngine;

public class StartAudioEffect : MonoBehaviour {

    public AudioClip ac;

	// Use this for initialization
	void Start () {
        // Plays once when the object starts, at the origin.
        MusicManager.Instance.PlayEFM(ac,Vector3.zero);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
