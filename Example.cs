// Example: plays the loader and the game; prints the game's calls.
using BuildSpeed;
using Construction;
using Construction.Anim;
using UnityEngine;

new Plugin().Load();
new PlayerAnimationData().EnterAnimation(new Vector3(), new ConstructionManager());
new PlayerBuildingModeAction().Run(new Sequencer(), new ConstructionModule(), null, false);
Coroutine.Advance(0.1f);
System.Console.WriteLine(string.Join("\n", Game.Calls));
