/*
 * Login screen view. On entry it loads the general dialog, real-name, guide and login windows and
 * preloads a reward ad. If isNeedApkUpdate is true, it sends a two-button dialog message whose
 * callback quits the application; otherwise it shows the login window. It then plays LOGIN1 and
 * sets signState to WLogin. On exit it unloads only the login window and stops LOGIN1.
 */
using LorreVia.UFlux;
using LorreVia.Mgr;
using LorreVia.ScreenView;
using UnityEngine;

namespace DistortionMission
{
	[ScreenView((int)ScreenViewEnum.Login)]
	public class ScreenView_Login : IScreenView
	{
		public int Name { get; set; }

		public bool IsLoad { get; private set; }

		public void BeginInit()
		{
			IsLoad = true;
			UIManager.Inst.LoadWindow(WindowEnum.GeneralDialogWindow);
			UIManager.Inst.LoadWindow(WindowEnum.RealNameAuthWindow);
			UIManager.Inst.LoadWindow(WindowEnum.GuideWindow);
			UIManager.Inst.LoadWindow(WindowEnum.LoginWindow);
			Example.Instance.LoadRewardAd();
			if(JsonRelatedManager.Inst.isNeedApkUpdate())
			{				
				// The dialog text is a configured regional string followed by the apkVersion value
				// from basicConfig.
				string contentStr = JsonRelatedManager.Inst.getAStringByBasicConfigByRegionLan("000088") + JsonRelatedManager.Inst.basicConfig["apkVersion"].ToString();
				UIManager.Inst.SendMessage(WindowEnum.GeneralDialogWindow,new GeneralWindowMessage(contentStr, (int)GeneralDialogType.TwoButton,()=>
				{
					Application.Quit();
				}));	
			}
			else
			{
				// The login window is shown on the bottom UI layer.
				UIManager.Inst.ShowWindow(WindowEnum.LoginWindow,null,true, UILayer.Bottom, true);
			}

			AudioManager.Inst.playAudio("LOGIN1");
			ValueManager.Inst.getValueDataField( ValueDataEnum.UserInfo ).setValue("signState","WLogin");
			Debug.Log("进入main");
		}

		public void BeginExit()
		{
			UIManager.Inst.UnLoadWindow(WindowEnum.LoginWindow);
			AudioManager.Inst.stopAudio("LOGIN1");
		}

		public void Update(float delta)
		{
		}

		public void FixedUpdate(float delta)
		{
		}
	}
}
