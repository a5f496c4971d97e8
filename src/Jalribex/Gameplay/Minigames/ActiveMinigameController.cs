using Pelsara.Jalribex.Gameplay.Products.Minigames;
using Pelsara.Jalribex.Timers;

namespace Pelsara.Jalribex.Gameplay.Minigames
{
  /// <summary>
  /// Minigames are made of three elements:
  ///   - MinigameProduct: Minigames are built to generate a new instance or product whose quality/price will be decided.
  ///   - Minigame: The minigame itself only checks if the item is finished or not
  ///   - MinigameController: A component that you can implement to trigger the minigames and add additional logic/callbacks for unlocking stuff as required by using the result of the minigames
  /// </summary>
  public abstract class ActiveMinigameController<MinigameProductType> : MinigameController<MinigameProductType> where MinigameProductType : MinigameProduct
  {
    /// <summary>
    /// Marks minigames that need the player's input, as opposed to passive ones.
    /// </summary>
    public override bool IsPassive
    {
      get { return false; }
    }

    /// <summary>
    /// Left empty so active minigames need no cleanup unless they override it.
    /// </summary>
    protected override void CleanUpMinigame()
    {

    }

    protected override void BackButtonPressed()
    {

    }

    /// <summary>
    /// Created running, then paused at once, so the timer starts from its full duration and only
    /// counts once resumed.
    /// </summary>
    protected static PersistentTimer CreatePausedTimer(float timerDuration)
    {
      var persistentTimer = new PersistentTimer(timerDuration.ToTimeSpan(), InitialTimerState.Running);
      persistentTimer.Pause();

      return persistentTimer;
    }
  }
}
