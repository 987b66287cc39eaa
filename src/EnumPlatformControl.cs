/// <summary>
/// How the player drives the game. Values follow declaration order: UIOptionController cycles
/// through them in this order, and UIModeBtnBase.Setting keeps them as ints. MOUSE_KEYBOARD is
/// value 0, the default (touch, mouse and keyboard); JOYSTICK is the gamepad.
/// </summary>
public enum EnumPlatformControl
{
    MOUSE_KEYBOARD,
    JOYSTICK,
}
