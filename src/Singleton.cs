/// <summary>
/// Lazily created shared instance of T: the first Get builds it.
/// </summary>
public abstract class Singleton<T> where T : new()
{
    private static T instance;

    public static T Get
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
