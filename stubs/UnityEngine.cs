// Stand-in for the Unity engine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector3 { }
public class WaitForSeconds(float seconds) { internal float Seconds = seconds; }

public class MonoBehaviour { public void StopCoroutine(Coroutine routine) { if (routine.Owner == this) Coroutine.Running.Remove(routine); } }

public class Coroutine
{
    internal static readonly List<Coroutine> Running = new();
    readonly IEnumerator routine;
    float wait;
    internal MonoBehaviour Owner;

    // Runs to its first yield at once.
    internal Coroutine(IEnumerator routine)
    {
        this.routine = routine;
        Running.Add(this);
        Step(0);
    }

    void Step(float seconds)
    {
        if ((wait -= seconds) > 0) return;
        if (!routine.MoveNext()) Running.Remove(this);
        else if (routine.Current is WaitForSeconds next) wait = next.Seconds;
    }

    // The host's frame: resumes each coroutine whose wait is over.
    public static void Advance(float seconds)
    {
        foreach (var coroutine in Running.ToArray()) coroutine.Step(seconds);
    }
}
