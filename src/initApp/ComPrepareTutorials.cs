/*
 * Waits until the script proxy's list of prepared tutorials is empty and reports progress as
 * entries leave it. execute completes at once when the list is already empty; otherwise it listens
 * to every TutorialStopPrepared signal until the list drains.
 */
using Glib.commands;
using Brirerix.script;
using Mivotix.Di;

namespace Brirerix.initApp
{
    public class ComPrepareTutorials : ProgressCommand
    {
        [Inject]
        public ScriptSignals ScriptSignals;
        [Inject]
        public ScriptProxy ScriptProxy;

        private int _current;

        public ComPrepareTutorials() { }

        public override void execute()
        {
            base.execute();
            
            _current = ScriptProxy.PreparedTutorials.Count;

            if (_current == 0)
                _execute_complete();
            else
                ScriptSignals.TutorialStopPrepared.add(OnStopPrepared);
        }

        private void OnStopPrepared(string obj)
        {
            if (ScriptProxy.PreparedTutorials.Count == 0)
            {
                // The listener was attached with add, not addOnce, so it has to be removed here.
                ScriptSignals.TutorialStopPrepared.remove(OnStopPrepared);
                _execute_complete();
                return;
            }

            // _current holds the largest count seen, so tutorials added during the wait raise the
            // total instead of producing negative progress.
            if (_current < ScriptProxy.PreparedTutorials.Count)
                _current = ScriptProxy.PreparedTutorials.Count;

            // For example, with a peak of 5 and 3 left, part is 2 and the progress is 2 of 5.
            var part = _current - ScriptProxy.PreparedTutorials.Count;

            _progress(part, _current);
        }
    }
}
