/*
 * Attribute that registers a description generator under an integer tag.
 */
using LorreVia.Mgr;

namespace DistortionMission
{
    public class DescGenAttribute : ManagerAttribute
    {
        public DescGenAttribute(int intTag, string desc) : base(intTag)
        {

        }
    }
}
