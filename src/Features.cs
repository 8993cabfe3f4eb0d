using System;

/// <summary>
/// Feature switches, set on the GlobalManager object.
/// </summary>
[Serializable]
public class Features
{
    public bool AssetBundles;
    public bool GearPresets;
    public bool Leagues;
    public bool OnlineNews;
    public bool Powerplays;
}
