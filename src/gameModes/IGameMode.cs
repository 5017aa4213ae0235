/*
 * Declares a game mode with an id, a lock flag and its manager, plus Init, activation with
 * optional data, and deactivation hooks.
 */
namespace Brirerix.gameModes
{
    public interface IGameMode
    {
        GameModeId Id { get; }
        bool IsLocked { get; set; }
        IGameModeManager Manager { get; set; }

        void Init();
        void OnActivate(object data = null);
        void OnDeactivate();
    }
}
