/*
 * Login screen that lays out a background, three buttons and a description text relative to its
 * parent, then logs in through the login API model. Each Open sizes the panel to its parent,
 * positions the children from that size, creates and initialises a ShareSDKUtils helper and fills
 * the description from basic config. The QQ and WeChat buttons ask the helper for user info with
 * platform codes 0 and 1, parse the returned JSON and pass it to login with the same code. The
 * start button logs in with a fixed test user inside the Example.Instance.showReward callback.
 */
using AssetBundles;
using LorreVia.Mgr;
using LorreVia.UFlux;
using LorreVia.UFlux.View.Props;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

namespace DistortionMission
{
    [UIAttribute((int)WindowEnum.LoginWindow, "Prefabs/Window/Login/UILoginWindow")]
    public class LoginWindow : AWindow<LoginWindowState>
    {

        /// <summary>
        /// Created afresh in initData on every Open; the QQ and WeChat handlers use it, so it is
        /// null until the window has opened once.
        /// </summary>
        private ShareSDKUtils shareSDKUtils;
        //组件
        [TransformPath("bg")]
        private Image bg;
        [TransformPath("startButton")]
        private Button startButton;

        [TransformPath("qqButton")]
        private Button qqLoginButton;

        [TransformPath("weChatButton")]
        private Button weChatLoginButton;

        [TransformPath("loginDesc")]
        private Text loginDesc;

        /// <summary>
        /// Same child as loginDesc, bound a second time to get its RectTransform for sizing.
        /// </summary>
        [TransformPath("loginDesc")]
        private RectTransform loginDescRect;

        public LoginWindow(string path) : base(path) { }
        //初始化，由由于Window是动态克隆的 ，理应当不能写方法
        public override void Init()
        {
            base.Init();
            BDebug.Log("LoginWindow   Init");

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
            initData();
        }

        private void initSizeAndPosition()
        {
            var parentWidth = this.Transform.parent.GetComponent<RectTransform>().rect.width;
            var parentHeight = this.Transform.parent.GetComponent<RectTransform>().rect.height;
            //设置主Panel尺寸
            UiUtils.setSize(this.Transform.GetComponent<RectTransform>(), new Vector2(parentWidth, parentHeight));
            // Centre anchors with a zero anchored position keep the panel, now the parent's size,
            // centred on the parent.
            this.Transform.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
            this.Transform.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
            this.Transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
            // Read back after the resize, so every child below is sized from the panel; for a 1400
            // by 700 panel the start button becomes 200 by 70 and sits 116.7 below the centre.
            var width = this.Transform.GetComponent<RectTransform>().rect.width;
            var height = this.Transform.GetComponent<RectTransform>().rect.height;
            UiUtils.setSize(this.bg.GetComponent<RectTransform>(), new Vector2(width, height));

            UiUtils.setSize(this.startButton.GetComponent<RectTransform>(), new Vector2(width / 7f, height / 10f));

            UiUtils.setSize(this.qqLoginButton.GetComponent<RectTransform>(), new Vector2(width / 5f, height / 10f));

            UiUtils.setSize(this.weChatLoginButton.GetComponent<RectTransform>(), new Vector2(width / 5f, height / 10f));

            UiUtils.setSize(loginDescRect, new Vector2(width * 4f / 5f, height / 16f));

            this.bg.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);

            this.startButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -height / 6f);

