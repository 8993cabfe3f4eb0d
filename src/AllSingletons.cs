using System;
using System.Collections.Generic;

/// <summary>
/// Everything disposed together when the scene is reloaded for another account or language.
/// </summary>
public static class AllSingletons
{
    public static List<IDisposable> singletons = new List<IDisposable>();
}
