// Stand-in for the BepInEx 6 (IL2CPP) loader.
using System;
using System.Collections;
using UnityEngine;

namespace BepInEx
{
    /// <summary>
    /// Ignores its arguments; BepInEx keeps them as properties.
    /// </summary>
    public class BepInPlugin : Attribute { public BepInPlugin(string GUID, string Name, string Version) { } }
}

namespace BepInEx.Logging { public class ManualLogSource { } }

namespace BepInEx.Unity.IL2CPP
{
    public abstract class BasePlugin
    {
        public Logging.ManualLogSource Log { get; } = new();
        public abstract void Load();
    }
}

namespace BepInEx.Unity.IL2CPP.Utils
{
    public static class MonoBehaviourExtensions
    {
        public static Coroutine StartCoroutine(this MonoBehaviour self, IEnumerator routine) => new(routine) { Owner = self };
    }
}
