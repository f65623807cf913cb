/*
 * Loads Harmony patches and checks that the repair postfix on the three-argument
 * CraftingStation.Interact overload was registered under this plugin's GUID; if it was not, every
 * patch from this instance is removed and an error is logged. When registered, the postfix runs
 * after the local player opens their current station and repeatedly asks InventoryGui to repair
 * items. The repair count is capped by the inventory size. The static Log is set in Awake, used by
 * the patch, and cleared in OnDestroy.
 */
using System.Linq;
using BepInEx;
using HarmonyLib;
using UnityEngine;

namespace AutoRepair
{
    [BepInPlugin(PluginGuid, PluginName, PluginVersion)]
    [BepInProcess("valheim.exe")]
    public sealed class AutoRepairPlugin : BaseUnityPlugin
    {
        public const string PluginName = "AutoRepair";
        public const string PluginAuthor = "Jalrivia";
        public const string PluginGuid = "jalrivia.valheim.autorepair";
        public const string PluginVersion = "1.0.0";

        private Harmony _harmony;

        internal static BepInEx.Logging.ManualLogSource Log { get; private set; }

        private void Awake()
        {
            Log = Logger;
            _harmony = new Harmony(PluginGuid);
            _harmony.PatchAll(typeof(AutoRepairPlugin).Assembly);

            // The overload is looked up by exact parameter types, so a missing overload gives null
            // and counts as not registered.
            var method = AccessTools.Method(typeof(CraftingStation), "Interact", new[] { typeof(Humanoid), typeof(bool), typeof(bool) });
            var patches = method == null ? null : Harmony.GetPatchInfo(method);
            var registered = patches != null && patches.Postfixes.Any(
                patch => patch.owner == PluginGuid &&
                    patch.PatchMethod.DeclaringType == typeof(CraftingStationRepairPatch));
            if (!registered)
            {
                _harmony.UnpatchSelf();
                Log.LogError("AutoRepair's crafting station patch was not registered; auto repair is disabled.");
                return;
            }

            Log.LogInfo($"{PluginName} {PluginVersion} loaded; repair patch verified.");
        }

        private void OnDestroy()
        {
            _harmony?.UnpatchSelf();
            // Log is cleared only while it still points to this instance's logger, so a value set
            // by another instance is kept.
            if (ReferenceEquals(Log, Logger))
                Log = null;
        }
    }

    [HarmonyPatch(typeof(CraftingStation), nameof(CraftingStation.Interact))]
    internal static class CraftingStationRepairPatch
    {
        [HarmonyPostfix]
        private static void AfterInteract(CraftingStation __instance, Humanoid user, bool repeat)
        {
            var player = Player.m_localPlayer;
            // Held-down repeat interactions, other users, and stations other than the player's
            // current one are ignored.
            if (repeat || player == null || user != player || player.GetCurrentCraftingStation() != __instance)
                return;

            var gui = InventoryGui.instance;
            if (gui == null)
                return;

            var inventory = player.GetInventory();
            if (inventory == null)
                return;

            // The loop is bounded by item count: with 12 items there are at most 12 RepairOneItem
            // calls, even if HaveRepairableItems stays true.
            var attempts = inventory.GetAllItems().Count;
            var completed = 0;
            while (completed < attempts && gui.HaveRepairableItems())
            {
                gui.RepairOneItem();
                completed++;
            }

            if (completed > 0)
            {
                player.Message(MessageHud.MessageType.Center, " ");
                AutoRepairPlugin.Log.LogInfo($"Completed {completed} repair attempts.");
            }

            // The warning fires only when the cap was hit and repairable items still remain.
            if (completed == attempts && gui.HaveRepairableItems())
            {
                AutoRepairPlugin.Log.LogWarning(
                    "Stopped auto repair at the inventory item limit; repairable items remain.");
            }
        }
    }
}
