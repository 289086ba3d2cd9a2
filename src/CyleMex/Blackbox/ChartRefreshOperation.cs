/*
 * Lists six chart refresh operations, valued 0 through 5 in declaration order.
 */
namespace CyleMex.Blackbox
{
    public enum ChartRefreshOperation
    {
        Clear,
        Scroll,
        Refresh,
        Zoom,
        LocationXChanged,
        LocationYChanged
    }
}
