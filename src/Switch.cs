/// <summary>
/// The player's action state (PlayerMoveAi.switcher); NormalIdle is the default.
/// </summary>
public enum Switch
{
    NormalIdle,
    Crouch,
    Work_Pick,
    Fight_Attack,
    NormalLockout
}
