/*
 * Shows the player's profile window: each Open first lays out every child relative to the parent's
 * current size, then fills Props with user and game data and commits it. Layout runs before data
 * because the grid cell sizes depend on the panel sizes computed just above them. initData fills
 * the header fields, commits, then rebuilds ContentList with one progress row per story entry in
 * the basic config, counting progress against the player's scored item ids. The two buttons either
 * copy the user id to the clipboard or close the window.
 */
using LorreVia.UFlux;
using UnityEngine;
using LorreVia.Mgr;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;
namespace DistortionMission
{
    [UI((int)WindowEnum.PersonInfoWindow, "Prefabs/Window/Hall/PersonInfoWindow")]
    public class PersonInfoWindow : AWindow<PersonInfoWindowState>
    {
        #region 初始化
        [TransformPath("bg")] private RectTransform bg;
        [TransformPath("ScrollView")] private RectTransform scrollRect;
        [TransformPath("ScrollView/Viewport/Content")] private GridLayoutGroup scrollGridGroup;

        [TransformPath("nickName")] private RectTransform nicknameRect;
        [TransformPath("userId")] private RectTransform userIdRect;

        [TransformPath("copyButton")] private RectTransform copyButtonRect;

        [TransformPath("headPortrait")] private RectTransform headPortrait;
        [TransformPath("headPortrait")] private Image headPortraitImage;
        [TransformPath("infoPanel")] private RectTransform infoPanel;
        [TransformPath("infoPanel")] private GridLayoutGroup infoPanelGridGroup;

        [TransformPath("closeButton")] private RectTransform closeButton;


        #region 玩家数据
        private IValueData gameInfo;
        private IValueData userInfo;
        #endregion

        #endregion

        #region 生命周期相关
        //--------生命周期------------
        public PersonInfoWindow(string path) : base(path)
        {
        }
        public PersonInfoWindow(Transform transform) : base(transform)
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
        #endregion

        #region 初始化
        //初始化UI
        private void initUI()
        {
            initSizeAndPosition();
            initData();
        }

        //根据分辨率初始化大小和位置
        private void initSizeAndPosition()
        {
            // The window becomes 3/5 of its parent in each dimension, e.g. a 1920x1080 parent
            // gives 1152x648, and every child size below is a fraction of that result.
            var parentWidth = Transform.parent.GetComponent<RectTransform>().rect.width;
            var parentHeight = Transform.parent.GetComponent<RectTransform>().rect.height;

            //初始化该页面的大小，宽高各为父节点的3/5，居中显示
            UiUtils.setSize(Transform.GetComponent<RectTransform>(), new Vector2(parentWidth * 3 / 5, parentHeight * 3 / 5));
            // Collapsing both anchors to the centre keeps the size set above fixed rather than
            // stretched with the parent; the z of -50 is applied through anchoredPosition3D.
            Transform.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            Transform.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            Transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, -50);

            // The size is read back from the rect after setSize, so every later fraction is taken
            // from the window's actual size, e.g. a 1152x648 window gives infoPanel 806.4x388.8
            // and headPortrait 230.4x162.
            var windowWidth = Transform.GetComponent<RectTransform>().rect.width;
            var windowHeight = Transform.GetComponent<RectTransform>().rect.height;

            UiUtils.setSize(bg, new Vector2(windowWidth, windowHeight));
            UiUtils.setSize(scrollRect, new Vector2(windowWidth, windowHeight * 2 / 5));
            UiUtils.setSize(infoPanel, new Vector2(windowWidth * 7 / 10, windowHeight * 3 / 5));
            UiUtils.setSize(headPortrait, new Vector2(windowWidth * 1 / 5, windowHeight * 1 / 4));
            UiUtils.setSize(nicknameRect, new Vector2(windowWidth * 1 / 6, windowHeight * 1 / 16));
            UiUtils.setSize(userIdRect, new Vector2(windowWidth * 1 / 6, windowHeight * 1 / 16));
            UiUtils.setSize(copyButtonRect, new Vector2(windowWidth * 1 / 30, windowHeight * 1 / 16));
            // Both sides use windowWidth, so the close button is square, e.g. 96x96 for a
            // 1152-wide window.
            UiUtils.setSize(closeButton, new Vector2(windowWidth * 1 / 12, windowWidth * 1 / 12));

            bg.anchorMin = new Vector2(0.5f, 0.5f);
            bg.anchorMax = new Vector2(0.5f, 0.5f);
            bg.anchoredPosition = new Vector2(0f, 0f);

            infoPanel.anchorMin = new Vector2(0f, 1f);
            infoPanel.anchorMax = new Vector2(0f, 1f);
            // Shifting by half its own size from the top-left anchor puts the panel's top-left
            // corner at the window's when its pivot is centred.
            infoPanel.anchoredPosition = new Vector2(infoPanel.rect.width / 2, -infoPanel.rect.height / 2);

            headPortrait.anchorMin = new Vector2(1f, 1f);
            headPortrait.anchorMax = new Vector2(1f, 1f);
            headPortrait.anchoredPosition = new Vector2(-headPortrait.rect.width / 2, -headPortrait.rect.height / 2);

