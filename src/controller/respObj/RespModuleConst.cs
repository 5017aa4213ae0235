namespace Brirerix.controller.respObj {
    /// <summary>
    /// States of a respawning object: off, regrowing on its timer, and ready to collect.
    /// </summary>
    public static class RespModuleConst {
        public const int STATE_OFF = 0;
        public const int STATE_MANE = 1;
        public const int STATE_COMPLITE = 2;
    }
}