            // Offsets come from each button's rect after the setSize above: with 280 by 70
            // buttons, QQ sits at (-280, -210) and WeChat at (280, -210), mirrored about the
            // centre.
            this.qqLoginButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-this.qqLoginButton.GetComponent<RectTransform>().rect.width, -this.qqLoginButton.GetComponent<RectTransform>().rect.height * 3f);
            this.weChatLoginButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(this.weChatLoginButton.GetComponent<RectTransform>().rect.width, -this.weChatLoginButton.GetComponent<RectTransform>().rect.height * 3f);



            // Anchored to the bottom centre and raised by half its own height; for a 1400 by 700
            // panel the text is 1120 by 43.75 and lifted 21.875.
            this.loginDescRect.anchorMin = new Vector2(0.5f, 0);
            this.loginDescRect.anchorMax = new Vector2(0.5f, 0f);
            this.loginDescRect.anchoredPosition = new Vector2(0, loginDescRect.rect.height / 2);
        }

        private void initData()
        {
            // A new helper is built and initialised on each Open, replacing the previous one.
            shareSDKUtils = new ShareSDKUtils();
            shareSDKUtils.InitSDK();
            loginDesc.text = ManagerBase<JsonRelatedManager, JsonRelatedAttribute>.Inst.getAStringByBasicConfig("000152");
        }

        [ButtonOnclick("startButton")]
        private void startButtonOnClick()
        {

            // The login with the fixed test user runs only when showReward invokes this callback.
            Example.Instance.showReward(() =>
            {
                testShare_android();
            });


        }

        void loadAd()
        {
        }


        [ButtonOnclick("qqButton")]
        private void qqLoginOnClick()
        {
            ManagerBase<AudioManager, BaseAudioAttribute>.Inst.playAudio("LOGINB1");

            // In the Windows editor the SDK call is skipped and the fixed test user from
            // testShare_android logs in instead.
            if (UnityEngine.Application.platform == RuntimePlatform.WindowsEditor)
            {
                testShare_android();
            }
            else
            {
                // Platform code 0 goes both to the SDK and to login; the callback receives user
                // info as a JSON string, which JsonMapper parses into JsonData before login.
                shareSDKUtils.authorityAndGetUserInfo(0, (userInfoStr) =>
                {
                    BDebug.Log("authorityAndGetUserInfo    " + userInfoStr);
                    var loginApi = ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<LoginApiMode>(0);

                    var userInfo = JsonMapper.ToObject(userInfoStr);
                    loginApi.login(userInfo, 0);
                });
            }
        }
        /// <summary>
        /// Builds a flat JsonData with userID, userName and userIcon and logs in with code 0; used
        /// by the start button and the editor path.
        /// </summary>
        public void testShare_android()
        {
            var userInfo = new JsonData();

            userInfo["userID"] = "1000000001";

            userInfo["userName"] = "测试用户";

            userInfo["userIcon"] = "http://avatar.example/icon.png";

            ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<LoginApiMode>(0).login(userInfo, 0);

        }
        /// <summary>
        /// Builds the nested shape res.credential.openid, res.nickname and res.figureurl instead of
        /// the flat one, and also logs in with code 0.
        /// </summary>
        public void testShare_iOS()
        {
            var userInfo = new JsonData();
            userInfo["res"] = new JsonData();
            userInfo["res"]["credential"] = new JsonData();
            userInfo["res"]["credential"]["openid"] = "1000000002";
            userInfo["res"]["nickname"] = "测试用户";
            userInfo["res"]["figureurl"] = "http://avatar.example/icon.png";

            ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<LoginApiMode>(0).login(userInfo, 0);
        }
        [ButtonOnclick("weChatButton")]
        private void weChatLoginOnClick()
        {

            ManagerBase<AudioManager, BaseAudioAttribute>.Inst.playAudio("LOGINB1");

            // Unlike the QQ handler there is no editor bypass: the SDK is always asked with code
            // 1, and the parsed result is logged in with code 1.
            shareSDKUtils.authorityAndGetUserInfo(1, (UserInfoStr) =>
            {
                BDebug.Log("weChatLoginOnClickUserInfo    " + UserInfoStr);
                var loginApi = ManagerBase<ApiModelManager, ApiAttribute>.Inst.getApiInst<LoginApiMode>(0);

                var userInfo = JsonMapper.ToObject(UserInfoStr);
                loginApi.login(userInfo, 1);
            });

        }
    }

}
