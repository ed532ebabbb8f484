/*
 * Attribute that registers an event effect under an integer tag.
 */
using LorreVia.Mgr;


namespace DistortionMission
{
    public class EventEffectAttribute : ManagerAttribute
    {
        public EventEffectAttribute(int intTag, string desc) : base(intTag)
        {

        }
    }
}
