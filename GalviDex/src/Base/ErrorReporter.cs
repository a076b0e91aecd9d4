/*
 * Callback shape for passing an error message string to a handler the caller supplies.
 */
namespace GalviDex.Base
{
    public delegate void ErrorReporter(string message);
}
