/// <summary>
/// Lazy process-wide singleton of a plain class. Setting _instance to null makes the next
/// Instance build a fresh object.
/// </summary>
public class Singletons<T> where T : class, new()
{
    protected static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new T();
            }
            return _instance;
        }
    }
}
