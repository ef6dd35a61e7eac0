/*
 * Runs one background drawing job at a time and keeps the objects from its last finished run for
 * rendering. RunNew cancels any current job, records its sender and draw layer, and starts a
 * BackgroundWorker whose progress reports go to HandleProgress. A report of 100 from the current
 * worker copies the draw layer into the list that RenderToLayer hands out, and for animations it
 * registers the sender.
 */
using System;
using System.Collections.Generic;
using MiraRa;
using System.ComponentModel;
using SYTAREX.UI;

namespace ZennoRia.Modules.Visualizations
{
    public class VisualizationManager
    {
        /// <summary>
        /// Guards the current-job fields and the drawn objects, which the worker's progress
        /// callbacks and callers share.
        /// </summary>
        private object _myLock = new object();

        private BackgroundWorker _runningTask = null;
        private esgLayer _objectsToDraw = new esgLayer("");

        private object _runningSender;
        private esgLayer _runningTaskDrawLayer;
        private bool _runningIsAnimation;

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;


        public VisualizationManager()
        {

        }

        public void RenderToLayer(esgLayer layer)
        {
            lock (_myLock)
            {
                if (_objectsToDraw != null) layer.AddRange(_objectsToDraw);
            }
        }

        public void RunNew(object sender, Action<BackgroundWorker> action, esgLayer drawLayer, bool isAnimation, BackgroundWorker task = null)
        {
            task = task ?? new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            // The action receives the worker so it can report progress and poll for cancellation,
            // because CancelAsync only requests it.
            task.DoWork += (object o, DoWorkEventArgs args) => action(task);
            task.ProgressChanged += new ProgressChangedEventHandler(HandleProgress);

            lock (_myLock)
            {
                // C# locks are reentrant, so CancelCurrent can take this lock again while it is
                // held here.
                if (_runningTask != null) CancelCurrent();

                _runningTask = task;
                _runningSender = sender;
                _runningTaskDrawLayer = drawLayer;
                _runningTask.RunWorkerAsync();
                _runningIsAnimation = isAnimation;
            }
        }

        private void HandleProgress(object sender, ProgressChangedEventArgs args)
        {
            lock (_myLock)
            {
                // Reports from a replaced worker are dropped, so a stale job never overwrites the
                // current result.
                if (!ReferenceEquals(sender, _runningTask)) return;

                if (args.ProgressPercentage == 100)
                {
                    _objectsToDraw.Clear();
                    _objectsToDraw.AddRange(_runningTaskDrawLayer);
                    if (_runningIsAnimation) Controller._AnimationControl.SetAnimation(_runningSender as IAnimatedObject);
                }
            }

            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(args.ProgressPercentage, args.UserState));
            // BeginInvoke queues the render request onto the view's thread.
            Controller.View.BeginInvoke(new Action(Controller.RequestRender));
        }

        public void CancelCurrent()
        {
            lock (_myLock)
            {
                if (_runningTask != null)
                {
                    _runningTask.CancelAsync();
                }
            }

            _objectsToDraw.Clear();
            Controller._AnimationControl.ClearAnimationObject(_runningSender as IAnimatedObject);
            _runningSender = null;
            _runningTask = null;
            // Listeners see cancellation as 100 percent with no user state.
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(100, null));
        }

        public void Cancel(object sender)
        {
            // Only the sender that started the current job can cancel it.
            if (ReferenceEquals(sender, _runningSender)) CancelCurrent();
        }

        public bool IsCurrent(object sender)
        {
            lock (_myLock)
            {
                if (ReferenceEquals(_runningSender, sender)) return true;
                return false;
            }
        }
    }
}
