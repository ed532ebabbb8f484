/*
 * Describes one friend-list row. Each ComponentValueBind field names a child path, a component
 * type and a member, and pairs its value with the text, click handler or sprite shown there.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LorreVia.UFlux;
using LorreVia.UFlux.View.Props;


namespace DistortionMission
{
    public class FriendItem:APropsBase
    {
        public string headPortrait;

        [ComponentValueBind("neekName", typeof(Text), "text")]
        public string neekName = "";
        
        [ComponentValueBind("desc", typeof(Text), "text")]
        public string desc = "";
        
        [ComponentValueBind("leftButton", typeof(Button), "onClick")]
        public Action leftButton;
        
        [ComponentValueBind("rightButton", typeof(Button), "onClick")]
        public Action rightButton;
    
        /// <summary>
        /// Paths such as leftButton/Text address the label child under each button, separate from
        /// the onClick binding on the button itself.
        /// </summary>
        [ComponentValueBind("leftButton/Text", typeof(Text), "text")]
        public string leftButtonText = "";
        
        [ComponentValueBind("rightButton/Text", typeof(Text), "text")]
        public string rightButtonText = "";

        [ComponentValueBind("leftButton", typeof(Image), "overrideSprite")]
        public string leftButtonImage;
        
         [ComponentValueBind("rightButton", typeof(Image), "overrideSprite")]
        public string rightButtonImage;

         /// <summary>
         /// type, width and height carry no binding attribute, so any use of them happens outside
         /// the attribute bindings.
         /// </summary>
         public   int type ;

         public   float width = 200;
         public   float height = 200;
    }
}
