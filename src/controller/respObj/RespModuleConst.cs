namespace Brirerix.controller.respObj {
    /// <summary>
    /// States of a respawning object, as CmdInitObjectResp reads them: off, ready to collect, and
    /// regrowing on its timer.
    /// </summary>
    public static class RespModuleConst {
        public const int STATE_OFF = 0;
        public const int STATE_COMPLITE = 1;
        public const int STATE_MANE = 2;
    }
}
