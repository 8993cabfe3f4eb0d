/// <summary>
/// Daily deal prices of one rarity: endPrice is the increase over the whole stock of cardsLimit cards.
/// </summary>
public class RarityPricesModel {
    public int startPrice;
    public int endPrice;
    public int cardsLimit;
}
