/*
 * Declares the bound state of the main hall window and the message type sent to it.
 * MainWindowState binds bg and cityButton to Image.overrideSprite and cityNameText to a Text.
 * HallMessage carries two flags, isSwitchCity and isCloseSubWindow, both set through its
 * constructor.
 */
using LorreVia.GameStarter;
using UnityEngine;
using LorreVia.UFlux;
using LorreVia.FileSystem.File;
using LorreVia.UFlux.Reactor;
using LorreVia;
using LorreVia.Mgr;
using LorreVia.ResourceMgr;
using LorreVia.UFlux.Collections;
using LorreVia.UFlux.Model;
using LorreVia.UFlux.View.Props;
using DistortionMission;
using UnityEngine.UI;

namespace DistortionMission
{
    ///////////////////////////////状态机//////////////////////////////////////
    public class MainWindowState : APropsBase
    {
        /// <summary>
        /// These string fields are bound to Image.overrideSprite, a Sprite property, and start
        /// empty.
        /// </summary>
        [ComponentValueBind("bg", typeof(Image), "overrideSprite")]
        public string bg="";
        [ComponentValueBind("cityButton", typeof(Image), "overrideSprite")]
        public string cityButtonImage="";
        [ComponentValueBind("cityNameText", typeof(Text), "text")]
        public string cityNameText="100001";
    }

    public class HallMessage : UIMsgData
    {
        /// <summary>
        /// 缩小出现城市，打开cityButton
        /// </summary>
        public bool isSwitchCity;

        public bool isCloseSubWindow;

        /// <summary>
        /// Both flags default to false, so a message built with no arguments asks for neither
        /// action.
        /// </summary>
        public HallMessage(bool isSwitchCity = false, bool isCloseSubWindow = false)
        {
            this.isSwitchCity = isSwitchCity;
            this.isCloseSubWindow = isCloseSubWindow;
        }
    }
}
