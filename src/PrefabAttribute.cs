/*
 * Attribute for classes and structs that stores a path string given to its constructor.
 */
using System;
using Object = UnityEngine.Object;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
public class PrefabAttribute : Attribute
{
    public string path;

    public PrefabAttribute(string path)
    {
        this.path = path;
    }
}
