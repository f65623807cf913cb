// Does the host's part: the game makes the local player and the inventory GUI, BepInEx loads the
// plugin, and the player uses a crafting station once.
using System;
using System.Globalization;
using AutoRepair;

var player = new Player();
Player.m_localPlayer = player;
InventoryGui.instance = new InventoryGui();
foreach (var durability in args)
    player.GetInventory().GetAllItems().Add(new ItemDrop.ItemData { m_durability = float.Parse(durability, CultureInfo.InvariantCulture) });

var plugin = new AutoRepairPlugin();
plugin.SendMessage("Awake");
new CraftingStation().Interact(player, false, false);
foreach (var item in player.GetInventory().GetAllItems())
    Console.WriteLine($"Item durability: {item.m_durability}");
plugin.SendMessage("OnDestroy");
