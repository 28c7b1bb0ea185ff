/*
 * Bag display states Node, Show and Hide; Node is the zero default.
 */
namespace VisitUI
{
    public enum BagStatus
    {
        Node,
        Show,
        Hide
    }
}
