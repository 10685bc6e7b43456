// Stand-in for the game's placement animation.
namespace Construction.Anim;

public class PlayerAnimationData
{
    public void EnterAnimation(UnityEngine.Vector3 worldPos, ConstructionManager manager) => Game.Note();
}
