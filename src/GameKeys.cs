/// <summary>
/// Event names and PlayerPrefs keys under the names some views use; the values are the ones
/// EventNameList and PlayerPrefsTools hold.
/// </summary>
public static class GameKeys
{
    public const string OnEarningTimeChange = EventNameList.OnEarningTimeChange;
    public const string OnTaskIDChange = EventNameList.OnTaskChange;
    public const string Option_Music_ = PlayerPrefsTools.Option_Music;
    public const string Option_Volume = PlayerPrefsTools.Option_Volume;
}
