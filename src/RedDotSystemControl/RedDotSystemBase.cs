/*
 * The base red-dot rule; subclasses override IsActive with a computed getter.
 */
namespace RedDotSystemControl
{
    public class RedDotSystemBase
    {
        public virtual bool IsActive { get; internal set; }
    }
}
