/*
 * Base for commands that finish later. execute marks the command as in process, and a subclass
 * ends the run by calling _execute_complete or _execute_fail. Completion runs the
 * _command_complete hook, raises the out signals with the key, then success or error by key, then
 * finish, and finally reset. reset removes every listener and discards the signals, so listeners
 * last for one run and must be added again before the next execute. Each signal is created lazily
 * by its getter.
 */
using System;
using org.osflash.signals;
using UnityEngine;

namespace Glib.utils.commands
{

    [Obsolete]
    public class AsyncCommand :Command
    {

        public const string OUT_COMPLETE = "complete";

        public const string OUT_ERROR = "out_error";

        private Signal _finish;
        public Signal finish { get { return _finish ?? (_finish = new Signal());} }

        private Signal<AsyncCommand> _finishCommand;
        public Signal<AsyncCommand> FinishCommand { get { return _finishCommand ?? (_finishCommand = new Signal<AsyncCommand>()); } }

        private Signal<string> _out;
        public Signal<string> Out { get { return _out ?? (_out = new Signal<string>());} }

        private Signal<string,AsyncCommand> _outCommand;
        public Signal<string,AsyncCommand> OutCommand { get { return _outCommand ?? (_outCommand = new Signal<string,AsyncCommand>());} }

        private Signal _error;
        public Signal error { get { return _error ?? (_error = new Signal());} }

        private Signal<AsyncCommand> _errorCommand;
        public Signal<AsyncCommand> ErrorCommand { get { return _errorCommand ?? (_errorCommand = new Signal<AsyncCommand>()); } }

        private Signal _success;
        public Signal Success { get { return _success ?? (_success = new Signal());} }

        private Signal<AsyncCommand> _successCommand;
        public Signal<AsyncCommand> SuccessCommand { get { return _successCommand ?? (_successCommand = new Signal<AsyncCommand>()); } }

        public string start_log;

        public bool in_proccess{ get; private set; }

        public override void execute()
        {
            base.execute();
            in_proccess = true;
        }

        /// <summary>
        /// Also runs at the end of each completion; because the fields are nulled, later getter
        /// calls build fresh signals with no listeners.
        /// </summary>
        public virtual void reset()
        {
            in_proccess = false;

            if(_finish!=null) _finish.removeAll();
            if (_out != null) _out.removeAll();
            if (_error != null) _error.removeAll();
            if (_success != null) _success.removeAll();

            if (_finishCommand != null) _finishCommand.removeAll();
            if (_outCommand != null) _outCommand.removeAll();
            if (_errorCommand != null) _errorCommand.removeAll();
            if (_successCommand != null) _successCommand.removeAll();

            _finishCommand = null;
            _outCommand = null;
            _errorCommand = null;
            _successCommand = null;

            _finish = null;
            _out = null;
            _error = null;
            _success = null;
        }

        /// <summary>
        /// Hook for subclasses, run before in_proccess is cleared and before any signal fires.
        /// </summary>
        protected virtual void _command_complete(string key)
        {

        }

        protected void _execute_complete(string key)
        {
            _command_complete(key);
            in_proccess = false;

            // Goes through the public getters, so these two signals are created if absent and are
            // always dispatched.
            if(Out!=null) Out.dispatch(key);
            if (OutCommand != null) OutCommand.dispatch(key,this);

            // Keys other than OUT_ERROR and OUT_COMPLETE raise only the out and finish signals.
            switch (key)
            {
                case OUT_ERROR:
                    if(_error!=null) _error.dispatch();
                    if(_errorCommand!=null) _errorCommand.dispatch(this);
                    break;
                case OUT_COMPLETE:
                    if (_success != null) _success.dispatch();
                    if (_successCommand != null) _successCommand.dispatch(this);
                    break;
                
            }

            // finish fires for every key, after any outcome signals.
            if(_finish!=null) _finish.dispatch();
            if(_finishCommand!=null) _finishCommand.dispatch(this);

            // Runs after all dispatches, so every listener is notified before it is removed; it
            // also clears in_proccess again, including for a run restarted from inside a handler.
            reset();
        }

        protected void _execute_complete()
        {
            _execute_complete(OUT_COMPLETE);
        }
        protected void _execute_fail()
        {
            _execute_complete(OUT_ERROR);
        }
    }

}
