using UnityEngine;
/// <summary>
/// Static hub for the "video over" event; it keeps handlers until they are removed or replaced.
/// </summary>
public class PlayVideoOver
{
    //播放视频有关
    /// <summary>
    /// 声明代理类型
    /// </summary>
    public delegate void PlayerAudioOverDelegate();

    /// <summary>
    /// 声明事件
    /// </summary>
    public static event PlayerAudioOverDelegate PlayerAudioOverEvent;

    /// <summary>
    /// 调用事件
    /// </summary>
    public static void UseEvent()
    {
        // The event is null when it has no handlers, so invoking it unguarded would throw.
        if (PlayerAudioOverEvent != null)
        {
            PlayerAudioOverEvent();
        }
    }

    /// <summary>
    /// 替换事件
    /// </summary>
    public static void ChangeEvent(PlayerAudioOverDelegate eventTemp)
    {
        // Subtracting the event from itself removes every current handler, so only eventTemp
        // remains.
        PlayerAudioOverEvent -= PlayerAudioOverEvent;
        PlayerAudioOverEvent += eventTemp;
    }
}
