/*
 * Base state machine for asynchronous operations. Start moves it from Reseted to InProcess and
 * calls start. While InProcess, each Update forwards to update. The subclass ends a run with
 * Complete or Error, and Reset returns the object to Reseted so it can run again.
 */
using System;
using UnityEngine;

namespace Brirerix.Glib.assets
{
    public abstract class AbstractOperation : IOperation
    {
        public enum States
        {
            Reseted,
            InProcess,
            Completed,
            Failed
        }
        private string _errorMessage;
        private States _state;

        protected abstract void start();
        protected abstract void update();
        protected abstract void reset();


        public States State { get { return _state; } }

        public void Start()
        {
            // Start is legal only from Reseted, so a running or finished operation must be Reset
            // before it can start again.
            if (_state != States.Reseted) throw new Exception(string.Format("state!=States.Reseted state={0}", _state));
            _state = States.InProcess;
            start();
        }

        protected void Complete()
        {
            // Neither Complete nor Error checks the current state; once either runs, Update stops
            // forwarding to update.
            _errorMessage = null;
            _state = States.Completed;
        }

        protected void Error(string errorMessage)
        {
            _errorMessage = errorMessage;
            _state = States.Failed;
        }

        public void Update()
        {
            if (_state != States.InProcess) return;
            update();
        }

        public void Reset()
        {
            // When the operation is already Reseted, this returns early so the subclass reset is
            // not run twice.
            if (_state == States.Reseted) return;
            _state = States.Reseted;
            _errorMessage = null;
            reset();
        }

        public bool IsDone()
        {
            return _state == States.Completed;
        }

        public bool IsError()
        {
            return _state == States.Failed;
        }

        public string ErrorMessage { get { return _errorMessage; } }
    }
}
