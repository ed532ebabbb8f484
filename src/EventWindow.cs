/*
 * Shows an event window sized to two thirds of its parent, with a title and a scroll list that
 * holds the description. Each Open first lays out the window from the parent's rect and then loads
 * the title and description text from EventManager. The list is filled through the props bound to
 * the ScrollView, and CommitProps pushes the change to it.
 */
using LorreVia.Mgr;
using LorreVia.UFlux;
using LorreVia.UFlux.Collections;
using LorreVia.UFlux.View;
using LorreVia.UFlux.View.Props;
using UnityEngine;
using UnityEngine.UI;
using DistortionMission;

namespace DistortionMission
{
    public class EventWindowState:APropsBase
    {
        [ComponentValueBind("ScrollView",typeof(ScrollRectAdaptor),"ContentMap")]
        public PropsList<sglDynValueItem> DescTextList = new PropsList<sglDynValueItem> ();
    }
    public class EventWindow: AWindow<EventWindowState>
    {
        [TransformPath("eventTitleText")]
        private Text eventTitleText = null;
        [TransformPath("ScrollView")]
        private RectTransform evtDescSW = null;
        public EventWindow(string path) : base(path)
        {
        }

        public EventWindow(Transform transform) : base(transform)
        {
        }

        public override void Init()
        {
            base.Init();     
        }

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            initUI();
        }

        void initUI()
        {
            initSizeAndPosition();
            initData();
        }

        /// <summary>
        /// For example, a 1200x900 parent gives an 800x600 window. The values w and h are read back
        /// after setSize, so the later sizes use the size that was applied.
        /// </summary>
        void initSizeAndPosition()
        {
            float rw = this.Transform.parent.GetComponent<RectTransform>().rect.width;
            float rh = this.Transform.parent.GetComponent<RectTransform>().rect.height;
            UiUtils.setSize(this.Transform.GetComponent<RectTransform>(), new Vector2((rw*2)/3, (rh*2)/3));
            float w =  this.Transform.GetComponent<RectTransform>().rect.width;
            float h = this.Transform.GetComponent<RectTransform>().rect.height;
            // The window is anchored at the parent's top centre, placed half its own height down,
            // and shifted left by a tenth of the parent width.
            this.Transform.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f,1f);
            this.Transform.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f,1);
            this.Transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-rw*1/10,-h/2 , 0);

            // With w=800 and h=600, the title becomes 160x60, placed 225 above the window's
            // centre. The scroll view becomes 800x400.
            UiUtils.setSize(eventTitleText.GetComponent<RectTransform>(),new Vector2(w/5,h/10));
            UiUtils.setSize(evtDescSW, new Vector2(w, ((h*2)/3)));

            eventTitleText.rectTransform.anchoredPosition = new Vector2(0, (h*3)/8);
            
            // The scroll view is anchored at the bottom centre and raised by half its own height,
            // so a 400-tall view sits 200 above the bottom.
            evtDescSW.anchorMin = new Vector2(0.5f,0f);
            evtDescSW.anchorMax = new Vector2(0.5f,0f);
            evtDescSW.anchoredPosition = new Vector2(0, evtDescSW.rect.height/2);
        }

        void initData()
        {
            eventTitleText.text = EventManager.Inst.willShowTitle;
            // The list is cleared first so that opening the window again does not stack up old
            // descriptions.
            Props.DescTextList.Clear();
            addDescTextItem(EventManager.Inst.willShowDesc);
        }
        void addDescTextItem(string singleText)
        {
            sglDynValueItem sdiData = new  sglDynValueItem();
            sdiData.ComponentType = typeof(Component_sglDynValueItem);
            sdiData.singleText = singleText;
            sdiData.fontSize = 25;
            Props.DescTextList.Add(sdiData);
            
            // The new item is marked as changed and the props are committed, so the bound list
            // redraws with it.
            Props.DescTextList.SetChangedData(sdiData);  
            this.CommitProps();
        }
    }
}