            nicknameRect.anchorMin = new Vector2(0f, 1f);
            nicknameRect.anchorMax = new Vector2(0f, 1f);
            // The nickname sits to the right of infoPanel and below the portrait, e.g. x = 806.4 +
            // 192 = 998.4 and y = -(162 + 40.5) = -202.5 for a 1152x648 window.
            nicknameRect.anchoredPosition = new Vector2(infoPanel.rect.width + nicknameRect.rect.width, -headPortrait.rect.height - nicknameRect.rect.height);

            userIdRect.anchorMin = new Vector2(0f, 1f);
            userIdRect.anchorMax = new Vector2(0f, 1f);
            // Same column as the nickname but three nickname heights below the portrait instead of
            // one, e.g. y = -(162 + 121.5) = -283.5.
            userIdRect.anchoredPosition = new Vector2(infoPanel.rect.width + nicknameRect.rect.width, -headPortrait.rect.height - nicknameRect.rect.height * 3);

            copyButtonRect.anchorMin = new Vector2(0f, 1f);
            copyButtonRect.anchorMax = new Vector2(0f, 1f);
            // This reads userIdRect.anchoredPosition, so it must stay after the line that sets it;
            // e.g. x = 998.4 + 96 + 38.4 = 1132.8, on the same row as the id.
            copyButtonRect.anchoredPosition = new Vector2(userIdRect.anchoredPosition.x + userIdRect.rect.width / 2 + copyButtonRect.rect.width, userIdRect.anchoredPosition.y);

            closeButton.anchorMin = new Vector2(1f, 1f);
            closeButton.anchorMax = new Vector2(1f, 1f);
            // The x offset is positive from a top-right anchor, so with a centred pivot the
            // button's left edge lands on the window's right edge, top aligned.
            closeButton.anchoredPosition = new Vector2(closeButton.rect.width / 2, -closeButton.rect.height / 2);

            scrollRect.anchorMin = new Vector2(0.5f, 0f);
            scrollRect.anchorMax = new Vector2(0.5f, 0f);
            // Anchored at bottom centre and raised by half its height, so with a centred pivot the
            // list's bottom edge lies on the window's bottom edge.
            scrollRect.anchoredPosition = new Vector2(0, scrollRect.rect.height / 2);

            // Two cells and one gap take 2/5 + 2/5 + 1/6 = 29/30 of the panel width, so two
            // columns fit; a row plus its gap is 1/8 + 1/24 = 1/6 of the height.
            infoPanelGridGroup.spacing = new Vector2(infoPanel.rect.width * 1 / 6, infoPanel.rect.height * 1 / 24);
            infoPanelGridGroup.cellSize = new Vector2(infoPanel.rect.width * 2 / 5, infoPanel.rect.height * 1 / 8);

