// Stand-in for the game: each member notes its call.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Construction;

public static class Game
{
    public static readonly List<string> Calls = new();
    internal static void Note(object arg = null, [CallerMemberName] string call = "") => Calls.Add($"{call}({arg})");
}

public enum State { Off }
public class StructureElement { }
public interface IAnimationSequencer { void Terminate(); }
public interface IConstructionModule { bool InPlacePromptState { get; } }
public class Sequencer : IAnimationSequencer { public void Terminate() => Game.Note(); }
public class ConstructionModule : IConstructionModule { public bool InPlacePromptState { get; set; } }

public class ConstructionManager
{
    public void PlaceActionCompleted() => Game.Note();
    public void Update() => Game.Note();
}

public class Actor
{
    public void SetStateMovementLockedAndGrounded(State state) => Game.Note(state);
    public void SetStateAnimControlledCamera(State state) => Game.Note(state);
    public void SetStateAnimationControllingWeaponClipBlend(State state) => Game.Note(state);
    public void SetStateBlockedInput(State state) => Game.Note(state);
    public void SetStateBuildMode(State state) => Game.Note(state);
    public void StopAimIk() => Game.Note();
    public void ClearPlaceAnim() => Game.Note();
}

public class PlayerBuildingModeAction : MonoBehaviour
{
    public Actor Actor { get; } = new();
    public void CrashCancelAnim() => Game.Note();
    public void Run(IAnimationSequencer newSequencer, IConstructionModule newSequencerModule,
        StructureElement newSequencerPrefab, bool syncToRemote) => Game.Note();
}
