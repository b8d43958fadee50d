/*
 * Shows keyGO on a Vibrator event, but only while this object's local x is below -30. Update
 * subscribes ShowKey on entering that zone and unsubscribes it on leaving.
 */
using UnityEngine;
public class VibratorKey : MonoBehaviour
{
    public GameObject keyGO;
    private bool isShow;
    private bool isAdd;
    void Start()
    {
      

    }
    private void ShowKey()
    {
        isShow = true;
        keyGO.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.localPosition.x < -30)
        {

            // isAdd keeps the handler from being added or removed more than once.
            if (!isAdd)
            {
                GetComponent<Vibrator>().virbratorEvent += ShowKey;
                Debug.Log("添加事件");
                isAdd = true;
            }
        }
        else
        {
            if (isAdd)
            {
                GetComponent<Vibrator>().virbratorEvent -= ShowKey;
                Debug.Log("移除");
                isAdd = false;
            }
        }
    }
}