            // Each story row spans the full window width at 1/5 of the list height, e.g. 259.2 / 5
            // = 51.84, so five rows show at once.
            scrollGridGroup.cellSize = new Vector2(windowWidth, scrollRect.rect.height / 5);
            scrollGridGroup.spacing = new Vector2(0, 0);



        }
        #region 初始化数据
        //初始化数据
        private void initData()
        {
            //获取gameInfo数据
            gameInfo = ValueManager.Inst.getValueDataField(ValueDataEnum.GameInfo);
            // userInfo supplies the portrait URL, nickname and id; gameInfo supplies stats,
            // faction, role and story progress.
            userInfo = ValueManager.Inst.getValueDataField(ValueDataEnum.UserInfo);

            // The portrait loads asynchronously, so the sprite may arrive after the rest of
            // initData has run; on failure the reject value is only logged and the image keeps
            // whatever sprite it had.
            BasicPromise.GetPic(userInfo.getValue("headPortraitUrl").singleResult, (resolve) =>
            {
                headPortraitImage.sprite = resolve;
            }, (reject) =>
            {
                BDebug.Log("initData  reject " + reject);
            });
            Props.nickName = userInfo.getValue("nickname").singleResult;
            Props.userId = userInfo.getValue("userId").singleResult;
            // Labels are looked up in the basic config by string key; each label is paired with a
            // value field filled from gameInfo below.
            Props.strHp = JsonRelatedManager.Inst.getAStringByBasicConfig("000039");
            Props.sanHp = JsonRelatedManager.Inst.getAStringByBasicConfig("000040");
            Props.strAtk = JsonRelatedManager.Inst.getAStringByBasicConfig("000041");
            Props.strDen = JsonRelatedManager.Inst.getAStringByBasicConfig("000042");
            Props.sanAtk = JsonRelatedManager.Inst.getAStringByBasicConfig("0000425");
            Props.sanDen = JsonRelatedManager.Inst.getAStringByBasicConfig("0000426");
            Props.relFrg = JsonRelatedManager.Inst.getAStringByBasicConfig("000043");
            Props.faction = JsonRelatedManager.Inst.getAStringByBasicConfig("000044");
            Props.role = JsonRelatedManager.Inst.getAStringByBasicConfig("000045");
            Props.rainbow = JsonRelatedManager.Inst.getAStringByBasicConfig("0000455");

            Props.strHpValue = gameInfo.getValue("strHp").singleResult;
            Props.sanHpValue = gameInfo.getValue("sanHp").singleResult;
            Props.strAtkValue = gameInfo.getValue("strAtk").singleResult;
            Props.strDenValue = gameInfo.getValue("strDen").singleResult;
            Props.sanAtkValue = gameInfo.getValue("sanAtk").singleResult;
            Props.sanDenValue = gameInfo.getValue("sanDen").singleResult;
            Props.relFrgValue = gameInfo.getValue("relFrgValue").singleResult;
            Props.rainbowValue = gameInfo.getValue("rainbow").singleResult;

            // faction is stored as an index: it is parsed, used to pick a text key from
            // typeTextMap, and that key is looked up again, e.g. "2" gives typeTextMap[2], then
            // its text. A non-numeric value makes int.Parse throw FormatException.
            Props.factionValue = JsonRelatedManager.Inst.getAStringByBasicConfig(JsonRelatedManager.Inst.basicConfig["typeTextMap"][int.Parse(gameInfo.getValue("faction").singleResult)] + "");
            Props.roleValue = JsonRelatedManager.Inst.getAStringByBasicConfig(JsonRelatedManager.Inst.basicConfig["roleTextMap"][int.Parse(gameInfo.getValue("role").singleResult)] + "");

            // scoreItemId holds every item id the player has scored; storyScore holds one score
            // per story, matched to stories by index.
            List<string> scoreItemIdList = gameInfo.getValue("scoreItemId").multipleResult;
            List<string> storyScoreList = gameInfo.getValue("storyScore").multipleResult;
            var jsonList = JsonMapper.ToObject(JsonRelatedManager.Inst.basicConfig["story"].ToJson());
            // Header fields are committed before the list is rebuilt; clearing matters because
            // Open reruns initData and addItem only appends.
            CommitProps();
            Props.ContentList.Clear();
            for (var i = 0; i < jsonList.Count; i++)
            {
                var itemStoryName = JsonRelatedManager.Inst.getAStringByBasicConfig(jsonList[i]["showName"] + "");
                BDebug.Log("addItemName   " + itemStoryName);
                var passIdList = JsonRelatedManager.Inst.getStoryPassList(i);

                var monsterIdList = JsonRelatedManager.Inst.getStoryMonsterList(i);
                // A story counts as passed when the first id of its pass list is among the scored
                // ids; an empty pass list would throw here.
                var itemIsStoryPassed = (scoreItemIdList.Contains(passIdList[0]));
                var itemProcessTotal = monsterIdList.Count;
                var itemProcessCurPurified = 0;
                // Counts the story's monster ids that appear among the scored ids, e.g. 3 of 5
                // gives the text "3/5".
                for (var u = 0; u < monsterIdList.Count; u++)
                {
                    if (scoreItemIdList.Contains(monsterIdList[u]))
                    {
                        itemProcessCurPurified++;
                    }
                }

                // storyScoreList is indexed by the story position, so it needs at least as many
                // entries as the config has stories.
                addItem(itemStoryName, itemIsStoryPassed, itemProcessCurPurified, itemProcessTotal, int.Parse(storyScoreList[i]));
            }
            CommitProps();
        }



        #endregion
        #endregion
        #region 添加项
        /// <summary>
        /// Builds one story row rendered by Component_ProcessItem; a story that is not passed gets
        /// the config text "000050" appended to its name.
        /// </summary>
        private void addItem(string storyName, bool isStoryPassed, int processCurPurified, int total, int storyScore)
        {
            BDebug.Log("addItem   " + storyName);
            var tmpItem = new ProcessItem();
            tmpItem.ComponentType = typeof(Component_ProcessItem);
            if (isStoryPassed)
            {
                tmpItem.storyText = storyName;
            }
            else
            {
                tmpItem.storyText = storyName + JsonRelatedManager.Inst.getAStringByBasicConfig("000050");

            }
            tmpItem.ratioText = processCurPurified + "/" + total;
            // Dividing by 1000f keeps the fraction, e.g. a score of 750 gives a process of 0.75
            // and the text "750/1000".
            tmpItem.process = storyScore / 1000f;
            BDebug.Log("PersonInfoWindow  addItem   " + storyScore);
            tmpItem.score = storyScore + "/1000";
            Props.ContentList.Add(tmpItem);
            CommitProps();
        }
        #endregion

        #region 点击事件
        [ButtonOnclick("copyButton", true)]
        private void copyButtonOnClick()
        {
            AudioManager.Inst.playAudio("MAINB1");
            // The id is read again from userInfo at click time, not from Props.
            GUIUtility.systemCopyBuffer = userInfo.getValue("userId").singleResult;
        }

        [ButtonOnclick("closeButton", true)]
        private void closeButtonOnClick()
        {
            AudioManager.Inst.playAudio("ClOSE1");
            Close();
        }
        #endregion
    }


}
