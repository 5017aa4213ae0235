/*
 * Lists game mode ids; None is zero, so it is the enum's default value.
 */
namespace Brirerix.gameModes
{
    public enum GameModeId
    {
        None,
        Main,
        Move,
        ObjectInteraction,
        UiInteraction,
    }
}
