using System;
using System.Windows.Forms;
using GalviDex.Base.UI.Forms;

namespace GalviDex.Base.UI.Components
{
    /// <summary>
    /// This class is giving us a dummy implementation of the IProgressIndicator. Dummy implementations can be used in tests. 
    /// It is also a base class for concreate implementations of progress indicators
    /// </summary>
    public class DummyProgressIndicator : IProgressIndicator, IDisposable
    {
        /// <summary>
        /// Default step size
        /// </summary>
        public const int DefaultStep = 1;

        #region constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public DummyProgressIndicator()
        {
        }

        #endregion

        #region IProgressIndicator Members

        /// <summary>
        /// Current step size
        /// </summary>
        public virtual int Step
        {
            get;
            set;
        }

        /// <summary>
        /// Show the progress indicator
        /// </summary>
        public virtual void Show()
        {
        }

        /// <summary>
        /// Hide the progress indicator
        /// </summary>
        public virtual void Hide()
        {
        }

        /// <summary>
        /// Init the progress indicator
        /// </summary>
        /// 
        /// <param name="minValue">Minimum possible value of the progress indicator</param>
        /// <param name="maxValue">Maximum possible value of the progress indicator</param>
        /// <param name="step">Step size</param>
        /// <param name="initValue">Initial value</param>
        public virtual void Init(int minValue, int maxValue, int step, int initValue)
        {
            // Only the step is stored here; the other values are ignored by this no-op indicator.
            Step = step;
        }

        /// <summary>
        /// Init with minimum value 0, maximum value equal to maxValue, default step and default initial value
        /// </summary>
        /// 
        /// <param name="maxValue">Maximum value</param>
        public virtual void Init(int maxValue = 100)
        {
            // Calls the virtual four-argument overload, so subclasses only need to override that
            // one.
            this.Init(0, maxValue, DefaultStep, 0);
        }

        /// <summary>
        /// Performs a step
        /// </summary>
        /// 
        /// <param name="stepSize">Size of the step</param>
        public virtual void PerformStep(int stepSize = DefaultStep)
        {
        }

        /// <summary>
        /// Performs a step
        /// </summary>
        /// 
        /// <param name="stepDescription">Description of the step that is just done. 
        /// It will be displayed on the progress indicator itself</param>
        public virtual void PerformStep(string stepDescription)
        {
        }

        /// <summary>
        /// Can be used to display the text on the progress indicator
        /// </summary>
        /// 
        /// <param name="text">Text to be displayed</param>
        public virtual void SetText(string text)
        {
        }

        #endregion

        /// <summary>
        /// Dispose the progress indicator
        /// </summary>
        public virtual void Dispose()
        {
            // Hiding on dispose lets a using block take the indicator down on exit.
            this.Hide();
        }

        /// <summary>
        /// Cancelled event can be fired only if the progress indicator has support for a cancel button
        /// </summary>
        public event EventHandler Cancelled;

        /// <summary>
        /// Invokation of the Cancelled event
        /// </summary>
        /// 
        /// <param name="ea">Arguments of the event containing information about the event</param>
        protected virtual void OnCancelled(EventArgs ea)
        {
            // Among the shown classes, only ProgressFormIndicator raises this, and only when it
            // was built with cancel enabled.
            if (Cancelled != null)
            {
                Cancelled(this, ea);
            }
        }
    }

    /// <summary>
    /// This class provides a progress indicator using a progress bar itself 
    /// (this means that the progress indicator is built inside another form instance)
    /// </summary>
    public class ProgressBarIndicator : DummyProgressIndicator
    {
        /// <summary>
        /// This is a progress bar that will be used on the form
        /// </summary>
        protected ProgressBar progressBar;

        /// <summary>
        /// This variable is used to indicate if we should show/hide the progress bar 
        /// besides its inner content (min, current, max values)
        /// </summary>
        private bool ChangeProgressbarVisibility;

        #region constructors

        /// <summary>
        /// Can be used for protected inheritance 
        /// since a call to this constructor doesn't give a fully constructored instance
        /// </summary>
        protected ProgressBarIndicator()
        {
        }

        /// <summary>
        /// Constructor initializing the underlying object - progress bar
        /// </summary>
        /// 
        /// <param name="pBar">Progress bar</param>
        /// <param name="changeProgressbarVisibility">Should it change the visibility of the 
        /// progress bar upon calls Show / Hide</param>
        public ProgressBarIndicator(ProgressBar pBar, bool changeProgressbarVisibility = true)
        {
            // With the protected constructor this stays null, so any subclass using it must
            // override every member that touches the bar.
            this.progressBar = pBar;
            this.ChangeProgressbarVisibility = changeProgressbarVisibility;
        }

        #endregion

        #region interface realization

