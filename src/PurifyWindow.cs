/*
 * Shows a purify meter, a countdown until it is full, and a button that offers a reward ad to fill
 * it at once. Open sizes the window from its parent's rect, then initData reads purify (a 0–100
 * value) and recoverySpeed from the AdvInfo value data. initData shows purify as a 0–1 slider
 * fraction and starts a coroutine. Each second the coroutine raises the fraction and refreshes the
 * countdown until the fraction reaches 1. Close stops the coroutine if it is still running.
 * Finishing the ad closes the window, writes purify 100 back and shows a confirmation dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LorreVia;
using LorreVia.Mgr;
using LorreVia.UFlux;
using LorreVia.UFlux.Collections;
using LorreVia.UFlux.View.Props;
using UnityEngine.UI;
using LorreVia.UFlux.Reactor;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using Random = UnityEngine.Random;
namespace DistortionMission
{
    /// <summary>
    /// Each field is copied to the named child component's property when CommitProps runs. purify
    /// feeds Slider.value, so it holds a 0–1 fraction, not the 0–100 stored value.
    /// </summary>
    public class PurifyWindowState : APropsBase
    {
        [ComponentValueBind("desc", typeof(Text), "text")] 
        public string desc;

        [ComponentValueBind("purifySlider", typeof(Slider), "value")] 
        public float purify;

        [ComponentValueBind("purifyButton/Text", typeof(Text), "text")] 
        public string purifyButtonText;
        
        /// <summary>
        /// Bound to the ScrollView's ContentMap property.
        /// </summary>
        [ComponentValueBind("ScrollView", typeof(ScrollRectAdaptor), "ContentMap")] 
        public PropsList<ProcessItem> ContentList = new PropsList<ProcessItem>();

        [ComponentValueBind("time", typeof(Text), "text")] 
        public string time = "";
    }
    
    [UIAttribute((int)WindowEnum.PurifyWindow, "Prefabs/Window/Hall/PurifyWindow")]
    public class PurifyWindow : AWindow<PurifyWindowState>
    {
        #region Binding [Do not Delete!! Window Builder Auto Generation]
                
                /// <summary>
                /// 背景<br />
                /// Path:bg
                /// </summary>
                [TransformPath("bg")]
                private RectTransform bg;             
                            
                /// <summary>
                /// 文字描述<br />
                /// Path:desc
                /// </summary>
                [TransformPath("desc")]
                private RectTransform desc;             
                            
                /// <summary>
                /// 精神条<br />
                /// Path:purifySlider
                /// </summary>
                [TransformPath("purifySlider")]
                private RectTransform purifySlider;             
                            
                /// <summary>
                /// 按钮<br />
                /// Path:purifyButton
                /// </summary>
                [TransformPath("purifyButton")]
                private RectTransform purifyButton;             
                            
                /// <summary>
                /// 时间<br />
                /// Path:time
                /// </summary>
                [TransformPath("time")]
                private RectTransform time;             
                            
                /// <summary>
                /// 关闭按钮<br />
                /// Path:closeButton
                /// </summary>
                [TransformPath("closeButton")]
                private RectTransform closeButton;   
        #endregion
       
        
        
        private float recoverySpeed = 0.001f;
        private float advPurify = 0;
        
        /// <summary>
        /// Holds the handle returned by IEnumeratorTool.StartCoroutine, which Close uses to stop
        /// the countdown.
        /// </summary>
        private int coroutineId = 0;
        public PurifyWindow(string path) : base(path)
        {
        }

        public PurifyWindow(Transform transform) : base(transform)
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

        private void initUI()
        {
            initSizeAndPosition();
            initData();
        }

        /// <summary>
        /// Worked example with a 1000x600 parent. The window is 600x360, and so is bg. desc is
        /// 240x180, the button 120x45, the slider 240x216, time 240x45, and closeButton 50x50,
        /// square because both sides use the width.
        /// </summary>
        private void initSizeAndPosition()
        {
            float w = this.Transform.parent.GetComponent<RectTransform>().rect.width;
            float h = this.Transform.parent.GetComponent<RectTransform>().rect.height;
            UiUtils.setSize(this.Transform.GetComponent<RectTransform>(),new Vector2(w*3f/5f,h*3f/5f));
            this.Transform.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f,0.5f);
            this.Transform.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f,0.5f);
            this.Transform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0,-50);

            // The window's own rect is read back after setSize above, so every child size depends
            // on that call running first.
            float bgW=this.Transform.GetComponent<RectTransform>().rect.width;
            float bgH=this.Transform.GetComponent<RectTransform>().rect.height;
            UiUtils.setSize(this.bg,new Vector2(bgW,bgH));
            UiUtils.setSize(this.desc,new Vector2(bgW*2f/5f,bgH*1f/2f));
            UiUtils.setSize(this.purifyButton,new Vector2(bgW*1f/5f,bgH*1f/8f));
            UiUtils.setSize(this.purifySlider,new Vector2(bgW*2f/5f,bgH*3f/5f));
            UiUtils.setSize(this.time,new Vector2(bgW*2f/5f,bgH*1f/8f));
            UiUtils.setSize(this.closeButton,new Vector2(bgW*1f/12f,bgW*1f/12f));
            
            this.bg.anchorMin = new Vector2(0.5f,0.5f);
            this.bg.anchorMax =new Vector2(0.5f,0.5f);
            this.bg.anchoredPosition =new Vector2(0, 0);

            this.desc.anchorMin = new Vector2(0.5f,0.5f);
            this.desc.anchorMax =new Vector2(0.5f,0.5f);
            // With bgH=360, desc is centred at (-120, 36): in the left half and raised by a fifth
            // of its height.
            this.desc.anchoredPosition =new Vector2(-this.desc.rect.width/2, this.desc.rect.height/5f);

            this.purifyButton.anchorMin = new Vector2(0.5f,0.5f);
            this.purifyButton.anchorMax =new Vector2(0.5f,0.5f);
            // The button's y is -90-22.5 = -112.5, so its top edge sits half of desc's height
            // below the window centre.
            this.purifyButton.anchoredPosition =new Vector2(-this.desc.rect.width/2, -this.desc.rect.height/2-this.purifyButton.rect.height/2);

            this.purifySlider.anchorMin = new Vector2(0.5f,0.5f);
            this.purifySlider.anchorMax =new Vector2(0.5f,0.5f);
            // x = bgW/4 (150 in the example) puts the slider in the right half.
            this.purifySlider.anchoredPosition = new Vector2(bgW*1f/4f, 0);

            this.time.anchorMin = new Vector2(0.5f,0.5f);
            this.time.anchorMax =new Vector2(0.5f,0.5f);
            // In the example y = -108-45 = -153.
            this.time.anchoredPosition = new Vector2(bgW*1f/4f, -this.purifySlider.rect.height/2-this.time.rect.height);

            this.closeButton.anchorMin = new Vector2(1f,1f);
            this.closeButton.anchorMax =new Vector2(1f,1f);
            // Anchored to the top-right corner with an offset of (+25, -25), so the button's
            // centre lies on the right edge and half of it sticks out.
            this.closeButton.anchoredPosition =new Vector2(this.closeButton.rect.width/2, -this.closeButton.rect.height/2);
            // The slider only shows the value; the player cannot drag it.
            this.purifySlider.GetComponent<Slider>().interactable = false;
        }
        /// <summary>
        /// getFetched is called before the values are read. float.Parse throws if either stored
        /// value is not a number.
        /// </summary>
        private void initData()
        {
            IValueData advValueData = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.AdvInfo);
            advValueData.getFetched();
            
            float purify = float.Parse(advValueData.getValue("purify").singleResult);
            float recoverySpeed = float.Parse(advValueData.getValue("recoverySpeed").singleResult);
            Props.purify = purify / 100f;
            
            BDebug.Log("initData1   "+recoverySpeed);
            BDebug.Log("initData2   "+purify);
            BDebug.Log("initData3   "+(1-Props.purify));
            BDebug.Log("initData4   "+(1-Props.purify)/recoverySpeed);

            if (Props.purify >= 1f)
            {
                Props.time = "00:00:00";
            }
            else
            {
                // Remaining seconds = (100 - purify) / recoverySpeed. Example: purify 40 and
                // recoverySpeed 0.01 give 6000 s, so hour 1, minute 40, second 0 and the text
                // "1:40:0". The parts are not zero-padded; only the full case shows "00:00:00".
                int second = Convert.ToInt32((100f - purify) / recoverySpeed) % 60;
                int minute = Convert.ToInt32((100f - purify) / recoverySpeed) % 3600 / 60;
                int hour =Convert.ToInt32((100f - purify) / recoverySpeed) / 3600;
                Props.time =  hour.ToString()+ ":" + minute.ToString()+ ":" + second.ToString();
            }

            Props.desc =ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000046");
            Props.purifyButtonText =ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000047");
            CommitProps();

            // Dividing by 100 turns the speed from percent per second into slider fraction per
            // second, so the coroutine counts on the same scale as Props.purify. If purify is
            // already full, the coroutine's loop does not run.
            coroutineId = IEnumeratorTool.StartCoroutine(timeSubtract(recoverySpeed / 100f));
        }
        

        /// <summary>
        /// Waits one second before each step, adds the step to the fraction, then recomputes the
        /// remaining time as (1 - purify) / step. With step 0.0001 and purify 0.4 this gives 6000
        /// s, matching the value from initData. The loop ends once the fraction reaches 1 or more,
        /// after that tick's commit.
        /// </summary>
        IEnumerator timeSubtract(float recoverySpeed)
        {

            while (Props.purify < 1)
            {
                yield return new WaitForSeconds(1f);
                    Props.purify += recoverySpeed;
                    int second = Convert.ToInt32((1f - Props.purify) / recoverySpeed) % 60;
                    int minute = Convert.ToInt32((1f - Props.purify) / recoverySpeed) % 3600 / 60;
                    int hour =Convert.ToInt32((1f - Props.purify) / recoverySpeed) / 3600;
                    BDebug.Log("timeSubtract1     "+second);
                    BDebug.Log("timeSubtract2     "+minute);
                    BDebug.Log("timeSubtract3     "+hour);
                    Props.time =  hour.ToString()+ ":" + minute.ToString()+ ":" + second.ToString();
                    CommitProps();
            }

        }

        /// <summary>
        /// Stops the coroutine only while purify is below 1 and the window is open, because once
        /// the fraction reaches 1 the coroutine has already ended. base.Close runs last.
        /// </summary>
        public override void Close()
        {
            if (Props.purify < 1f && IsOpen)
            {
                IEnumeratorTool.StopCoroutine(coroutineId);
            }
            base.Close();
        }

        /// <summary>
        /// Plays a sound, then sends the general dialog a two-button message carrying text 000048
        /// and showAdv as its callback.
        /// </summary>
        [ButtonOnclick("purifyButton")]
        void purifyButtonOnClick()
        {
            ManagerBase<AudioManager, BaseAudioAttribute>.Inst.playAudio("MAINB1");
            ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(WindowEnum.GeneralDialogWindow,
            new GeneralWindowMessage(
                ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000048"), (int)GeneralDialogType.AdvTwoButton,
                () =>
                {
                    showAdv();
                }));

        }

        /// <summary>
        /// When the reward ad finishes, the window closes first, which stops the countdown, and
        /// purify is then written as "100" on the 0–100 scale that initData divides by 100.
        /// commitChange saves the value before the one-button confirmation dialog is sent.
        /// </summary>
        private void showAdv()
        {
            Example.Instance.showReward(() =>
            {
                this.Close();
                IValueData advValueData = ManagerBase<ValueManager, ValueDataAttribute>.Inst.getValueDataField(ValueDataEnum.AdvInfo);
                advValueData.setValue("purify","100");
                advValueData.commitChange();
                ManagerBase<UIManager, UIAttribute>.Inst.SendMessage(WindowEnum.GeneralDialogWindow,
                    new GeneralWindowMessage(
                        ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000118"), (int)GeneralDialogType.OneButton,
                        null));
            });
        }

        /// <summary>
        /// Plays the close sound, then runs the same Close as the ad path.
        /// </summary>
        [ButtonOnclick("closeButton")]
        void closeButtonOnClick()
        {
            ManagerBase<AudioManager, BaseAudioAttribute>.Inst.playAudio("ClOSE1");
            this.Close();
        }
    }
}
