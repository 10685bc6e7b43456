/*
 * Speeds up building by patching two game methods. Once the player's placement animation starts,
 * the placement is completed and the manager updated at once. When a build action runs, its
 * sequencer is stopped unless a place prompt is showing. A coroutine then cancels the animation
 * and switches off the actor's build states 0.05 seconds later. The shared routines dictionary
 * holds at most one pending coroutine for each action, and both ClearRoutine and the coroutine
 * itself remove entries.
 */
using BepInEx;
using BepInEx.Unity.IL2CPP;
using BepInEx.Unity.IL2CPP.Utils;
using HarmonyLib;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Construction;
using Construction.Anim;
using BepInEx.Logging;
using System.Reflection;

namespace BuildSpeed
{
    [BepInPlugin(GUID, NAME, VERSION)]
    public class Plugin : BasePlugin
    {
        private const string GUID = "BrariNor";
        private const string NAME = "BuildSpeed";
        private const string VERSION = "1.0.2";
        
        public static ManualLogSource _logger;

        public override void Load()
        {
            _logger = Log;

            // PatchAll finds both patch classes below by their HarmonyPatch attributes, so neither
            // postfix runs without this call.
            new Harmony(NAME).PatchAll(Assembly.GetExecutingAssembly());
        }
    }

    [HarmonyPatch(typeof(PlayerAnimationData), "EnterAnimation")]
    public class PlacementPatch
    {
        public static void Postfix(PlayerAnimationData __instance, Vector3 worldPos, ConstructionManager manager)
        {
            manager.PlaceActionCompleted();
            manager.Update();
        }
    }


    [HarmonyPatch(typeof(PlayerBuildingModeAction), "Run")]
    public class BuildActionPatch
    {
        /// <summary>
        /// Static, with one handle for each build action.
        /// </summary>
        public static Dictionary<PlayerBuildingModeAction, Coroutine> routines = new();
        public static void Postfix(PlayerBuildingModeAction __instance, IAnimationSequencer newSequencer, IConstructionModule newSequencerModule, StructureElement newSequencerPrefab, bool syncToRemote)
        {
            // The sequencer keeps running only while the module is in its place-prompt state.
            if (!newSequencerModule.InPlacePromptState)
            {
                newSequencer.Terminate();
            }

            // Stop any pending callback first, so at most one delayed cancel is outstanding at a
            // time for each action.
            ClearRoutine(__instance);

            // The handle is kept so a later Run or ClearRoutine can stop this coroutine.
            routines[__instance] = __instance.StartCoroutine(CrashCancelAnimCallback(__instance));
        }

        public static void ClearRoutine(PlayerBuildingModeAction buildAction)
        {
            // A null action, or one with no entry, does nothing.
            if (buildAction != null && routines.Remove(buildAction, out var routine))
            {
                buildAction.StopCoroutine(routine);
            }
        }

        public static IEnumerator CrashCancelAnimCallback(PlayerBuildingModeAction buildAction)
        {
            // 0.05 seconds is about three frames at 60 fps.
            yield return new WaitForSeconds(0.05f);

            // Unity's null check also treats an action destroyed during the wait as null.
            if (buildAction != null)
            {
                buildAction.CrashCancelAnim();
                buildAction.Actor.SetStateMovementLockedAndGrounded(State.Off);
                buildAction.Actor.SetStateAnimControlledCamera(State.Off);
                buildAction.Actor.SetStateAnimationControllingWeaponClipBlend(State.Off);
                buildAction.Actor.SetStateBlockedInput(State.Off);
                buildAction.Actor.SetStateBuildMode(State.Off);
                buildAction.Actor.StopAimIk();
                buildAction.Actor.ClearPlaceAnim();
            }

            // Removes this coroutine's own entry once its work is done.
            ClearRoutine(buildAction);
        }
    }
    
}
