/*
 * Extends the progress indicator contract with steps that carry a description. PerformStep and
 * AnnounceStep overloads pair the text with an optional MessageBoxIcon mood, and some AnnounceStep
 * overloads also accept params arguments.
 */
using System.Windows.Forms;

namespace GalviDex.Base.UI.Components
{
  public interface IExtendedProgressIndicator : IProgressIndicator
  {
    void PerformStep(string stepDescription);
    void PerformStep(MessageBoxIcon stepMood, string stepDescription);
    void AnnounceStep(string stepDescription);
    void AnnounceStep(MessageBoxIcon stepMood, string stepDescription);
    void AnnounceStep(string stepDescription, params object[] args);
    void AnnounceStep(MessageBoxIcon stepMood, string stepDescription, params object[] args);
  } // interface IExtendedProgressIndicator
} // namespace GalviDex.Base.UI.Components
