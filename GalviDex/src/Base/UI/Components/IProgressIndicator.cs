using System;

namespace GalviDex.Base.UI.Components
{
  public interface IProgressIndicator : IDisposable
  {
    #region Public methods
    /// <summary>
    /// Shows this handler instance
    /// </summary>
    void Show();

    /// <summary>
    /// Hides this handler instance
    /// </summary>
    void Hide();

    /// <summary>
    /// Inializes the behaviour of the handler
    /// </summary>
    /// <param name="minValue">minimum value to be reached</param>
    /// <param name="maxValue">value to be reached</param>
    /// <param name="step">step size to be performed preparational</param>
    /// <param name="initValue">start value of the step operation</param>
    void Init(int minValue, int maxValue, int step, int initValue);
    /// <summary>
    /// see <see cref="Init(int, int, int, int)"/>
    /// </summary>
    /// <param name="maxValue"></param>
    void Init(int maxValue);
    /// <summary>
    /// takes a preparated step forward
    /// </summary>
    /// <param name="stepSize">step size defaults to 1</param>
    void PerformStep(int stepSize = 1);
    /// <summary>
    /// Sets an animation text to be displayed for the step action
    /// </summary>
    /// <param name="text"></param>
    void SetText(string text);
    #endregion Public methods

    #region Public properties
    /// <summary>
    /// Value to inform about about the current step if any
    /// </summary>
    int Step { get; set; }
    #endregion Public properties

    #region Events
    /// <summary>
    /// raised in case the operation gets cancelled
    /// </summary>
    event EventHandler Cancelled;
    #endregion Events
  } // interface IProgressIndicator
} // namespace GalviDex.Base.UI.Components
