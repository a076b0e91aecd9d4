/*
 * Returns a property's value as a string by name, for use as an evaluator's entity data provider.
 */
namespace GalviDex.Base
{
    public interface IEvaluatableEntity
    {
        string GetPropertyValueForEvaluation(string propertyName);
    }
}
