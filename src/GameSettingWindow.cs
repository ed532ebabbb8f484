/*
 * Settings dialog for music volume, effect volume and language, backed by the GameSetting value
 * data. Opening lays the dialog out relative to its parent, loads the stored values into the
 * sliders and dropdown, and applies the volumes to the BGM and SFX mixer groups. Moving a slider
 * changes the mixer at once, but only saving writes the values back, commits them and reloads the
 * dialog. The gamesetting field is assigned in initData, which Open runs, so saving relies on the
 * dialog having been opened first.
 */
using System.Collections.Generic;
using LorreVia.Mgr;
using LorreVia.UFlux;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace DistortionMission
{
    /// <summary>
    /// 游戏设置窗口
    /// </summary>
    [UIAttribute(intTag: (int)WindowEnum.GameSettingWindow, compPath: "Prefabs/Window/Hall/GameSettingWindow")]
    public class GameSettingWindow : AWindow<SettingWindowState>
    {
        /// <summary>
        /// 区域背景
        /// </summary>
        [TransformPath("bg")]
        private RectTransform bg;

        /// <summary>
        /// BGM调整文案
        /// </summary>
        [TransformPath("bgmText")]
        private RectTransform bgmTextRect;

        /// <summary>
        /// Effect调整文案
        /// </summary>
        [TransformPath("effectText")]
        private RectTransform effectTextRect;

        /// <summary>
        /// 语言变更文案
        /// </summary>
        [TransformPath("languageText")]
        private RectTransform languageTextRect;

        /// <summary>
        /// BGM调整滑动条
        /// </summary>
        [TransformPath("bgmSlider")]
        private RectTransform bgmSliderRect;

        /// <summary>
        /// Effect调整滑动条
        /// </summary>
        [TransformPath("effectSlider")]
        private RectTransform effectSliderRect;

        /// <summary>
        /// 语言切换下拉菜单
        /// </summary>
        [TransformPath("languageDropDown")]
        private RectTransform languageDropdownRect;

        /// <summary>
        /// 保存按钮
        /// </summary>
        [TransformPath("saveButton")]
        private RectTransform saveButton;

        /// <summary>
        /// BGM调整滑动条组件
        /// </summary>
        [TransformPath("bgmSlider")]
        private Slider bgmSlider;

        /// <summary>
        /// Effect调整滑动条组件
        /// </summary>
        [TransformPath("effectSlider")]
        private Slider effectSlider;

        /// <summary>
        /// 语言切换下拉菜单组件
        /// </summary>
        [TransformPath("languageDropDown")]
        private Dropdown languageDropdown;

        /// <summary>
        /// 关闭菜单的按钮
        /// </summary>
        [TransformPath("closeButton")]
        private RectTransform closeButton;

        /// <summary>
        /// Hall相关的参数读取
        /// </summary>
        private HallApiModel hallApi;

        /// <summary>
        /// GameSetting参数内容
        /// </summary>
        private IValueData gamesetting;

        #region 初始化

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="path"></param>
        public GameSettingWindow(string path) : base(path)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="transform"></param>
        public GameSettingWindow(Transform transform) : base(transform)
        {
        }

        /// <summary>
        /// 打开调用
        /// </summary>
        /// <param name="uiMsg"></param>
        public override void Open(UIMsgData uiMsg = null)
        {
            BDebug.Log("GameSettingWindow  Open");
            base.Open(uiMsg);
            this.initUI();
        }

        /// <summary>
        /// 初始化面顺序
        /// </summary>
        private void initUI()
        {
            this.initSizeAndPosition();
            this.initData();
        }

        /// <summary>
        /// 初始化页面尺寸及位置
        /// </summary>
        private void initSizeAndPosition()
        {
            BDebug.Log("GameSettingWindow  initSizeAndPosition");
            // The dialog takes three fifths of the parent in each dimension, is centre-anchored
            // and is pushed to z = -20; a 1000x600 parent gives a 600x360 dialog.
            float parentWindowWidth = Transform.parent.GetComponent<RectTransform>().rect.width;
            float parentWindowHeight = Transform.parent.GetComponent<RectTransform>().rect.height;
            UiUtils.setSize(Transform.GetComponent<RectTransform>(), new Vector2(parentWindowWidth * 3 / 5, parentWindowHeight * 3 / 5));
            Transform.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            Transform.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            Transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, -20);


            // Children are sized from the dialog's own rect, which is read back after resizing.
            float windowWidth = Transform.GetComponent<RectTransform>().rect.width;
            float windowHeight = Transform.GetComponent<RectTransform>().rect.height;

            UiUtils.setSize(bg, new Vector2(windowWidth, windowHeight));
            // With a 600x360 dialog, each label and slider is 120x45 and the dropdown is 120x51.4.
            UiUtils.setSize(bgmTextRect, new Vector2(windowWidth * 1 / 5, windowHeight * 1 / 8));
            UiUtils.setSize(effectTextRect, new Vector2(windowWidth * 1 / 5, windowHeight * 1 / 8));
            UiUtils.setSize(languageTextRect, new Vector2(windowWidth * 1 / 5, windowHeight * 1 / 8));
            UiUtils.setSize(bgmSliderRect, new Vector2(windowWidth * 1 / 5, windowHeight * 1 / 8));
            UiUtils.setSize(effectSliderRect, new Vector2(windowWidth * 1 / 5, windowHeight * 1 / 8));
            UiUtils.setSize(languageDropdownRect, new Vector2(windowWidth * 1 / 5, windowHeight * 1 / 7));
            UiUtils.setSize(saveButton, new Vector2(windowWidth * 1 / 6, windowHeight * 1 / 7));
            // Both sides of the close button are taken from the width, which makes it square:
            // 50x50 for a 600-wide dialog.
            UiUtils.setSize(closeButton, new Vector2(windowWidth * 1 / 12, windowWidth * 1 / 12));

            bg.anchorMin = new Vector2(0.5f, 0.5f);
            bg.anchorMax = new Vector2(0.5f, 0.5f);
            bg.anchoredPosition = new Vector2(0, 0);

            // Labels form a left column at x = -width/5 and controls a right column at +width/5,
            // in rows at +height/5, 0 and -height/5; for a 600x360 dialog that is x = ±120 and y =
            // 72, 0 and -72.
            bgmTextRect.anchorMin = new Vector2(0.5f, 0.5f);
            bgmTextRect.anchorMax = new Vector2(0.5f, 0.5f);
            bgmTextRect.anchoredPosition = new Vector2(-windowWidth * 1 / 5, windowHeight * 1 / 5);

            effectTextRect.anchorMin = new Vector2(0.5f, 0.5f);
            effectTextRect.anchorMax = new Vector2(0.5f, 0.5f);
            effectTextRect.anchoredPosition = new Vector2(-windowWidth * 1 / 5, 0);

            languageTextRect.anchorMin = new Vector2(0.5f, 0.5f);
            languageTextRect.anchorMax = new Vector2(0.5f, 0.5f);
            languageTextRect.anchoredPosition = new Vector2(-windowWidth * 1 / 5, -windowHeight * 1 / 5);

            bgmSliderRect.anchorMin = new Vector2(0.5f, 0.5f);
            bgmSliderRect.anchorMax = new Vector2(0.5f, 0.5f);
            bgmSliderRect.anchoredPosition = new Vector2(windowWidth * 1 / 5, windowHeight * 1 / 5);

            effectSliderRect.anchorMin = new Vector2(0.5f, 0.5f);
            effectSliderRect.anchorMax = new Vector2(0.5f, 0.5f);
            effectSliderRect.anchoredPosition = new Vector2(windowWidth * 1 / 5, 0);

            languageDropdownRect.anchorMin = new Vector2(0.5f, 0.5f);
            languageDropdownRect.anchorMax = new Vector2(0.5f, 0.5f);
            languageDropdownRect.anchoredPosition = new Vector2(windowWidth * 1 / 5, -windowHeight * 1 / 5);

            saveButton.anchorMin = new Vector2(0.5f, 0.5f);
            saveButton.anchorMax = new Vector2(0.5f, 0.5f);
            // The save button sits at -3/7 of the height, about -154 for a 360-high dialog.
            saveButton.anchoredPosition = new Vector2(0, -windowHeight * 3 / 7);

            // The close button is anchored to the top-right corner and offset by half its own size
            // to the right and down, so a 50x50 button sits at (25, -25) from that corner.
            closeButton.anchorMin = new Vector2(1, 1);
            closeButton.anchorMax = new Vector2(1, 1);
            closeButton.anchoredPosition = new Vector2(closeButton.rect.width / 2, -closeButton.rect.height / 2);
        }

        #endregion

        #region 功能实现

        /// <summary>
        /// 保存按钮回调
        /// </summary>
        [ButtonOnclickAttribute("saveButton",true)]
        private void saveButtonOnClick()
        {
            AudioManager.Inst.playAudio("MAINB1");
            BDebug.Log("saveButtonOnClick1   "+ bgmSlider.value);
            BDebug.Log("saveButtonOnClick 2  " + effectSlider.value);
            // Slider values map linearly to the stored volume as -80 + 100 * value: 0 gives -80,
            // 0.5 gives -30 and 0.8 gives 0. initData reverses this with (volume + 80) / 100.
            gamesetting.setValue("bgmVolume", ((-80+100*bgmSlider.value)).ToString());
            gamesetting.setValue("effectVolume", ((-80+100*effectSlider.value)).ToString());
            // The dropdown index picks from the language key list, while the options come from the
            // name list, so both lists must be in the same order.
            gamesetting.setValue("curLan", JsonRelatedManager.Inst.getLanguageKeyList()[languageDropdown.value]);
            // Changes are committed before initData reloads, so the dialog rereads the saved
            // values and refreshes its labels before the confirmation dialog is sent.
            gamesetting.commitChange();
            this.initData();
            UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow, new GeneralWindowMessage(JsonRelatedManager.Inst.getAStringByBasicConfig("000117"), (int)GeneralDialogType.OneButton));
        }

        /// <summary>
        /// 音量滑动条响应回调事件
        /// </summary>
        [SliderOnChangeAttribute("bgmSlider",true)]
        private void bgmSliderOnChange(float newValue)
        {
            // Applies the volume to the mixer live, with the same mapping as saving, but without
            // storing it; closing without saving leaves the stored value untouched.
            AudioManager.Inst.setMixer("BGM",-80+100* newValue);
        }

        /// <summary>
        /// 音量滑动条响应回调事件
        /// </summary>
        [SliderOnChangeAttribute("effectSlider", true)]
        private void effectSliderOnChange(float newValue)
        {
            // The effect slider drives the SFX group in the same way.
            AudioManager.Inst.setMixer("SFX", -80 + 100 * newValue);
        }

        /// <summary>
        /// 初始化参数及展示数据
        /// </summary>
        private void initData()
        {
            // Fetched on each call, which also sets the field that saveButtonOnClick writes to.
            gamesetting = ValueManager.Inst.getValueDataField(ValueDataEnum.GameSetting);
            // These labels are placed in Props and are pushed to the view by the CommitProps call
            // below.
            Props.saveButtonText = JsonRelatedManager.Inst.getAStringByBasicConfig("000003");
            Props.bgmText = JsonRelatedManager.Inst.getAStringByBasicConfig("000004");
            Props.effectText = JsonRelatedManager.Inst.getAStringByBasicConfig("000005");
            Props.languageText = JsonRelatedManager.Inst.getAStringByBasicConfig("000006");

            // Stored strings are parsed as floats and mapped back to slider positions: a stored
            // -30 becomes 0.5 and a stored 20 becomes 1.
            bgmSlider.value=((float.Parse(gamesetting.getValue("bgmVolume").singleResult) + 80) / 100);
            effectSlider.value = ((float.Parse(gamesetting.getValue("effectVolume").singleResult) + 80) / 100);

            // The mixer is set from the slider positions so that playback matches the stored
            // levels as soon as the dialog opens.
            AudioManager.Inst.setMixer("BGM", -80 + 100 * bgmSlider.value);
            AudioManager.Inst.setMixer("SFX", -80 + 100 * effectSlider.value);

            this.CommitProps();
            BDebug.Log("initData");
            List<string> languageNames = JsonRelatedManager.Inst.getLanguageNameList();
            // Options are cleared first so that reopening the dialog does not append the language
            // names a second time.
            this.languageDropdown.ClearOptions();
            this.languageDropdown.AddOptions(languageNames);
            // The selection is then set to the current language's index in that list.
            this.languageDropdown.value = JsonRelatedManager.Inst.getCurLanguageIndex();
        }
        #endregion

        /// <summary>
        /// 关闭回调
        /// </summary>
        [ButtonOnclickAttribute("closeButton",true)]
        private void closeButtonOnClick()
        {
            AudioManager.Inst.playAudio("ClOSE1");
            this.Close();
        }
    }
}
