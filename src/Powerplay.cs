/// <summary>
/// Base of the powerplays: each is a singleton whose coroutines run on the powerplay manager and
/// whose counters show on the HUD buttons of its Id.
/// </summary>
public abstract class Powerplay<T> : Singleton<T>, IPowerplay where T : Powerplay<T>, new()
{
    public abstract int Id { get; }

    public abstract void OnPowerplay();
    public abstract void OnPowerplayEnd();
    public abstract void OnOpponentPowerplay();
    public abstract void OnOpponentPowerplayEnd();
    public abstract void Update();
    public abstract void OpponentUpdate();

    protected PowerPlayManager GetPowerplayManager
    {
        get { return GlobalManager.instance.powerPlayManager; }
    }

    protected PowerplayModel GetModel
    {
        get { return Singleton<Model>.Get.powerplays[Id]; }
    }

    protected PowerplayButton PowerplayButton
    {
        get { return GlobalManager.instance.GameHUD.GetPowerplayButton(Id); }
    }

    protected PowerplayButton EnemyPowerplayButton
    {
        get { return GlobalManager.instance.GameHUD.GetEnemyPowerplayButton(Id); }
    }
}
