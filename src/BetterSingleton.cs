/// <summary>
/// Shared instance of any class with a parameterless constructor, built on first use.
/// </summary>
public class BetterSingleton<T> where T : new()
{
    private static T instance;

    public static T get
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
