/*
 * A reusable dialog: a GeneralWindowMessage sets its text, button labels and confirm callback and
 * shows it. Confirm runs the callback, cancel drops it, and both close the window.
 */
using System;
using LorreVia.UFlux;
using LorreVia.UFlux.View.Props;
using UnityEngine;
using UnityEngine.UI;

namespace DistortionMission
{
    public class GeneralDialogWindowState : APropsBase
    {
        [ComponentValueBind("content", typeof(Text), "text")]
        public string content = "";
        [ComponentValueBind("confirmButton/Text", typeof(Text), "text")]
        public string confirmButtonText = "";
        [ComponentValueBind("cancelButton/Text", typeof(Text), "text")]
        public string cancelButtonText = "";
    }

    /// <summary>
    /// 对话框：收到GeneralWindowMessage后打开，按类型显示确定/取消，确定时执行回调
    /// </summary>
    [UIAttribute((int)WindowEnum.GeneralDialogWindow, "Prefabs/Window/Common/GeneralDialogWindow")]
    public class GeneralDialogWindow : AWindow<GeneralDialogWindowState>
    {
        [TransformPath("cancelButton")]
        private RectTransform cancelButton;

        private Action onConfirm;

        public GeneralDialogWindow(string path) : base(path) { }

        [UIMessageListener]
        private void messageReceive(GeneralWindowMessage msg)
        {
            onConfirm = msg.onConfirm;
            Props.content = msg.content;
            // AdvTwoButton gets a different confirm label id than the other types; labels come
            // from the basic language file in the current language.
            Props.confirmButtonText = JsonRelatedManager.Inst.getAStringByBasicConfig(msg.type == (int)GeneralDialogType.AdvTwoButton ? "000157" : "000155");
            Props.cancelButtonText = JsonRelatedManager.Inst.getAStringByBasicConfig("000156");
            // Only OneButton hides the cancel button.
            cancelButton.gameObject.SetActive(msg.type != (int)GeneralDialogType.OneButton);
            UIManager.Inst.ShowWindow(WindowEnum.GeneralDialogWindow);
            CommitProps();
        }

        [ButtonOnclick("confirmButton")]
        private void confirmButtonOnClick()
        {
            AudioManager.Inst.playAudio("SURE1");
            // The callback is taken and cleared before closing and invoking, so a callback that
            // opens another dialog keeps the new onConfirm set by messageReceive.
            Action action = onConfirm;
            onConfirm = null;
            this.Close();
            action?.Invoke();
        }

        [ButtonOnclick("cancelButton")]
        private void cancelButtonOnClick()
        {
            AudioManager.Inst.playAudio("ClOSE1");
            // Dropping the callback means a later confirm cannot run this dialog's action.
            onConfirm = null;
            this.Close();
        }
    }
}
