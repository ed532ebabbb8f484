/*
 * A ManagerAttribute that can only be built with an int tag, so its Tag is always null.
 */
using LorreVia.Mgr;

namespace LorreVia.ScreenView
{
    public class ScreenViewAttribute : ManagerAttribute
    {
        public ScreenViewAttribute(int intTag) : base(intTag)
        {
        }
    }
}
