using System;

/// <summary>
/// Lazily created shared instance of T: the first Get builds it and adds it to AllSingletons, whose
/// disposal on a scene reload forgets it, so the reloaded game builds a fresh one.
/// </summary>
public abstract class Singleton<T> : IDisposable where T : new()
{
    private static T instance;

    public static T Get
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
                AllSingletons.singletons.Add((IDisposable)instance);
            }
            return instance;
        }
    }

    void IDisposable.Dispose()
    {
        instance = default(T);
    }
}
