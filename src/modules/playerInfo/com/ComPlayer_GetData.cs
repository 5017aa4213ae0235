/*
 * Fetches one tag of a player's data through PlayerInfoMng. gid -1 completes at once with
 * OUT_ERROR. Otherwise the command completes at once if the info is already loaded, or after the
 * info's first update signal.
 */
using Glib.utils.commands;
using Brirerix.modules.playerInfo.info;
using Mivotix.Di;

namespace Brirerix.modules.playerInfo.com
{
    public class ComPlayer_GetData : AsyncCommand
    {
        [Inject]
        public PlayerInfoMng playerInfoMng;

        public int gid;

        public string tag;

        public bool rewrite;

        public IPlayerInfo playerInfo;

        public override void execute()
        {
            base.execute();
            if (gid == -1)
            {
                _execute_complete(OUT_ERROR);
            }
            else
            {
                playerInfo = playerInfoMng.getInfo(gid, tag, rewrite);
                if (playerInfo.hasInfo)
                {
                    _execute_complete();
                }
                else
                {
                    playerInfo.updatedSgn.addOnce(this._update);
                }
            }
        }

        private void _update()
        {
            _execute_complete();
        }

        /// <summary>
        /// Removes the pending update listener so a reset command is not completed by a later
        /// update.
        /// </summary>
        public override void reset()
        {
            if (playerInfo != null)
            {
                playerInfo.updatedSgn.remove(this._update);
            }

            base.reset();
        }
    }
}
