/*
 * Evaluates an expression to an object. Every argument is optional and defaults to null, so a call
 * can name only the arguments it uses.
 */
namespace GalviDex.Base
{
    public interface IEvaluator
    {
        object GetExpressionResult(string _expression = null, IEvaluatableEntity entityDataProvider = null, object context = null, ICounter counterProvider = null, string value = null);
    }
}