        /// <summary>
        /// Current step
        /// </summary>
        public override int Step
        {
            get { return this.progressBar.Step; }
            set { this.progressBar.Step = value; }
        }

        /// <summary>
        /// Show the progress indicator
        /// </summary>
        public override void Show()
        {
            if (this.ChangeProgressbarVisibility)
            {
                this.progressBar.Visible = true;
            }
        }

        /// <summary>
        /// Hide the progress indicator
        /// </summary>
        public override void Hide()
        {
            if (this.ChangeProgressbarVisibility)
            {
                this.progressBar.Visible = false;
            }
            else
            {
                // When visibility is left to the caller, hiding resets the bar to empty instead.
                this.progressBar.Value = this.progressBar.Minimum;
            }
        }

        /// <summary>
        /// Initialize the progress bar
        /// </summary>
        /// 
        /// <param name="minValue">Minimum value</param>
        /// <param name="maxValue">Maximum value</param>
        /// <param name="step">Step size</param>
        /// <param name="initValue">Initial value</param>
        public override void Init(int minValue, int maxValue, int step, int initValue)
        {
            // Bounds are set before Value, because the bar rejects a value outside its current
            // range. Example: Init(0, 10, 1, 5) on a bar ranged 0..100 works only in this order if
            // the old range would not hold 5.
            this.progressBar.Minimum = minValue;
            this.progressBar.Maximum = maxValue;
            this.progressBar.Step = step;
            this.progressBar.Value = initValue;            
        }

        /// <summary>
        /// Performs a step
        /// </summary>
        /// 
        /// <param name="stepSize">Size of the step</param>
        public override void PerformStep(int stepSize = DefaultStep)
        {
            // The given size stays the bar's Step afterwards, so Step then returns the last size
            // performed.
            this.progressBar.Step = stepSize;
            this.progressBar.PerformStep();            
            this.progressBar.Refresh();
            // Pumps pending messages so the bar repaints during long work on the UI thread; other
            // event handlers can run inside this call.
            Application.DoEvents();
        }

        #endregion
    }

    /// <summary>
    /// This class provides a progress indicator using a progress bar itself + some control 
    /// to print the text on it (this means that the progress indicator is built inside another form instance)
    /// </summary>
    public class ProgressBarWithText : ProgressBarIndicator
    {
        #region properties

        /// <summary>
        /// This is a container for a progress form itself
        /// </summary>
        protected Control TextControl
        {
            get;
            set;
        }

        #endregion

        #region constructors

        /// <summary>
        /// Can be used for protected inheritance 
        /// since a call to this constructor doesn't give a fully constructored instance
        /// </summary>
        protected ProgressBarWithText()
            : base()
        {
        }

        /// <summary>
        /// Constructor initializing the underlying objects - progress bar and a control to print text on it
        /// </summary>
        /// 
        /// <param name="pBar">Progress bar</param>
        /// <param name="textControl">Control to print text on</param>
        public ProgressBarWithText(ProgressBar pBar, Control textControl)
            : base(pBar)
        {
            this.TextControl = textControl;
        }
        #endregion

        #region interface realization

        /// <summary>
        /// Show the progress indicator
        /// </summary>
        public override void Show()
        {
            base.Show();
            // The text control is shown and hidden together with the bar.
            this.TextControl.Visible = true;
        }

        /// <summary>
        /// Hide the progress indicator
        /// </summary>
        public override void Hide()
        {
            base.Hide();
            this.TextControl.Visible = false;
        }

        /// <summary>
        /// Prints the text on the form
        /// </summary>
        /// 
        /// <param name="text">Text to print</param>
        public override void SetText(string text)
        {
            this.TextControl.Text = text;
            this.TextControl.Refresh();
            // Pumps messages so the new text is painted before the caller continues; handlers may
            // run re-entrantly here.
            Application.DoEvents();
        }
        #endregion
    }

    /// <summary>
    /// This class provides a progress indicator using ProgressIndicatorForm containing 
    /// a progress bar and a label to print the text on it (this means that the progress indicator is built inside a form instance)
    /// </summary>
    public class ProgressFormIndicator : ProgressBarWithText
    {
        #region properties

        /// <summary>
        /// This is a progress indicator form itself
        /// </summary>
        protected ProgressIndicatorForm progressForm;

        /// <summary>
        /// True when this indicator created the progress form itself
        /// </summary>
        private readonly bool ownsForm;

        #endregion

        #region constructors

