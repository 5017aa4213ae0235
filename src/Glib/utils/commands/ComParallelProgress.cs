/*
 * Runs progress commands in parallel and reports their combined progress. Each child is subscribed
 * as it starts, and any child update recomputes Current and Total as sums over all children and
 * raises this group's own progress events. Because the group is itself an IProgressCommand, it can
 * be nested in other progress groups. reset unsubscribes from the children before the base reset.
 */
using System.Linq;
using Glib.commands;

namespace Glib.utils.commands
{

    public class ComParallelProgress : CommandParallel<IProgressCommand>,IProgressCommand
    {

        public ComParallelProgress() { }


        ProgressPhaseKey _phase;

        protected override void _executeCommand(IProgressCommand command)
        {
            // A null child is not subscribed but is still passed to the base.
            if (command!=null){
                command.ON_PROGRESS_COMMAND.Add(_onProgressCommand);
            }
            base._executeCommand(command);
        }

        void updateProgress()
        {
            var current = _getCurrentProgress();
            var total = _getTotalProgress();
            // Current and Total change only here, so both stay 0 until the first child reports.
            Current = current;
            Total = total;
            _progress(current, total);
        }

        void _onProgressCommand(int t1, int t2, IProgressCommand t3)
        {
            updateProgress();
        }

        int _getTotalProgress()
        {
            // Sums every child, started or not; e.g. children at 30 of 100 and 50 of 100 give 80
            // of 200.
            return _commands.Sum(item => item.Total);
        }

        int _getCurrentProgress()
        {
            return _commands.Sum(item => item.Current);
        }

        public override void reset()
        {

            foreach (var com in this)
            {
                com.ON_PROGRESS_COMMAND.Remove(_onProgressCommand);
            }
            base.reset();
        }

        private global::utils.Evt<int,int> _ON_PROGRESS;
        private global::utils.Evt<int, int,IProgressCommand> _ON_PROGRESS_COMMAND;

        protected void _progress(int current, int total)
        {
            if (_ON_PROGRESS != null) _ON_PROGRESS.Dispatch(current, total);
            if (_ON_PROGRESS_COMMAND != null) _ON_PROGRESS_COMMAND.Dispatch(current, total,this);
        }

        public global::utils.Evt<int, int> ON_PROGRESS
        {
            get
            {
                return _ON_PROGRESS ?? (_ON_PROGRESS = new global::utils.Evt<int, int>());
            }
        }
        public global::utils.Evt<int, int, IProgressCommand> ON_PROGRESS_COMMAND
        {
            get
            {
                return _ON_PROGRESS_COMMAND ??
                       (_ON_PROGRESS_COMMAND = new global::utils.Evt<int, int, IProgressCommand>());
            }
        }
        public int Current
        {
            get;
            private set;
        }
        public int Total
        {
            get;
            set;
        }
        public ProgressPhaseKey ProgressPhase
        {
            get { return _phase; }
            set { _phase = value; }
        }
    }
}
