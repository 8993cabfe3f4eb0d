// Stand-in for the game server's shop: today's gear deals with their stock and the powerplay chests;
// a purchase the player can pay is charged and answered with the player's new state and the shop.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Com.Dorvoro.Mango.Pvp.Messages;

public partial class GameServer
{
    private readonly ShopResponse shop = new ShopResponse
    {
        Deals = { 1, 4 },
        HowManyCardsLeft = { 6, 5 },
        SecondsToDealsEnd = 3600,
        PowerplayChests =
        {
            new Chest { Id = 101, Items = { new Item { Type = "powerplay", ModelId = 1, Quantity = 3 } } },
            new Chest { Id = 102, Items = { new Item { Type = "powerplay", ModelId = 4, Quantity = 2 }, new Item { Type = "powerplay", ModelId = 7, Quantity = 2 } } }
        }
    };

    partial void RegisterShopHandlers()
    {
        On<BuySCPackMessage>(r =>
        {
            JsonElement pack = JsonDocument.Parse(model).RootElement.GetProperty("scPacks").GetProperty(r.ScPackId.ToString());
            int price = pack.GetProperty("price").GetInt32();
            if (player.HardCurrency >= price)
            {
                player.HardCurrency -= price;
                player.Gold += pack.GetProperty("quantity").GetInt32();
            }
            return Reply(player.Clone(), shop.Clone());
        });
        On<BuyDailyDealMessage>(r =>
        {
            int i = shop.Deals.IndexOf(r.BoughtGearId);
            if (i >= 0 && shop.HowManyCardsLeft[i] > 0 && player.Gold >= r.Price)
            {
                shop.HowManyCardsLeft[i]--;
                player.Gold -= r.Price;
            }
            return Reply(player.Clone(), shop.Clone());
        });
        On<BuyShopChest>(r =>
        {
            Chest chest = shop.PowerplayChests.First(c => c.Id == r.Id);
            var update = new PowerplayUpdate();
            if (!chest.IsOpened)
            {
                chest.IsOpened = true;
                foreach (Item item in chest.Items)
                    update.Charges.Add(new PowerplayUpdate.Types.PowerplayCharge { PowerplayId = item.ModelId, Charges = charges[item.ModelId] = charges.GetValueOrDefault(item.ModelId) + item.Quantity });
            }
            return Reply(player.Clone(), update, shop.Clone());
        });
    }
}
