/*
 * Declares a manager holding the current mode that switches by id with optional data, matching
 * IGameMode.OnActivate's parameter, or back to the default.
 */
namespace Brirerix.gameModes
{
    public interface IGameModeManager
    {
        IGameMode Current { get; }
        GameModeId CurrentId { get; }
        bool IsDefault { get; }

        void Init();
        void ToDefault();
        void Set(GameModeId newModeId, object data = null);
    }
}
