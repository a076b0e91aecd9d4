using System;

namespace GalviDex.Base.UI
{
  /// <summary>
  /// prescripts the interface method requirements to act as a validator for UI integrated object
  /// </summary>
  public interface IValidator
  {
    /// <summary>
    /// in validation purposal assigned value to be validated
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    object Validate(object value);
    /// <summary>
    /// raised when validation result is ready
    /// </summary>
    event EventHandler<ValueEventArgs<object>> Validated;
  } // interface IValidator
} // namespace GalviDex.Base.UI
