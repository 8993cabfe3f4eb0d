using System;

/// <summary>
/// Stand-in for the store billing: no store is reachable here, so every purchase is answered as not
/// paid, unless a test sets answerPaid.
/// </summary>
public class PurchaseManager
{
    public bool answerPaid;

    public void Init()
    {
    }

    public void Buy(string productId, Action<bool> onPaid)
    {
        onPaid(answerPaid);
    }
}
