/*
 * Drives playback of an IAnimatedObject: a WinForms timer advances the position slider by a step
 * derived from the speed slider, the position is rounded to a frame index, and that frame is
 * passed to the object through UpdatePosition. _SetAnimation assigns the object and starts
 * playing. UpdateState fits the slider limits and play/pause images to the object.
 * UpdateTimerTickStuff recomputes the timer interval and per-tick step whenever play state or
 * speed changes. Playback stays inside the frame window selected on scrRange.
 */
using System;
using System.Linq;
using System.Windows.Forms;

#pragma warning disable 1591

namespace ZennoRia.Modules.Visualizations
{
	public partial class AnimationControl : UserControl
	{
		public AnimationControl()
		{
			InitializeComponent();
			// No object is assigned yet, so this disables the control and stops the timer.
			UpdateState(true);
		}

		IAnimatedObject _animatedObject = null;
		ToolStripSplitButton _externalButton = null;
		bool _playing = false;
		double _positionPerIntervalTick = 0; 
		/// <summary>
		/// Lower bound for the timer interval, so very high speeds take bigger steps instead of
		/// shorter ticks.
		/// </summary>
		int _minimumTick = 10; // ms

		public void SetExternalPlayPauseButton(ToolStripSplitButton control)
		{
			_externalButton = control;
			// Only one play/pause button is shown: the built-in one is hidden while an external
			// button is set.
			if (control == null) cmdPlayPause.Visible = true;
			else cmdPlayPause.Visible = false;
		}


		/// <summary>
		/// fullUpdate resets the frame window to span every frame; a partial update keeps the
		/// user's start and end.
		/// </summary>
		void UpdateState (bool fullUpdate)
		{
			if (_externalButton != null)
			{
				if (_playing) _externalButton.Image = Properties.Resources.pause;
				else _externalButton.Image = Properties.Resources.play;
			}
			if (_playing) cmdPlayPause.Image = Properties.Resources.pause;
			else cmdPlayPause.Image = Properties.Resources.play;

			// With no object, the slider limits are left as they were, and the control and timer
			// are turned off.
			if (_animatedObject == null)
			{
				if (_externalButton != null) _externalButton.Image = Properties.Resources.playpause;
				cmdPlayPause.Image = Properties.Resources.playpause;
				Enabled = false;
				timer1.Enabled = false;
				return;
			}
			Enabled = true;
			positionSlider.HardMin = (float) _animatedObject.StartPosition;
			positionSlider.Min = (float)_animatedObject.StartPosition;
			positionSlider.HardMax = (float) _animatedObject.EndPosition;
			positionSlider.Max = (float) _animatedObject.EndPosition;
			positionSlider.UnitLabel = _animatedObject.PositionUnits;

			// Speed range is one fifth to five times the object's own Speed, e.g. Speed 10 gives 2
			// to 50.
			speedSlider.HardMin = (float) _animatedObject.Speed / 5;
			speedSlider.Min = (float) _animatedObject.Speed / 5;
			speedSlider.HardMax = (float) _animatedObject.Speed * 5;
			speedSlider.Max = (float) _animatedObject.Speed * 5;
			speedSlider.UnitLabel = _animatedObject.SpeedUnits;
			scrRange.Min =  0;
			// Frames are indexed from 0 to NumFrames-1.
			scrRange.Max = _animatedObject.NumFrames-1;
			if (fullUpdate)
			{
				scrRange.Start = scrRange.Min;
				scrRange.End = scrRange.Max;
			}
		}

		public void PlayPause()
		{
			_playing = !_playing;
			// Passes false so toggling play keeps the selected frame window.
			UpdateState(false);
			UpdateTimerTickStuff();
		}

