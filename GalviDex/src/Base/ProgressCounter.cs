/*
 * Tracks a counter between an initial and a maximum value and reports its whole-number percentage.
 * It reports through a BackgroundWorker when one is given, and through the ProgressChanged event
 * otherwise. Reports happen only when the percentage changes.
 */
using System;
using System.ComponentModel;

namespace GalviDex.Base
{
    public class ProgressCounter
    {
        public event EventHandler<ValueEventArgs<int>> ProgressChanged;

        private void OnProgressChanged(ValueEventArgs<int> e)
        {
            EventHandler<ValueEventArgs<int>> handler = ProgressChanged;
            handler?.Invoke(this, e);
        }

        private BackgroundWorker BW;

        private int MaxValue;
        private int InitialValue;
        private int _CurrentValue;

        private int CurrentValue
        {
            get { return _CurrentValue; }
            set
            {
                // Compares the percentage before and after the assignment; with maxValue 200 and
                // initialValue 0, a report is sent on every second step of 1.
                int curPercentage = Percentage;
                _CurrentValue = value;
                if (Percentage != curPercentage)
                {
                    if (BW != null)
                    {
                        BW.ReportProgress(Percentage);
                    }
                    else
                    {
                        OnProgressChanged(new ValueEventArgs<int>(Percentage));
                    }
                }
            }
        }

        private int Percentage
        {
            // This uses integer division: with a range of 0 to 200 and a value of 3, it is 300 /
            // 200 = 1. An empty range always reads 100.
            get { return MaxValue == InitialValue ? 100 : (CurrentValue - InitialValue) * 100 / (MaxValue - InitialValue); }
        }

        public ProgressCounter(int maxValue = 100, int initialValue = 0, BackgroundWorker bw = null)
        {
            BW = bw;
            MaxValue = maxValue;
            InitialValue = initialValue;
            // This goes through the setter. With a non-zero initial value, a report can be sent
            // here, because the old percentage is computed from a value of zero.
            CurrentValue = InitialValue;
        }

        /// <summary>
        /// Performs step to next progress value
        /// </summary>
        /// <param name="step">Thestep to be done. If keepLastStep is true, then last step is used again</param>
        /// <param name="keepLastStep">Specifies whether the last step (the step parameter) to be retained</param>
        public int PerformStep(int step = 1, bool keepLastStep = false)
        {
            if (!keepLastStep)
            {
                // lastStep starts at 0, so keeping the last step before any other call adds
                // nothing.
                lastStep = step;
            }
            CurrentValue += lastStep;
            return Percentage;
        }

        public void Finish()
        {
            CurrentValue = MaxValue;
        }

        private int lastStep;
    }
}
