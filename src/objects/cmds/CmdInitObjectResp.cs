/*
 * Resumes a respawning object from its stored state through RespObjCmds: 1 completes the respawn,
 * 0 starts it, and 2 resumes its timer. Any other state does nothing, and Init throws for models
 * that aren't RespObjectModel.
 */
using System;
using Glib.utils.commands;
using Brirerix.controller.respObj;
using Brirerix.model.proxy.respObj;
using Mivotix.Di;

namespace Brirerix.objects.cmds
{
    public class CmdInitObjectResp : ICmdInitObjectBase
    {
        [Inject]
        public RespObjCmds RespObjCmds;

        private RespObjectModel _model;

        public CmdInitObjectResp()
        {
        }

        public ICommand Init(BrirerixObjectModel objectModel)
        {
            if ((objectModel is RespObjectModel) == false)
                throw new Exception("objectModel is not RespObjectModel");
            
            this._model = (RespObjectModel) objectModel;
            return this;
        }

        public void execute()
        {
            switch (_model.State)
            {
                case 1:
                    RespObjCmds.RespComplete(_model);
                    break;

                case 0:
                    RespObjCmds.Start(_model);
                    break;

                case 2:
                    RespObjCmds.AddTimeHandler(_model);
                    break;
            }
        }
    }
}
