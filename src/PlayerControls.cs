using UnityEngine.InputSystem;

/// <summary>
/// The input actions, as Unity generates them from the actions asset: map Player with the action
/// Fire, bound to the left mouse button and the primary touch.
/// </summary>
public class PlayerControls
{
    public PlayerActions Player = new PlayerActions();

    public class PlayerActions
    {
        public InputAction Fire = new InputAction("Fire", binding: "<Mouse>/leftButton");

        public PlayerActions()
        {
            Fire.AddBinding("<Touchscreen>/primaryTouch/press");
        }
    }

    public void Enable()
    {
        Player.Fire.Enable();
    }

    public void Disable()
    {
        Player.Fire.Disable();
    }
}