        /// <summary>
        /// Constructor creating a default progress bar container
        /// </summary>
        /// 
        /// <param name="progressIndicatorForm">If set then used instead of creating the progress indicator form</param>
        /// <param name="enableCancel">Can the process be cancelled</param>
        public ProgressFormIndicator(ProgressIndicatorForm progressIndicatorForm = null, bool enableCancel = true)
        {
            // A passed-in form is used as is; enableCancel then only decides whether its Cancelled
            // event is forwarded.
            ownsForm = progressIndicatorForm == null;
            progressForm = progressIndicatorForm ?? new ProgressIndicatorForm(enableCancel);
            if (enableCancel)
            {
                progressForm.Cancelled += ProgressForm_Cancelled;
            }
            // SetText writes to the form's Text property. The inherited progressBar field stays
            // null, which is why Step, Show, Hide, Init and PerformStep are all overridden below.
            this.TextControl = progressForm;
        }

        private void ProgressForm_Cancelled(object sender, EventArgs e)
        {
            // Forwards the form's cancel as this indicator's Cancelled event, with this indicator
            // as sender.
            OnCancelled(e);
        }

        #endregion

        #region interface realization

        /// <summary>
        /// Current step
        /// </summary>
        public override int Step
        {
            get { return this.progressForm.prb_Process.Step; }
            set { this.progressForm.prb_Process.Step= value; }
        }

        /// <summary>
        /// Show the progress indicator
        /// </summary>
        public override void Show()
        {
            this.progressForm.Show();
            // Activate brings the form to the front even if another window had focus.
            this.progressForm.Activate();
        }

        /// <summary>
        /// Hide the progress indicator
        /// </summary>
        public override void Hide()
        {
            // Unlike the base class, the text control is not toggled separately, because it is the
            // form itself.
            this.progressForm.Hide();
        }

        /// <summary>
        /// Dispose the progress indicator and the form it created
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (ownsForm)
            {
                this.progressForm.Dispose();
            }
        }

        /// <summary>
        /// Initialize the progress bar
        /// </summary>
        /// 
        /// <param name="minValue">Minimum value</param>
        /// <param name="maxValue">Maximum value</param>
        /// <param name="step">Step size</param>
        /// <param name="initValue">Initial value</param>
        public override void Init(int minValue, int maxValue, int step, int initValue)
        {
            this.progressForm.prb_Process.Minimum = minValue;
            this.progressForm.prb_Process.Maximum = maxValue;
            this.progressForm.prb_Process.Step = step;
            // Bounds come before Value so the new value falls inside the new range.
            this.progressForm.prb_Process.Value = initValue;          
        }

