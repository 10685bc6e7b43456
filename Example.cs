// Example: plays the loader and the game, and prints what the game was asked to do.
using BuildSpeed;
using Construction;
using Construction.Anim;
using UnityEngine;

new Plugin().Load();
new PlayerAnimationData().EnterAnimation(new Vector3(), new ConstructionManager());
new PlayerBuildingModeAction().Run(new Sequencer(), new ConstructionModule(), new StructureElement(), false);
Coroutine.Advance(0.1f);
System.Console.WriteLine(string.Join("\n", Game.Calls));
