// Stand-in for the WinFormAnimation library: the easing choice the add-in's designers set
// (KnownAnimationFunctions) and a timer-driven animator stepping a value, as the circular progress
// bar uses it.
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace WinFormAnimation
{
    /// <summary>
    /// Easing of an animation (the library spells its linear easing Liner).
    /// </summary>
    public enum KnownAnimationFunctions
    {
        Liner = 0
    }

    public static class AnimationFunctions
    {
        /// <summary>
        /// Eased progress (0 to 1) for a time progress t (0 to 1).
        /// </summary>
        public static double Ease(KnownAnimationFunctions function, double t)
        {
            t = Math.Max(0, Math.Min(1, t));
            switch (function)
            {
                case KnownAnimationFunctions.Liner:
                default:
                    return t;
            }
        }
    }

    /// <summary>
    /// Steps a value from one number to another over a duration on the UI thread (a Windows Forms
    /// timer), calling back at each frame. With Repeat it starts over until stopped.
    /// </summary>
    public class Animator : IDisposable
    {
        private readonly Timer timer = new Timer();
        private readonly Stopwatch clock = new Stopwatch();
        private float from;
        private float to;
        private int duration;
        private Action<float> frame;
        private Action ended;

        public KnownAnimationFunctions Function { get; set; }
        public bool Repeat { get; set; }

        public bool IsPlaying
        {
            get { return timer.Enabled; }
        }

        public Animator()
        {
            timer.Interval = 15;
            timer.Tick += (s, e) => Step();
        }

        public void Play(float fromValue, float toValue, int durationMs, Action<float> onFrame, Action onEnd = null)
        {
            Stop();
            from = fromValue;
            to = toValue;
            duration = durationMs;
            frame = onFrame;
            ended = onEnd;
            if (duration <= 0)
            {
                frame?.Invoke(to);
                ended?.Invoke();
                return;
            }
            frame?.Invoke(from);
            clock.Restart();
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
            clock.Reset();
        }

        private void Step()
        {
            long elapsed = clock.ElapsedMilliseconds;
            if (elapsed >= duration && !Repeat)
            {
                Stop();
                frame?.Invoke(to);
                ended?.Invoke();
                return;
            }
            double t = (elapsed % duration) / (double)duration;
            frame?.Invoke((float)(from + (to - from) * AnimationFunctions.Ease(Function, t)));
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
