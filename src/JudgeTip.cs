/*
 * Yes/no confirm dialog. Yes raises TipEvent and then destroys the dialog, and No only destroys
 * it; callers subscribe and set the text right after instantiating.
 */
using UnityEngine;
using UnityEngine.UI;
public class JudgeTip : MonoBehaviour
{
    public Button yesButton;
    public Button noButton;
    public Text showText;
    public delegate void TipDelegate();
    public event TipDelegate TipEvent;
    // Start is called before the first frame update
    void Start()
    {
        yesButton.onClick.AddListener(Yes);
        noButton.onClick.AddListener(No);
    }

    void Yes()
    {
        TipEvent.Invoke();
        Destroy(gameObject);
    }
    void No()
    {
        Destroy(gameObject);
    }
    public void SetText(string str)
    {
        showText.text = str;
    }
}
