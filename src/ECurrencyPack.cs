/// <summary>
/// Pack currency kind given to CurrencyBuyWindow.Start; SoftCurrency is the only member.
/// </summary>
public enum ECurrencyPack {
    SoftCurrency
}
