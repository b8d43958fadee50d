/*
 * A numeric keypad that writes digits into a Text field. Each digit button appends its number
 * while the text is shorter than numCount. deleteButton clears the whole text, and backButton
 * removes the last character.
 */
using UnityEngine;
using UnityEngine.UI;
public class Computer : MonoBehaviour
{
    
    public Text inputText;
    public Button bt_1, bt_2, bt_3, bt_4, bt_5, bt_6, bt_7, bt_8, bt_9, bt_0, deleteButton,backButton;
    public int numCount = 3; 
    // Use this for initialization
    void Start ()
    {
        bt_1.onClick.AddListener(() => { inputNum(1); });
        bt_2.onClick.AddListener(() => { inputNum(2); });
        bt_3.onClick.AddListener(() => { inputNum(3); });
        bt_4.onClick.AddListener(() => { inputNum(4); });
        bt_5.onClick.AddListener(() => { inputNum(5); });
        bt_6.onClick.AddListener(() => { inputNum(6); });
        bt_7.onClick.AddListener(() => { inputNum(7); });
        bt_8.onClick.AddListener(() => { inputNum(8); });
        bt_9.onClick.AddListener(() => { inputNum(9); });
        bt_0.onClick.AddListener(() => { inputNum(0); });
        // backButton is wired to BackClear, which removes one character, and deleteButton to
        // Delete, which clears everything.
        backButton.onClick.AddListener(BackClear);
        deleteButton.onClick.AddListener(Delete);
    }
    void inputNum(int num)
    {
        // At most numCount digits are accepted.
        if(inputText.text.Length >= numCount)
        {
            return;
        }
        // string.Empty + num turns the int into its digit. With numCount 3, pressing 1, 2, 3 and
        // then 4 leaves "123".
        inputText.text += string.Empty + num;
    }


    private void Delete()
    {
        inputText.text = string.Empty;
    }

    private void BackClear()
    {
        if (inputText.text.Length == 0)
        {
            return;
        }
        // Keeps all but the last character, so "123" becomes "12". The empty check above keeps the
        // Substring length from going negative.
        inputText.text = inputText.text.Substring(0,inputText.text.Length-1);
    }
	
    

	// Update is called once per frame
	void Update ()
    {
		
	}
}