        /// <summary>
        /// Performs a step
        /// </summary>
        /// 
        /// <param name="stepSize">Size of the step</param>
        public override void PerformStep(int stepSize = DefaultStep)
        {
            this.progressForm.prb_Process.Step = stepSize;
            this.progressForm.prb_Process.PerformStep();
            // Keeps the form responsive during the work, including its cancel button when it has
            // one.
            Application.DoEvents();
        }
        #endregion
    }

    /// <summary>
    /// Shows a modal progress form that fills itself over a fixed duration in milliseconds, then
    /// closes. Cancel is always off.
    /// </summary>
    public class TimerProgressIndicator : ProgressFormIndicator
    {
        private const int MIN_DURATION = 200;
        private const int StepDuration = 50;
        private readonly int Duration;
        private readonly int Steps;
        private Timer timer;
        private int currentStep;

        public TimerProgressIndicator(int duration) : base(null, false)
        {
            Duration = duration;
            // One step per timer tick. Example: duration 1000 gives 20 steps; integer division
            // drops the remainder, so 1030 also gives 20.
            Steps = Duration / StepDuration;
        }

        private void Start()
        {
            // The bar runs from 0 to Steps in steps of 1.
            this.Init(Steps);
            currentStep = 0;
            if (Duration < MIN_DURATION)
            {
                // Durations under MIN_DURATION (200 ms) show nothing at all; Show skips the dialog
                // for the same condition.
                Finish();
                return;
            }

            // A Windows Forms timer, so its ticks run on the UI thread through the message loop
            // that ShowDialog pumps.
            this.timer = new Timer();
            this.timer.Tick += Timer_Tick;
            this.timer.Interval = StepDuration;
            this.timer.Start();
        }

        public override void Show()
        {
            // Start must come before ShowDialog, because ShowDialog blocks until the form is
            // hidden by Finish.
            Start();
            if (Duration >= MIN_DURATION)
            {
                this.progressForm.ShowDialog();
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // The bar does not go past Maximum, so the last tick only holds it full.
            PerformStep(1);
            currentStep++;
            // Finishing waits for currentStep to exceed Steps. Example: 20 steps finish on the
            // 21st tick, about 1050 ms after start.
            if(currentStep > Steps)
            {
                Finish();
            }
        }

        private void Finish()
        {
            this.timer?.Stop();
            // Hiding the form is what ends the modal ShowDialog in Show.
            Hide();
        }
    }
    
    /// <summary>
    /// This class provides a progress indicator using DetailedProgressIndicatorForm containing 
    /// a progress bars (this means that the progress indicator is built inside another form instance)
    /// </summary>
    public class DetailedProgressFormIndicator : ProgressFormIndicator
    {
        /// <summary>
        /// Progress bar indicator that works with the PBTableDetails part of the DetailedProgressIndicatorForm
        /// </summary>
        private ProgressBarIndicator PBIndicator;

        /// <summary>
        /// Constructor creating a default progress bar container
        /// </summary>
        /// 
        /// <param name="progressIndicatorForm">If set then used instead of creating the progress indicator form</param>
        /// <param name="enableCancel">Can the process be cancelled</param>
        public DetailedProgressFormIndicator(DetailedProgressIndicatorForm progressIndicatorForm = null, bool enableCancel = false
            ) : base(progressIndicatorForm ?? new DetailedProgressIndicatorForm(enableCancel), enableCancel)
        {
            // The cast holds because the constructor always passes a DetailedProgressIndicatorForm
            // to the base. Passing false leaves the details bar visible; hiding only resets it to
            // its minimum.
            PBIndicator = new ProgressBarIndicator((progressForm as DetailedProgressIndicatorForm).prb_Details, false);
        }

        /// <summary>
        /// Gets the secondary progress indicator for the detailed progress bar
        /// </summary>
        /// 
        /// <returns>Returns the second progress bar indicator</returns>
        public IProgressIndicator GetSecondProgressIndicator()
        {
            // The caller drives the details bar through this, separately from the main bar.
            return PBIndicator;
        }
    }

    /// <summary>
    /// This class provides a progress indicator using a progress bar itself 
    /// (this means that the progress indicator is built inside a form instance)
    /// </summary>
    public class ToolStripProgressBarIndicator : DummyProgressIndicator
    {
        /// <summary>
        /// This is a progress bar that will be used to indicate the step of the underlying process 
        /// and the messages to be printed during this step
        /// </summary>
        private ToolStripProgressBar progressBar;

        /// <summary>
        /// Constructor initializing the underlying object - progress bar
        /// </summary>
        /// 
        /// <param name="pBar"></param>
        public ToolStripProgressBarIndicator(ToolStripProgressBar pBar)
        {
            this.progressBar = pBar;
        }

        #region interface realization

        /// <summary>
        /// Current step
        /// </summary>
        public override int Step
        {
            get { return this.progressBar.Step; }
            set { this.progressBar.Step = value; }
        }

        /// <summary>
        /// Show the progress indicator
        /// </summary>
        public override void Show()
        {
            // Visibility is always toggled here; there is no option to leave it alone.
            this.progressBar.Visible = true;
        }

        /// <summary>
        /// Hide the progress indicator
        /// </summary>
        public override void Hide()
        {
            this.progressBar.Visible = false;
        }

        /// <summary>
        /// Initialize the progress bar
        /// </summary>
        /// 
        /// <param name="minValue">Minimum value</param>
        /// <param name="maxValue">Maximum value</param>
        /// <param name="step">Step size</param>
        /// <param name="initValue">Initial value</param>
        public override void Init(int minValue, int maxValue, int step, int initValue)
        {
            this.progressBar.Minimum = minValue;
            this.progressBar.Maximum = maxValue;
            this.progressBar.Step = step;
            // Value is set last so it is checked against the new bounds.
            this.progressBar.Value = initValue;
        }

        /// <summary>
        /// Performs a step
        /// </summary>
        /// 
        /// <param name="stepSize">Size of the step</param>
        public override void PerformStep(int stepSize=DefaultStep)
        {
            this.progressBar.Step = stepSize;
            this.progressBar.PerformStep();
            // Pumps messages so the status strip repaints while the UI thread is busy.
            Application.DoEvents();
        }
        #endregion
    }

    /// <summary>
    /// Shows progress only as the wait cursor; all counting and text calls do nothing, so it can
    /// stand in for any other indicator.
    /// </summary>
    public class WaitingProgressIndicator : DummyProgressIndicator
    {
        public static WaitingProgressIndicator GetInstance()
        {
            var waitIndicator = new WaitingProgressIndicator();
            // Returned already shown, so the wait cursor is active as soon as the instance exists.
            waitIndicator.Show();

            return waitIndicator;
        }
        public override void Show()
        {
            // Cursor.Current changes the cursor only while the UI thread stays busy; it is not a
            // lasting setting.
            Cursor.Current = Cursors.WaitCursor;
        }

        public override void Hide()
        {
            Cursor.Current = Cursors.Default;
        }

        public override void Init(int minValue, int maxValue, int step, int initValue)
        {
            //do nothing
        }

        public override void Init(int maxValue)
        {
            //do nothing
        }

        public override void PerformStep(int stepSize = 1)
        {
            //do nothing
        }

        public override void SetText(string text)
        {
            //do nothing
        }
    }
}
