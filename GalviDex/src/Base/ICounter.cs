/*
 * Exposes a read-write int counter, the type IEvaluator.GetExpressionResult takes as
 * counterProvider.
 */
namespace GalviDex.Base
{
    public interface ICounter
    {
        int Counter { get; set; }
    }
}
