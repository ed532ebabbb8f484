/*
 * Props state for the story window: one string field bound to the overrideSprite of the Image on
 * the bg child.
 */
using AssetBundles;
using LorreVia.Mgr;
using LorreVia.UFlux;
using LorreVia.UFlux.View.Props;
using LorreVia.UFlux.View.Props.TypeCheck;
using LitJson;
using UnityEngine.UI;

namespace DistortionMission
{
    public class StoryWindowState : APropsBase
    {
        [ComponentValueBind("bg", typeof(Image), "overrideSprite")]
        public string bg = "";
    }

}
