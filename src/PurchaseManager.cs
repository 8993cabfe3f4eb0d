/// <summary>
/// Stand-in for the store billing: no store is reachable here, so nothing is bought for real money.
/// </summary>
public class PurchaseManager
{
    public void Init()
    {
    }
}
