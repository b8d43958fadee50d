/// <summary>
/// Plain singleton through which every level reports its win to GameConrtoller.
/// </summary>
public class WinMidddle
{
    private static WinMidddle _instance = null;
    public static WinMidddle Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new WinMidddle();
            }
            return _instance;
        }
    }

    public void GameWin()
    {
        GameConrtoller.Instance.Clearance();
    }
}
