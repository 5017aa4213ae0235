/*
 * Async processes that complete on the first qualifying firing of a signal, in three shapes. The
 * parameterless form can listen to a Signal, a OnceSignal or an AnimationSignal. The generic forms
 * handle one- and two-argument signals with an optional predicate. Each form subscribes in Execute
 * and removes its handler in destroy. The UI wait processes use the one-argument form to wait for
 * a root with a given key.
 */
using System;
using System.Collections;
using Brirerix.gui.core.animations;
using Brirerix.script.v2;
using org.osflash.signals;

namespace Brirerix.script
{
    public class PSgnListener : AsyncProccess
    {
        public Signal Sgn;
        public OnceSignal OnceSgn;
        public AnimationSignal AnimationSignal;

        public PSgnListener()
        {
        }

        public override IEnumerator Execute()
        {
            // Any combination of the three signals may be set, and unset ones are skipped.
            // Whichever fires first completes the process. The once and animation signals use
            // addOnce, while the plain Signal gets a lasting handler that destroy removes.
            AnimationSignal?.addOnce(onSignal);
            OnceSgn?.addOnce(onSignal);
            Sgn?.add(onSignal);
            yield break;
        }

        private void onSignal()
        {
            Complete();
        }

        protected override void destroy()
        {
             AnimationSignal?.remove(onSignal);
            OnceSgn?.remove(onSignal);
            Sgn?.remove(onSignal);
            base.destroy();
        }
    }

    public class PSgnListener<T1> : AsyncProccess
    {
        public Signal<T1> Sgn;
        /// <summary>
        /// This filter is optional, and null accepts any value. A false result leaves the listener
        /// subscribed for the next firing.
        /// </summary>
        public Func<T1, bool> checkFunc;
        
        public PSgnListener()
        {
        }

        public override IEnumerator Execute()
        {
            // Sgn must be set before Execute, since this form dereferences it directly.
            Sgn.add(onSignal);
            yield break;
        }

        private void onSignal(T1 value)
        {
            if (checkFunc == null || checkFunc(value))
            {
                Complete();
            }
        }

        protected override void destroy()
        {
            Sgn?.remove(onSignal);
            base.destroy();
        }
    }

    public class PSgnListener<T1,T2> : AsyncProccess
    {
        public Signal<T1,T2> Sgn;
        public Func<T1, T2,bool> checkFunc;

        public PSgnListener()
        {
        }

        public override IEnumerator Execute()
        {
            Sgn.add(onSignal);
            yield break;
        }

        private void onSignal(T1 t1value, T2 t2value)
        {
            // As in the one-argument form, a null checkFunc completes the process on the first
            // firing.
            if (checkFunc == null || checkFunc(t1value, t2value))
            {
                Complete();
            }
        }

        protected override void destroy()
        {
            Sgn?.remove(onSignal);
            base.destroy();
        }
    }
}
