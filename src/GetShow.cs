/*
 * Displays a reward count, for example SetTextCount(3) shows "+3".
 */
using UnityEngine;
using UnityEngine.UI;
public class GetShow : MonoBehaviour
{
    private Text text;
    void Awake()
    {
        text = GetComponentInChildren<Text>();
    }
    public void SetTextCount(int count)
    {
        text.text = "+" + count;
    }
}
