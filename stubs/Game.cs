// Stand-ins for the game's own classes, with only the members the plugin and its host call.
using System;
using System.Collections.Generic;
using System.Linq;

public class Humanoid
{
}

public class Player : Humanoid
{
    public static Player m_localPlayer;

    private readonly Inventory _inventory = new();

    internal CraftingStation m_currentStation;

    public Inventory GetInventory() => _inventory;

    public CraftingStation GetCurrentCraftingStation() => m_currentStation;

    public void Message(MessageHud.MessageType type, string msg) => Console.WriteLine($"[{type}] {msg}");
}

public class CraftingStation
{
    // Harmony binds the postfix's parameters by name, so user and repeat keep their names.
    public bool Interact(Humanoid user, bool repeat, bool alt)
    {
        if (repeat || user is not Player player)
            return false;

        player.m_currentStation = this;
        return true;
    }
}

public class Inventory
{
    private readonly List<ItemDrop.ItemData> _items = new();

    public List<ItemDrop.ItemData> GetAllItems() => _items;
}

public class ItemDrop
{
    public class ItemData
    {
        public float m_durability;
        public float m_maxDurability = 100;
    }
}

public class InventoryGui
{
    public static InventoryGui instance;

    public bool HaveRepairableItems() => WornItems().Any();

    public void RepairOneItem()
    {
        var item = WornItems().First();
        item.m_durability = item.m_maxDurability;
    }

    /// <summary>
    /// Takes every item below its maximum as worn, without the game's check that the current
    /// station can repair it.
    /// </summary>
    private static IEnumerable<ItemDrop.ItemData> WornItems()
    {
        return Player.m_localPlayer.GetInventory().GetAllItems().Where(item => item.m_durability < item.m_maxDurability);
    }
}

public class MessageHud
{
    public enum MessageType
    {
        Center
    }
}
