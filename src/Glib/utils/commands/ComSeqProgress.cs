/*
 * Runs progress commands one after another and reports progress summed over the whole sequence.
 * Before each child starts, it refreshes the totals, subscribes to the child's progress, and
 * raises InnerCommandStart with that child's phase. After each child completes, it raises
 * InnerCommandComplete with the phase of the command at the current index. ProgressPhase follows
 * the child that reported last or the current one, and reset unsubscribes from the children before
 * the base reset.
 */
using System.Linq;
using Glib.commands;
using Glib.utils;
using org.osflash.signals;

namespace Glib.utils.commands
{

    public class ComSeqProgress : ComSeq<IProgressCommand>, IProgressCommand
    {

        public ComSeqProgress() { }


        public Signal<ProgressPhaseKey>  InnerCommandComplete = new Signal<ProgressPhaseKey>();
        public Signal<ProgressPhaseKey>  InnerCommandStart = new Signal<ProgressPhaseKey>();

        protected IProgressCommand CurrentCommand
        {
            // Null when index lies outside 0 to Count-1.
            get { return index>=0 && index<Count ? this[index] : null; }
        }

        protected override void afterCommandComplete()
        {
            base.afterCommandComplete();

            InnerCommandComplete.dispatch(CurrentCommand.ProgressPhase);
        }

        ProgressPhaseKey _phase;

        protected override void _executeNext(IProgressCommand c)
        {
            // Runs before subscribing, so listeners get the totals as they stand just before this
            // child starts.
            updateProgress();
            c.ON_PROGRESS_COMMAND.Add(_onProgressCommand);

            InnerCommandStart.dispatch(c.ProgressPhase);
            
            base._executeNext(c);
            
        }

        void updateProgress()
        {
            if(CurrentCommand!=null) _phase = CurrentCommand.ProgressPhase;

            var current = _getCurrentProgress();
            var total = _getTotalProgress();
            Current = current;
            Total = total;
            _progress(current,total);
        }

        void _onProgressCommand(int t1, int t2, IProgressCommand t3)
        {
            // Takes the phase from the reporting child; updateProgress may then replace it with
            // the phase of the command at index.
            _phase = t3.ProgressPhase;
            updateProgress();
        }

        int _getTotalProgress()
        {
            // Sums every child, including ones not yet run; e.g. three children at 100 of 100, 40
            // of 100 and 0 of 100 give 140 of 300.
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
