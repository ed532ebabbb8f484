/*
 * Empty props state type that the login window is parameterized with.
 */
using LorreVia.UFlux.View.Props;

namespace DistortionMission
{

    public class LoginWindowState : APropsBase
    {
    }

}
