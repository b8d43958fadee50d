/*
 * A claim button for daily sign-in. SetTrue arms it and shows useSP. A click while it is armed
 * raises MySignEvent, switches back to startSP, disarms the button and plays the clip ac. Clicks
 * while it is not armed do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SignButton : MonoBehaviour, IPointerClickHandler {

    private bool isSign;

    public Sprite startSP;

    public Sprite useSP;

    public AudioClip ac;

    public delegate void MySignDelegate();
    public event MySignDelegate MySignEvent;

	// Use this for initialization
	void Awake () {
		
	}

    // Use this for initialization
    void Start()
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (isSign)
        {
            MySignEvent();
            GetComponent<Image>().sprite = startSP;
            isSign = false;
            MusicManager.Instance.PlayEFM(ac, Vector3.zero);
        }
        
    }

    public void SetTrue()
    {
        isSign = true;
        GetComponent<Image>().sprite = useSP;
    }
}
