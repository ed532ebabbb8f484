/*
 * Side menu that lists the actions available in the current city as a grid of buttons and routes
 * each press to a story, another city or a quick-clear reward. Each Open sizes the panel from its
 * parent, sets the grid cell size, then clears the props list and walks the city's menu array from
 * basic config, turning each entry into a PropItem through addItem. Entries are unlocked by
 * checking story item ids from config against the scoreItemId list in the GameInfo value data;
 * locked entries get a suffix and open a dialog instead of acting.
 */
using LorreVia.Mgr;
using LorreVia.ScreenView;
using LorreVia.UFlux;
using LorreVia.UFlux.View.Props;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DistortionMission
{
    /// <summary>
    /// Registered under its window id; the path names the prefab cloned for this window.
    /// </summary>
    [UIAttribute((int)WindowEnum.MenuWindow, "Prefabs/Window/Hall/MenuWindow")]
    public class MenuWindow : AWindow<MenuWindowState>
    {

        //组件
        [TransformPath("bg")]
        private RectTransform bg;

        /// <summary>
        /// Sized to the whole panel; its height fixes the grid row height in initSizeAndPosition.
        /// </summary>
        [TransformPath("ScrollView")]
        private RectTransform scrollRect;

        /// <summary>
        /// Grid inside the scroll view's content; its cellSize is copied into every PropItem as
        /// width and height.
        /// </summary>
        [TransformPath("ScrollView/Viewport/Content")]
        private GridLayoutGroup scrollGridGroup;

        private List<string> decisionNameList;

        private List<string> decisionIdList;

        private HallApiModel hallApi;
        /// <summary>
        /// Player data read for the scoreItemId list that gates entries and written for relFrgValue
        /// after a quick clear.
        /// </summary>
        private IValueData gameInfo;

        public MenuWindow(string path) : base(path) { }
        public MenuWindow(Transform transform) : base(transform) { }

        //初始化，由由于Window是动态克隆的 ，理应当不能写方法
        public override void Init()
        {
            base.Init();

        }

        public override void Open(UIMsgData uiMsg = null)
        {
            base.Open(uiMsg);
            initUI();

        }

        private void initUI()
        {
            //处理游戏大小
            initSizeAndPosition();
            // initData runs second because addItem copies the grid cell size set during sizing.
            initData();
        }
        private void initSizeAndPosition()
        {
            var parentWidth = this.Transform.parent.GetComponent<RectTransform>().rect.width;
            var parentHeight = this.Transform.parent.GetComponent<RectTransform>().rect.height;
            //设置主Panel尺寸
            UiUtils.setSize(this.Transform.GetComponent<RectTransform>(), new Vector2(parentWidth * 1f / 3f, parentHeight * 3f / 4f));
            // The panel is a third of the parent's width and three quarters of its height; with a
            // 1920 by 1080 parent it is 640 by 810.
            this.Transform.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            this.Transform.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            // Shifted right by a sixth of the parent's width (320 for a 1920-wide parent) and
            // moved to z -50 while staying vertically centred.
            this.Transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(parentWidth * 1f / 6f, 0f, -50f);
            //改变面板大小以及位置
            var width = this.Transform.GetComponent<RectTransform>().rect.width;
            var height = this.Transform.GetComponent<RectTransform>().rect.height;
            UiUtils.setSize(this.bg, new Vector2(width, height));
            UiUtils.setSize(this.scrollRect, new Vector2(width, height));
            this.bg.anchorMin = new Vector2(0.5f, 0.5f);
            this.bg.anchorMax = new Vector2(0.5f, 0.5f);
            this.bg.anchoredPosition = new Vector2(0, 0);

            this.scrollRect.anchorMin = new Vector2(0.5f, 0.5f);
            this.scrollRect.anchorMax = new Vector2(0.5f, 0.5f);
            this.scrollRect.anchoredPosition = new Vector2(0, 0);

            // One full-width cell per row at a fifth of the scroll view's height, so five rows
            // fill it; for an 810-high panel each cell is 640 by 162, with no spacing.
            this.scrollGridGroup.cellSize = new Vector2(width, scrollRect.rect.height / 5f);
            this.scrollGridGroup.spacing = new Vector2(0f, 0);



        }




        private void initData()
        {
            hallApi = ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel);
            // Cached here for addItem and for the quick-clear callback, which reads and writes it
            // later.
            this.gameInfo = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.GameInfo);

            //遍历所有可去的城市


            JsonData cityMenu = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.basicConfig["city"][ManagerBase<EventManager, EventEffectAttribute>.Inst.curCity]["menu"];
            //拿到前线城市
            int lastCity = int.Parse(ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.basicConfig["frontCity"].ToString());

            //清除上次存留的记录
            this.Props.ContentList.Clear();

            // The emptied list is committed first and again after the loop, so the view receives
            // both the cleared state and the rebuilt list.
            CommitProps();

            // Entries are added in menu order; an entry whose type matches none of story, goto,
            // quick or front, or a front entry while already in the front city, adds nothing.
            for (int i = 0; i < cityMenu.Count; i++)
            {
                this.addItem(cityMenu[i], lastCity, ManagerBase<EventManager, EventEffectAttribute>.Inst.curCity);

            }


            CommitProps();


        }
        //添加相应Item
        private void addItem(JsonData cityMenu, int frontIndex, int cityIndex)
        {
            // Every entry starts with the grid cell size, the Component_PropItem view type, fully
            // transparent button and selection colours, font size 20 and empty desc and num; the
            // branches then set text and action.
            PropItem propItem = new PropItem();
            //判断逻辑
            int id = this.Props.ContentList.Count;
            propItem.width = scrollGridGroup.cellSize.x;
            propItem.height = scrollGridGroup.cellSize.y;
            propItem.ComponentType = typeof(Component_PropItem);
            propItem.buttonImgColor = new Color(0, 0, 0, 0);
            propItem.isSelectedColor = new Color(0, 0, 0, 0);
            propItem.desc = "";
            propItem.buttonTextFontSize = 20;
            propItem.num = "";



            //关卡
            if (cityMenu["type"].ToString().CompareTo("story") == 0)
            {
                // A preCondit of -1 means no prerequisite, leaving ps true; otherwise only the
                // first item id in that story's pass list is checked against the player's
                // scoreItemId list.
                int prestory = Convert.ToInt32(cityMenu["preCondit"].ToString());
                bool ps = true;
                if (prestory != -1)
                {
                    //返回前置关卡通过状态 
                    List<String> itemList = this.gameInfo.getValue("scoreItemId").multipleResult;
                    List<String> scoreItems = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getStoryPassList(prestory);


                    ps = itemList.Contains(scoreItems[0]);
                }

                // A story is also playable when its keyinfo equals the front city index, even if
                // the prerequisite is not passed.
                if (ps || frontIndex == int.Parse(cityMenu["keyinfo"].ToString()))
                {
                    propItem.buttonText = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000023") + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig(cityMenu["show"].ToString());
                    propItem.buttonAction = new Action(() =>
                    {
                        ManagerBase<AudioManager, BaseAudioAttribute>.Inst.playAudio("MAINB1");
                        Debug.Log("addItem1");
                        // The story is chosen by mapping keyinfo through StoryIndexNameMapping and
                        // set up before the window closes and the main layer navigates to the
                        // Story screen.
                        ManagerBase<EventManager, EventEffectAttribute>.Inst.initAndChangeStory(StoryInfoConst.StoryIndexNameMapping[int.Parse(cityMenu["keyinfo"].ToString())]);
                        this.Close();

                        ManagerBase<ScreenViewManager, ScreenViewAttribute>.Inst.MainLayer.BeginNavTo(ScreenViewEnum.Story);
                    }
                    );
                }
                else
                {
                    // Locked stories show the same label with an extra suffix string, and pressing
                    // them only opens a dialog naming the prerequisite story from preCondit.
                    propItem.buttonText = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000023") + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig(cityMenu["show"].ToString())
                                          + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000024");

                    propItem.buttonAction = new Action(() =>
                    {
                        ManagerBase<AudioManager, BaseAudioAttribute>.Inst.playAudio("MAINB1");
                        ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(
                WindowEnum.GeneralDialogWindow,
                new GeneralWindowMessage(ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000025") + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getStoryName(cityMenu["preCondit"].ToString()) + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000026"))
                );
                    }

                    );
                }
                //添加item数据，并提交   
                Props.ContentList.Add(propItem);
                // Each branch adds its item, marks it changed and commits at once, so each item is
                // committed before the next menu entry is read.
                this.Props.ContentList.SetChangedData(propItem);
                CommitProps();

            }
            else if (cityMenu["type"].ToString().CompareTo("goto") == 0)
            {
                // Same prerequisite test as the story branch, but without the front-city
                // exception.
                int prestory = Convert.ToInt32(cityMenu["preCondit"].ToString());
                bool ps = true;
                if (prestory != -1)
                {
                    //返回前置关卡通过状态 
                    List<String> itemList = this.gameInfo.getValue("scoreItemId").multipleResult;
                    List<String> scoreItems = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getStoryPassList(prestory);


                    ps = itemList.Contains(scoreItems[0]);
                }

                // Parsed while building the item, so the action captures the city index as an int.
                int keyInfoIndex = Convert.ToInt32(cityMenu["keyinfo"].ToString());
                BDebug.Log("addItem   " + ps);
                if (ps)
                {
                    BDebug.Log("addItem啊啊1   " + ps);
                    propItem.buttonText = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000027") + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig(cityMenu["show"].ToString());

                    propItem.buttonAction = new Action(() =>
                    {
                        ManagerBase<AudioManager, BaseAudioAttribute>.Inst.playAudio("MAINB1");
                        // Switching city sets curCity to the entry's keyinfo, then sends
                        // HallMessage(true) to HallMainWindow and closes the menu.
                        ManagerBase<EventManager, EventEffectAttribute>.Inst.curCity = keyInfoIndex;
                        ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(
            WindowEnum.HallMainWindow,
            new HallMessage(true)
);
                        this.Close();
                    }

                    );
                }
                else
                {
                    BDebug.Log("addItem啊啊2   " + ps);
                    // Locked goto entries get their own suffix and dialog strings, again naming
                    // the preCondit story.
                    propItem.buttonText = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000027") + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig(cityMenu["show"].ToString())
                                          + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000028");

                    propItem.buttonAction = new Action(() =>
                    {
                        ManagerBase<AudioManager, BaseAudioAttribute>.Inst.playAudio("MAINB1");
                        BDebug.Log("addItem啊啊3   " + propItem.desc);
                        ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(
                WindowEnum.GeneralDialogWindow,
                new GeneralWindowMessage(ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000029") + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getStoryName(cityMenu["preCondit"].ToString()) + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000030"))
);
                    }

                    );
                }
                //添加item数据，并提交   
                Props.ContentList.Add(propItem);
                this.Props.ContentList.SetChangedData(propItem);
                CommitProps();

            }
            else if (cityMenu["type"].ToString().CompareTo("quick") == 0)
            {
                // For quick entries keyinfo is a story index: that story's monster item list is
                // checked against the player's scoreItemId list.
                int index = Convert.ToInt32(cityMenu["keyinfo"].ToString());
                List<String> itemIdList = this.gameInfo.getValue("scoreItemId").multipleResult;
                List<String> scoreItems = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getStoryMonsterList(index);
                int preComplete = scoreItems.Count;
                int number = 0;
                //遍历剧情的itemid看看通关情况
                for (int i = 0; i < scoreItems.Count; i++)
                {
                    // Counts how many of the story's listed items the player holds; a duplicate in
                    // the story list is counted each time it appears.
                    if (itemIdList.Contains(scoreItems[i]))
                    {
                        number++;
                    }
                }
                // Integer division reaches 1 only when every listed item is held: 3 of 3 gives 1,
                // while 2 of 3 gives 0 and locks the entry.
                if (number / preComplete >= 1)
                {
                    propItem.buttonText = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000031") + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig(cityMenu["show"].ToString());

                    // Unlocked quick entries first open a two-button dialog quoting the story's
                    // quick reward; the clear starts only from that dialog's callback.
                    propItem.buttonAction = new Action(() =>
                    {
                        ManagerBase<AudioManager, BaseAudioAttribute>.Inst.playAudio("MAINB1");
                        ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(
            WindowEnum.GeneralDialogWindow,
            new GeneralWindowMessage(ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000032") + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.basicConfig["story"][index]["quick"].ToString() + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000033"), (int)GeneralDialogType.TwoButton, () =>
            {
                // The chain is storyQuick with keyinfo, then showReward, then the reward; each
                // step runs only from the previous step's callback.
                ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<HallApiModel>((int)LogicApiInstEnum.HallApiModel).storyQuick(cityMenu["keyinfo"].ToString(), () =>
                {
                    Example.Instance.showReward(() =>
                    {
                        //发送描述结果信息
                        Debug.Log("addItem2" + id);

                        // The reward is read from config again at callback time and added to
                        // relFrgValue; for a stored 120 and a reward of 30 the new value is 150.
                        string reward = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.basicConfig["story"][index]["quick"].ToString();

                        // relFrgValue is stored as a string, so it is parsed, summed and written back,
                        // then committed.
                        this.gameInfo.setValue("relFrgValue", (int.Parse(this.gameInfo.getValue("relFrgValue").singleResult) + int.Parse(reward)).ToString());
                        this.gameInfo.commitChange();

                        ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(
                        WindowEnum.GeneralDialogWindow,
                        new GeneralWindowMessage(ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000034") + reward + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000035"))
            );
                        // The menu closes only after the reward dialog has been sent.
                        this.Close();
                    }
                       );
                });
            })
            );

                    }

                    );

                }
                else
                {
                    // Without a full clear the entry shows a suffix, and pressing it only opens a
                    // message dialog.
                    propItem.buttonText = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000031") + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig(cityMenu["show"].ToString())
                    + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000036");

                    propItem.buttonAction = new Action(() =>
                    {
                        ManagerBase<AudioManager, BaseAudioAttribute>.Inst.playAudio("MAINB1");
                        ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(
            WindowEnum.GeneralDialogWindow,
            new GeneralWindowMessage(ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000037"))
);
                    }

                    );
                }
                //添加item数据，并提交   
                Props.ContentList.Add(propItem);
                this.Props.ContentList.SetChangedData(propItem);
                CommitProps();

            }
            else if (cityMenu["type"].ToString().CompareTo("front") == 0)
            {
                // Front entries lead from the current city back to the front city.
                BDebug.Log("addItem    " + cityIndex + "  " + frontIndex);

                // No button is added when the current city already is the front city: the early
                // return skips Add and CommitProps.
                if (cityIndex == frontIndex)
                {
                    return;
                }

                // The label uses the front city's showName, passed through getAStringByBasicConfig
                // and wrapped in square brackets.
                string cityName = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.basicConfig["city"][frontIndex]["showName"].ToString();



                propItem.buttonText = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000038") + ("[" + ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig(cityName) + "]");

                propItem.buttonAction = new Action(() =>
                {
                    ManagerBase<AudioManager, BaseAudioAttribute>.Inst.playAudio("MAINB1");
                    // Pressing moves curCity to the front city and refreshes HallMainWindow the
                    // same way as a goto entry.
                    ManagerBase<EventManager, EventEffectAttribute>.Inst.curCity = frontIndex;
                    ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(
                              WindowEnum.HallMainWindow,
                              new HallMessage(true)
                          );

                    this.Close();
                }

                );
                //添加item数据，并提交
                Props.ContentList.Add(propItem);
                this.Props.ContentList.SetChangedData(propItem);
                CommitProps();
            }

        }





    }
}
