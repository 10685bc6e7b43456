using System.Linq;
using BuildSpeed;
using Construction;
using Construction.Anim;
using HarmonyLib;
using UnityEngine;
using Xunit;

public class PluginTests
{
    static readonly Plugin plugin = new();
    /// <summary>
    /// Load runs once from the static constructor, so every test sees the same patches, applied one
    /// time.
    /// </summary>
    static PluginTests() => plugin.Load();
    /// <summary>
    /// xUnit builds a new instance per test, so each test starts with an empty call log.
    /// </summary>
    public PluginTests() => Game.Calls.Clear();

    static void Run(PlayerBuildingModeAction action, bool inPlacePrompt) => action.Run(new Sequencer(),
        new ConstructionModule { InPlacePromptState = inPlacePrompt }, null, false);

    [Fact]
    public void LoadKeepsLogAndPatches()
    {
        Assert.Same(plugin.Log, Plugin._logger);
        Assert.Equal(2, Harmony.GetAllPatchedMethods().Count());
    }

    [Fact]
    public void PlacementCompletesAtOnce()
    {
        new PlayerAnimationData().EnterAnimation(new Vector3(), new ConstructionManager());
        Assert.Equal(["EnterAnimation()", "PlaceActionCompleted()", "Update()"], Game.Calls);
    }

    [Fact]
    public void BuildActionIsCutShortOnceOutsideThePrompt()
    {
        PlayerBuildingModeAction first = new(), second = new();
        Run(first, true);
        Run(first, false);
        Coroutine.Advance(0.04f);
        Run(second, false);
        // The run under the prompt notes only Run(); each run outside it adds Terminate().
        Assert.Equal(["Run()", "Run()", "Terminate()", "Run()", "Terminate()"], Game.Calls);
        Coroutine.Advance(0.02f);
        Run(second, false);
        Coroutine.Advance(0.04f);
        Assert.Equal(15, Game.Calls.Count);
        Assert.Equal(10, Game.Calls.Skip(5).Distinct().Count());
    }
}
