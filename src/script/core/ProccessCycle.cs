/*
 * Steps every registered AsyncProccess once per Update tick. Additions and removals are queued in
 * _tmp, with 0 meaning add and -1 meaning remove. They are applied only at the start of NextFrame,
 * so _proccess never changes while it is being stepped. Finished processes are reported on
 * ProccessComplete, then queued for removal.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.app;
using Brirerix.script.v2;
using org.osflash.signals;
using Mivotix.Di;

namespace Brirerix.script.core
{
    public class ProccessCycle
    {
        [Inject]
        public AppSignals AppSignals;
        public Signal<AsyncProccess> ProccessComplete = new Signal<AsyncProccess>();
        private bool _nextFrameRegistered;

        private List<AsyncProccess> _proccess = new List<AsyncProccess>();
        /// <summary>
        /// The value is used as the insertion index. A later UnregisterProccess overwrites a
        /// pending 0 with -1, so a process added and removed before the next tick never enters
        /// _proccess.
        /// </summary>
        private  Dictionary<AsyncProccess, int> _tmp = new Dictionary<AsyncProccess, int>();
        public ProccessCycle()
        {
            
        }
        
        public void RegisterProccess(AsyncProccess proccess)
        {
            _tmp[proccess] = 0;
            // The flag keeps NextFrame subscribed to Update only once, however many processes
            // register.
            if (!_nextFrameRegistered)
            {
                _nextFrameRegistered = true;
                AppSignals.Update.add(NextFrame);
            }
        }

        /// <summary>
        /// Processes still pending in _tmp are destroyed too, including those queued for removal. A
        /// process present in both collections gets Destroy twice, and AsyncProccess.Destroy
        /// returns early on the repeat.
        /// </summary>
        public void DestroyAllScripts()
        {
            var proccesses = new List<AsyncProccess>(_proccess);
            foreach (var proccess in proccesses)
            {
                proccess.Destroy();
            }

            foreach (var proccess in _tmp.Keys)
            {
                proccess.Destroy();
            }
            
            _tmp.Clear();
            _proccess.Clear();
        }

        public void UnregisterProccess(AsyncProccess proccess)
        {
            _tmp[proccess] = -1;
            if (_nextFrameRegistered && _tmp.Count == 0 && _proccess.Count == 0)
            {
                _nextFrameRegistered = false;
                AppSignals.Update.remove(NextFrame);
            }
        }

        public void NextFrameProccess(AsyncProccess p)
        {
            // ProccessComplete is dispatched before the removal is queued, so listeners run while
            // the process is still registered.
            p.DoFrame();
            if (p.IsDone)
            {
                ProccessComplete.dispatch(p);
                UnregisterProccess(p);
            }
            
        }

        public void NextFrame()
        {
            foreach (var proccess in _tmp.Keys)
            {
                int state = _tmp[proccess];
                if(state >= 0)
                    _proccess.Insert(state,proccess);
                else if (state < 0)
                    _proccess.Remove(proccess);
            }
            _tmp.Clear();
            // Each add inserts at index 0 and the loop runs downward, so earlier-added processes
            // step first. For example, A added on one tick and B on the next gives [B, A], which
            // steps A then B.
            for (int i = _proccess.Count-1; i >=0 ; i--)
            {
                var p = _proccess[i];
                NextFrameProccess(p);
            }
        }
    }
}
