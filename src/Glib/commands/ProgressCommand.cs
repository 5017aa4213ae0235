/*
 * Adds progress reporting to an asynchronous command. Subclasses call _progress with a current and
 * total value, which stores both and raises ON_PROGRESS and ON_PROGRESS_COMMAND. execute reports
 * the stored values as soon as the command starts, and completion reports total over total. reset
 * drops both events together with their listeners.
 */
using Glib.utils;
using Glib.utils.commands;

namespace Glib.commands
{

    public class ProgressCommand : AsyncCommand, IProgressCommand
    {

        public ProgressCommand() { }


        private ProgressPhaseKey _phase;

        /// <summary>
        /// Created on the first read of ON_PROGRESS; while it is still null, _progress skips the
        /// dispatch.
        /// </summary>
        private global::utils.Evt<int,int> _ON_PROGRESS;
        public global::utils.Evt<int, int> ON_PROGRESS
        {
            get
            {
                return _ON_PROGRESS ?? (_ON_PROGRESS = new global::utils.Evt<int, int>());
            }
        }

        private global::utils.Evt<int, int, IProgressCommand> _ON_PROGRESS_COMMAND;
        public global::utils.Evt<int, int, IProgressCommand> ON_PROGRESS_COMMAND
        {
            get
            {
                return _ON_PROGRESS_COMMAND ??
                       (_ON_PROGRESS_COMMAND = new global::utils.Evt<int, int, IProgressCommand>());
            }
        }

        protected int nw;
        /// <summary>
        /// Defaults to 100, so a command that never reports sees 0 of 100 at start and 100 of 100
        /// at completion.
        /// </summary>
        protected int _total=100;
        public int Current
        {
            get
            {
                return nw;
            } 
        }
        public int Total {
            get { return _total; }
        }


        public ProgressPhaseKey ProgressPhase
        {
            get{ return _phase; }
            set{ _phase = value;}
        }
        public override void execute()
        {
            base.execute();
            _progress(nw, _total);

        }

        protected override void _command_complete(string key)
        {
            base._command_complete(key);
            // Runs from _execute_complete before its out signals fire, so progress listeners see
            // e.g. 100 of 100 before success or error, on failure as well.
            _progress(_total,_total);

        }

        protected void _progress(int current, int total)
        {
            nw = current;
            _total = total;
            if (_ON_PROGRESS != null) _ON_PROGRESS.Dispatch(current, total);
            if (_ON_PROGRESS_COMMAND != null) _ON_PROGRESS_COMMAND.Dispatch(current, total,this);
        }

        public override void reset()
        {
            base.reset();
            if (_ON_PROGRESS != null) _ON_PROGRESS.RemoveAll();
            _ON_PROGRESS = null;
            if (_ON_PROGRESS_COMMAND != null) _ON_PROGRESS_COMMAND.RemoveAll();
            _ON_PROGRESS_COMMAND = null;
        }

    }


}
