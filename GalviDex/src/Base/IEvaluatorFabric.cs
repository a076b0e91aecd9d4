/*
 * Creates an IEvaluator for an expression, optionally tied to an entity that supplies property
 * values.
 */
namespace GalviDex.Base
{
    public interface IEvaluatorFabric
    {
        IEvaluator GetEvaluator(string expression, IEvaluatableEntity entityDataProvider = null);
    }
}
