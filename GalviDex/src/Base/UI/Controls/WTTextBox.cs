/*
 * Builds the text box hierarchy. WTTextBox sets the border, clears its text when its last data
 * binding is removed, and can blink a state for a set time. Blinking applies an action at once,
 * sleeps on a BackgroundWorker, then undoes the action in the completion handler.
 * ValidatableTextBox keeps a validator container and connects each validator to a text-changed,
 * leave or validating trigger. While data bindings are being changed, text changes are not treated
 * as user input. SwitchBGOnErrorTextBox passes every validation result to a background-color error
 * provider and validates again when binding completes or the bound current item changes. The typed
 * subclasses each register one validator in their constructor.
 */
namespace GalviDex.Base.UI.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    ///     This is the base class for all GalviDex-Textboxes.
    /// </summary>
    /// <remarks>
    ///     Please do not remove the <i>DataBindings.CollectionChanged +=
    ///     DataBindingsOnCollectionChanged;</i> line to avoid rendering issues
    ///     when <seealso cref="BindingSource" /> are used with datasources that
    ///     are different from the one currently binded to.
    /// </remarks>
    public class WTTextBox : EnterTextBox
    {
        /// <summary>
        /// Milliseconds; BlinkCursor and BlinkRectangle always use this value.
        /// </summary>
        public const int DEFAULT_BLINK_DURATION = 500;

        /// <summary>
        /// Static, so changing it alters the background blink of every instance.
        /// </summary>
        public static Color ErrorColor = Color.Pink;

        /// <summary>
        /// Guards against overlapping blinks: set when Blink starts, cleared only after the undo
        /// step has run.
        /// </summary>
        private volatile bool isBlinking;
        /// <summary>
        /// Background color saved by BlinkBackColorAction at blink start and restored at its end.
        /// </summary>
        private Color savedBkColor;
        private Cursor savedCursor;
        /// <summary>
        /// Read by ErrorRectangleColor when the control paints its frame.
        /// </summary>
        private bool isErrorRectangle;

        public WTTextBox()
        {
            BorderStyle = BorderStyle.FixedSingle;
            ClearTextIfDataBindingsEmpty = true;

            DataBindings.CollectionChanged += DataBindingsOnCollectionChanged;
            ReadOnlyChanged += (a, b) => BackColor = ReadOnly ? SystemColors.Control : SystemColors.Window;
        }

        /// <summary>
        /// Hides the base property only to declare the designer default that matches the
        /// constructor, so FixedSingle is not written into designer code.
        /// </summary>
        [DefaultValue(typeof(BorderStyle), "FixedSingle")]
        public new BorderStyle BorderStyle
        {
            get { return base.BorderStyle; }
            set { base.BorderStyle = value; }
        }

        [DefaultValue(true)]
        public bool ClearTextIfDataBindingsEmpty { get; set; }

        /// <summary>
        /// Runs on every add, remove or refresh of the bindings, but clears only when none are
        /// left, e.g. removing the last binding would otherwise leave the last bound value on
        /// screen.
        /// </summary>
        private void DataBindingsOnCollectionChanged(object sender, CollectionChangeEventArgs collectionChangeEventArgs)
        {
            if (ClearTextIfDataBindingsEmpty && DataBindings.Count < 1)
            {
                Text = "";
            }
        }

        #region blinking

        /// <summary>
        /// Blinks the background color for [duration] asynchronously.<br />
        /// Depending of [blinkingAction] blinking is for error or cursor blinking.<br />
        /// Several Blink-calls are simply rejected.<br />
        /// Note that for cursor blinking key-inputs are disabled.
        /// </summary>
        /// <param name="duration">blinking duration in msec</param>
        /// <param name="suppressKeyPressDuringBlink">while blinking key-inputs are supported or not</param>
        /// <param name="blinkingAction">specifies what will happen with the text fields color or cursor</param>
        public void Blink(
            int duration = DEFAULT_BLINK_DURATION,
            bool suppressKeyPressDuringBlink = true,
            Action<bool> blinkingAction = null)
        {
            // A call made while a blink is running is dropped, not queued.
            if (isBlinking)
                return;

            isBlinking = true;

            // The captured flag makes the completion handler remove exactly the handler added
            // here.
            if (suppressKeyPressDuringBlink)
                KeyPress += SuppressKeyPressing;

            // With no action given, the default blink swaps the background color.
            blinkingAction = blinkingAction ?? BlinkBackColorAction;

            // The start state is applied at once on the calling thread; only the wait runs in the
            // background.
            blinkingAction(true);

            BackgroundWorker w = new BackgroundWorker();

            // The worker only sleeps and touches no control.
            w.DoWork += (sender, args) => System.Threading.Thread.Sleep(duration);
            // BackgroundWorker raises this on the synchronization context of the starting thread,
            // which is the UI thread when started from a WinForms event. That is why restoring
            // state and unsubscribing happen here.
            w.RunWorkerCompleted += (a, b) =>
            {
                blinkingAction(false);
                if (suppressKeyPressDuringBlink)
                    KeyPress -= SuppressKeyPressing;

                // Cleared last, so a new Blink cannot start before the previous state is restored.
                isBlinking = false;
            };
            w.RunWorkerAsync();

        }

        /// <summary>
        /// Saves the color on true and restores it on false; Refresh repaints at once, so the pink
        /// shows for the full duration.
        /// </summary>
        private void BlinkBackColorAction(bool blink)
        {
            if (blink)
            {
                savedBkColor = BackColor;
                BackColor = ErrorColor;
            }
            else
            {
                BackColor = savedBkColor;
            }

            Refresh();
        }

        /// <summary>
        /// Shows the "no" cursor while true, then restores the cursor saved at the start.
        /// </summary>
        private void BlinkCursorAction(bool blink)
        {
            if (blink)
            {
                savedCursor = Cursor;
                Cursor = Cursors.No;
            }
            else
                Cursor = savedCursor;
        }

        /// <summary>
        /// Calls <see cref="Blink(int,bool,System.Action{bool})"/> 
        /// with blinkingAction BlinkCursorAction and all other default values.
        /// </summary>       
        public void BlinkCursor()
        {
            Blink(DEFAULT_BLINK_DURATION, true, BlinkCursorAction);
        }

        public void BlinkRectangle()
        {
            Blink(DEFAULT_BLINK_DURATION, true, BlinkRectangleAction);
        }

        /// <summary>
        /// True draws the red frame; false redraws the frame in the back color, which hides it.
        /// </summary>
        private void BlinkRectangleAction(bool isError)
        { 
            isErrorRectangle = isError; 
            // forces the control not to use cached graphics obj when drawn 
            NativeMethods.SendMessage(this.Handle, 0xF, IntPtr.Zero, IntPtr.Zero); // wm_paint
        }

        private Color ErrorRectangleColor
        {
            // Outside an error, the frame uses BackColor, so it blends into the box.
            get { return isErrorRectangle ? Color.Red : this.BackColor; }
        }

        protected override void CustomDrawProc(Graphics g)
        {
            base.CustomDrawProc(g);
            // DrawRectangle spans x to x + width, so a box 100 pixels wide gets a frame from
            // column 1 to 98, just inside the outer pixel ring.
            using (Pen customPen = new Pen(ErrorRectangleColor))
            {
                g.DrawRectangle(customPen, 1, 1, Width - 3, Height - 3);
            }
        }

        /// <summary>
        /// Marking the event handled drops the typed character.
        /// </summary>
        private void SuppressKeyPressing(object sender, KeyPressEventArgs ea)
        {
            ea.Handled = true;
        }

        public override string ToString()
        {
            // Gives text such as "txtAge(IntTextBox: '42')" for debugging and lists.
            return $"{Name}({GetType().Name}: '{Text}')";
        }
        #endregion blinking
    }

    /// <summary>
    ///     This is a simple TextBox that isn't accessible for users.
    /// </summary>
    public class InactiveTextBox : WTTextBox
    {
        public InactiveTextBox()
        {
            BackColor = SystemColors.ControlLight;
            ReadOnly = true;
        }
    }

    /// <summary>
    ///     Please use this class if you want to perform some validation.<br />
    ///     <br />
    ///     The Validation can be triggered with the ".Validate() " method.
    ///     <seealso cref="EnterTextBox" />
    /// </summary>
    public class ValidatableTextBox : WTTextBox
    {
        /// <summary>
        /// Holds every validator passed to AddValidator; Validate() runs them all against the
        /// current text.
        /// </summary>
        public readonly ValidatorContainer Validators;
        /// <summary>
        /// True between CollectionChanging and CollectionChanged, so text pushed in by a binding
        /// change does not count as user input.
        /// </summary>
        private bool IsBindingChangeInProgress;

        public ValidatableTextBox()
        {
            Validators = new ValidatorContainer();

            // Entering the control checks the current text against all validators.
            Enter += (a, b) => { Validate(); };

            DataBindings.CollectionChanging += (sender, args) => { IsBindingChangeInProgress = true; };
            DataBindings.CollectionChanged += (sender, args) => { IsBindingChangeInProgress = false; };
        }

        /// <summary>
        /// The branches are else-if, so only the first matching flag is wired, in the order
        /// TEXT_CHANGED, LEAVE, VALIDATING; e.g. TEXT_CHANGED | LEAVE wires only TextChanged.
        /// </summary>
        public IValidator AddValidator(IValidator validator, VALIDATE_ON validateOn = VALIDATE_ON.TEXT_CHANGED)
        {
            Validators.Add(validator);

            if (validateOn.HasFlag(VALIDATE_ON.TEXT_CHANGED))
            {
                // Only typing into the focused control triggers this validator; programmatic
                // changes do not.
                TextChanged += (a, b) => {if (IsUserInput) {validator.Validate(Text);}};
            }
            else if (validateOn.HasFlag(VALIDATE_ON.LEAVE))
            {
                Leave += (sender, args) => {validator.Validate(Text);};
            }
            else if (validateOn.HasFlag(VALIDATE_ON.VALIDATING))
            {
                CausesValidation = true;
                // Setting Cancel when the result is an Exception keeps focus in the control until
                // the text is valid.
                Validating += (sender, args) =>
                {
                    object o = validator.Validate(Text);
                    args.Cancel = true && o is Exception;
                };
                // Programmatic text changes are checked at once, while typed text is checked when
                // focus leaves.
                TextChanged += (a, b) => {if (!IsUserInput) {validator.Validate(Text);}};
            }

            return validator;
        }

        private bool IsUserInput
        {
            // Both conditions are needed: focus alone is still true while a binding rewrites the
            // text.
            get { return Focused && !IsBindingChangeInProgress; }
        }

        /// <summary>
        /// Returns whatever the container returns for the current text.
        /// </summary>
        public object Validate()
        {
            return Validators.Validate(Text);
        }
    }

    /// <summary>
    ///     Right-aligned text box that blinks on invalid input.
    ///     <seealso cref="EnterTextBox" />
    /// </summary>
    public abstract class RightAlignBlinkOnErrorTextBox : BlinkOnErrorTextBox
    {
        protected RightAlignBlinkOnErrorTextBox()
        {
            TextAlign = HorizontalAlignment.Right;
        }
    }

    /// <summary>
    ///     Validates that the input is an integer.
    ///     <seealso cref="RightAlignBlinkOnErrorTextBox" />
    /// </summary>
    public class IntTextBox : RightAlignBlinkOnErrorTextBox
    {
        public IntTextBox()
        {
            RegisterValidator(new NumericTypeValidator<int>());
        }
    }

    /// <summary>
    ///     Validates that the input is a Short.
    ///     <seealso cref="RightAlignBlinkOnErrorTextBox" />
    /// </summary>
    public class ShortTextBox : RightAlignBlinkOnErrorTextBox
    {
        public ShortTextBox()
        {
            RegisterValidator(new NumericTypeValidator<short>());
        }
    }

    /// <summary>
    ///     Validates that the input is a Single.
    ///     <seealso cref="RightAlignBlinkOnErrorTextBox" />
    /// </summary>
    public class SingleTextBox : RightAlignBlinkOnErrorTextBox
    {
        public SingleTextBox()
        {
            RegisterValidator(new NumericTypeValidator<float>());
            // Adds a second float validator on Leave, so the text is checked both while typing and
            // when focus leaves.
            RegisterValidator(new NumericTypeValidator<float>(), VALIDATE_ON.LEAVE);
        }
    }

    /// <summary>
    ///     Validates that the input is a DateTime.
    ///     <seealso cref="RightAlignBlinkOnErrorTextBox" />
    /// </summary>
    public class DateTimeTextBox : RightAlignBlinkOnErrorTextBox
    {
        public DateTimeTextBox()
        {
            RegisterValidator(new BaseTypeValidator<DateTime>());
        }
    }

    /// <summary>
    ///     Validates that the input is a nullable int.
    ///     <seealso cref="RightAlignBlinkOnErrorTextBox" />
    /// </summary>
    public class NullableIntTextBox : RightAlignBlinkOnErrorTextBox
    {
        public NullableIntTextBox()
        {
            RegisterValidator(new NumericTypeValidator<int?>());
        }
    }

    /// <summary>
    ///     Validates that the input is a nullable Single.
    ///     <seealso cref="RightAlignBlinkOnErrorTextBox" />
    /// </summary>
    public class NullableSingleTextBox : RightAlignBlinkOnErrorTextBox
    {
        public NullableSingleTextBox()
        {
            RegisterValidator(new NumericTypeValidator<float?>());
        }
    }

    public class SwitchBGOnErrorTextBox : ValidatableTextBox
    {
        /// <summary>
        /// Makes sure CurrentChanged is subscribed at most once until all bindings are removed.
        /// </summary>
        private bool isCurrentChangedSubscribed;
        /// <summary>
        /// Kept so the CurrentChanged handler can be detached when the bindings are cleared.
        /// </summary>
        private BindingManagerBase currentChangedManager;
        private readonly IErrorProvider errorProvider;

        protected SwitchBGOnErrorTextBox()
        {
            TextAlign = HorizontalAlignment.Right;
            // Every result reaches this provider through the handler added in RegisterValidator.
            errorProvider = new BGColorErrorProvider(this, default(Color));

            // WTTextBox also handles this event; both handlers run on each change.
            DataBindings.CollectionChanged += DataBindingsOnCollectionChanged;
        }

        /// <summary>
        /// When bindings exist, waits for the first one to complete; when none remain, detaches
        /// from the old manager so a later binding subscribes afresh.
        /// </summary>
        private void DataBindingsOnCollectionChanged(object sender, CollectionChangeEventArgs collectionChangeEventArgs)
        {
            if (DataBindings.Count > 0)
            {
                // ReSharper disable once PossibleNullReferenceException
                DataBindings[0].BindingComplete += BindingCompleted;
            }
            else
            {
                isCurrentChangedSubscribed = false;
                if (currentChangedManager != null)
                {
                    currentChangedManager.CurrentChanged -= OnManagerCurrentChanged;
                    currentChangedManager = null;
                }
            }
        }

        private void BindingCompleted(object sender, BindingCompleteEventArgs bindingCompleteEventArgs)
        {
            // The first completed binding that has a manager triggers one validation and
            // subscribes to CurrentChanged, so moving to another record revalidates.
            if (!isCurrentChangedSubscribed && DataBindings.Count > 0 && DataBindings[0].BindingManagerBase != null)
            {
                isCurrentChangedSubscribed = true;
                Validate();
                currentChangedManager = DataBindings[0].BindingManagerBase;
                currentChangedManager.CurrentChanged += OnManagerCurrentChanged;
            }
        }

        private void OnManagerCurrentChanged(object o, EventArgs args)
        {
            Validate();
        }

        protected IValidator RegisterValidator(IValidator validator,
            VALIDATE_ON validateOn = VALIDATE_ON.TEXT_CHANGED)
        {
            // Subscribed before AddValidator wires the triggers, so every validation, including
            // the first, updates the background.
            validator.Validated += (sender, arg) => { errorProvider.SetResult(arg.Value); };

            return AddValidator(validator, validateOn);
        }
    }


    public class BGIntTextBox : SwitchBGOnErrorTextBox
    {
        private readonly IntValueDefinedValidator valueValidator;

        public BGIntTextBox()
        {
            // AddValidator returns the same instance, so the as-cast yields the registered
            // validator.
            valueValidator =
                RegisterValidator(new IntValueDefinedValidator()) as IntValueDefinedValidator;
        }

        public int GetValue()
        {
            // The number comes from the validator, which parsed the last validated text.
            return valueValidator.GetValue();
        }
    }

    public class BGFloatTextBox : SwitchBGOnErrorTextBox
    {
        private readonly FloatValueDefinedValidator valueValidator;

        public BGFloatTextBox()
        {
            valueValidator =
                RegisterValidator(new FloatValueDefinedValidator()) as FloatValueDefinedValidator;
        }

        public float GetValue()
        {
            return valueValidator.GetValue();
        }
    }

    public class BGTimeSpanTextBox : SwitchBGOnErrorTextBox
    {
        private readonly WTTimeSpanValidator valueValidator;

        public BGTimeSpanTextBox()
        {
            // VALIDATING checks typed text when focus leaves and keeps focus while it is invalid;
            // bound text is checked on every change.
            valueValidator =
                RegisterValidator(new WTTimeSpanValidator(), VALIDATE_ON.VALIDATING) as WTTimeSpanValidator;
        }
    }

    public class BGPercentTextBox : SwitchBGOnErrorTextBox
    {
        private readonly WTPercentValueValidator valueValidator;

        public BGPercentTextBox()
        {
            valueValidator =
                RegisterValidator(new WTPercentValueValidator(), VALIDATE_ON.VALIDATING) as WTPercentValueValidator;
        }
    }
}