		void UpdateTimerTickStuff()
		{
			if (_animatedObject == null) return;	// No object has been assigned
			if (!_playing)
			{
				timer1.Enabled = false;
				return;
			}
			// Example: span 0 to 1000 with 101 frames gives 10 units per frame; at speed 300 that
			// is 0.0333 s, a 33 ms interval and a step of 0.033 * 300 = 9.9 units.
			float distanceToTravel = positionSlider.HardMax - positionSlider.HardMin;
			float positionPerFrame = distanceToTravel / (_animatedObject.NumFrames - 1);
			double secondsPerFrame = positionPerFrame / speedSlider.Value;		// Number of seconds to see 1 frame of animation... e.g. ~1/30 Second
			timer1.Interval = Math.Max((int)(secondsPerFrame * 1000), _minimumTick);		// Number of milliseconds until timer fires next time  (e.g., about 33ms for 30fps.)
			// Step comes from the truncated or clamped interval, so the position still advances at
			// the slider's speed.
			_positionPerIntervalTick = (timer1.Interval / 1000.0) * speedSlider.Value;		// How many positional units will there be per timer tick
			timer1.Enabled = true;
		}

		public void SetAnimation(IAnimatedObject obj)
		{
			// Must run on UI thread to avoid stepping on .UpdatePosition()!!
			Controller.View.Invoke(new Action(() => _SetAnimation(obj)));
		}

		void _SetAnimation(IAnimatedObject obj)
		{
			_animatedObject = obj;
			if (_animatedObject != null)
			{
				_playing = true;
			}
			UpdateState(true);
			if (_animatedObject == null) return;
			// Set after UpdateState so the slider limits already match the new object.
			speedSlider.Value = (float) _animatedObject.Speed;
			positionSlider.Value = positionSlider.Min;
			UpdateTimerTickStuff();    // Re-check timer each time we change the animation object
		}

		public void ClearAnimationObject(IAnimatedObject obj)
		{
			if (_animatedObject == obj) _animatedObject = null;   // Only if it is the one we are holding
			UpdateState(true);
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			double distanceToTravel = positionSlider.HardMax - positionSlider.HardMin;
			double pos = positionSlider.Value + _positionPerIntervalTick;
			// Past Max, looping wraps by the full span (span 100, value 98, step 5 gives 3);
			// otherwise the position stops at Max.
			if (pos <= positionSlider.Max) positionSlider.Value = (float) pos;
			else if (chkLoop.Checked) positionSlider.Value = (float) (pos - distanceToTravel);    // Repeat
			else positionSlider.Value = positionSlider.Max;

			double divisions = distanceToTravel / (_animatedObject.NumFrames - 1);
			int frame = (int)Math.Round((positionSlider.Value - positionSlider.HardMin) / divisions);
			// A frame outside the scrRange window jumps back to its Start, snapping the position
			// exactly onto that frame.
			if (frame > scrRange.End || frame < scrRange.Start)
			{
				frame = scrRange.Start;
				positionSlider.Value = (float)(positionSlider.HardMin + frame * divisions);
			}

			PositionChanged();
		}

		void PositionChanged()
		{
			if (_animatedObject == null) return;
			float distanceToTravel = positionSlider.HardMax - positionSlider.HardMin;
			float divisions = distanceToTravel / (_animatedObject.NumFrames - 1);
			// Rounds to the nearest frame: span 0 to 100 with 11 frames gives 10 per frame, so
			// value 37 maps to frame 4.
			int frame = (int)Math.Round((positionSlider.Value - positionSlider.HardMin) / divisions);
			_animatedObject?.UpdatePosition(frame, positionSlider.Value, _playing);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// Play Pause button in drop dOwn
			PlayPause();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			((ToolStripDropDown)Parent).Close();
		}

		private void positionSlider_Changed(object sender, EventArgs e)
		{
			PositionChanged();
		}

		private void speedSlider_Changed(object sender, EventArgs e)
		{
			// A speed change takes effect at once by recomputing interval and step.
			UpdateTimerTickStuff();
		}

		private void scrRange_Changed(Object Sender)
		{
		}
	}
}
