/*
 * Tests the plugin against the stubbed game: xUnit builds a new instance per test, so each test
 * gets a fresh local player holding one item at durability 40, a new inventory GUI and a plugin
 * loaded through Awake. Tests call Interact directly and read durability back to see whether the
 * patch ran.
 */
using System;
using AutoRepair;
using HarmonyLib;
using Xunit;

// One class, so that no two tests patch the process-wide Interact at once.
public sealed class AutoRepairTests : IDisposable
{
    private readonly Player _player = new Player();
    private readonly CraftingStation _station = new CraftingStation();
    private readonly AutoRepairPlugin _plugin = new AutoRepairPlugin();
    private readonly ItemDrop.ItemData _item = new ItemDrop.ItemData { m_durability = 40 };

    public AutoRepairTests()
    {
        Player.m_localPlayer = _player;
        InventoryGui.instance = new InventoryGui();
        _player.GetInventory().GetAllItems().Add(_item);
        _plugin.SendMessage("Awake");
    }

    /// <summary>
    /// Runs after each test; the unload test has already sent OnDestroy, so a second call must not
    /// throw.
    /// </summary>
    public void Dispose() => _plugin.SendMessage("OnDestroy");

    [Fact]
    public void LoadingRegistersThePostfixUnderThePluginGuid()
    {
        var method = AccessTools.Method(typeof(CraftingStation), nameof(CraftingStation.Interact));
        Assert.Contains(Harmony.GetPatchInfo(method).Postfixes, patch => patch.owner == AutoRepairPlugin.PluginGuid);
    }

    [Fact]
    public void UseByTheLocalPlayerRepairsEveryWornItem()
    {
        var items = _player.GetInventory().GetAllItems();
        items.Add(new ItemDrop.ItemData { m_durability = 5.5f });
        items.Add(new ItemDrop.ItemData { m_durability = 100 });
        _station.Interact(_player, false, false);
        Assert.All(items, item => Assert.Equal(100f, item.m_durability));
    }

    [Fact]
    public void RepeatUseAndAnotherPlayersUseRepairNothing()
    {
        // The local player already uses this station, so only the repeat and the other user stop
        // the repair.
        _station.Interact(_player, false, false);
        // The first use repairs the item to 100, so resetting it to 40 leaves only the two later
        // calls able to change it.
        _item.m_durability = 40;
        _station.Interact(_player, true, false);
        _station.Interact(new Player(), false, false);
        Assert.Equal(40f, _item.m_durability);
    }

    [Fact]
    public void UseAfterUnloadRepairsNothing()
    {
        _plugin.SendMessage("OnDestroy");
        _station.Interact(_player, false, false);
        Assert.Equal(40f, _item.m_durability);
    }
}
