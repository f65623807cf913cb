// Stand-in for BepInEx, the mod loader that loads the plugin into the game.
using System;
using System.Reflection;

namespace BepInEx
{
    public sealed class BepInPlugin : Attribute
    {
        /// <summary>
        /// Only Name is kept here; BepInEx's attribute also keeps the GUID and version, which this
        /// stub drops.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.Name = Name;
        }

        public string Name { get; }
    }

    public sealed class BepInProcess : Attribute
    {
        public BepInProcess(string ProcessName)
        {
        }
    }

    public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected BaseUnityPlugin()
        {
            Logger = new Logging.ManualLogSource(GetType().GetCustomAttribute<BepInPlugin>().Name);
        }

        protected Logging.ManualLogSource Logger { get; }
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        private readonly string _sourceName;

        public ManualLogSource(string sourceName)
        {
            _sourceName = sourceName;
        }

        public void LogInfo(object data) => Log("Info   ", data);

        public void LogWarning(object data) => Log("Warning", data);

        public void LogError(object data) => Log("Error  ", data);

        private void Log(string level, object data) => Console.WriteLine($"[{level}:{_sourceName}] {data}");
    }
}
