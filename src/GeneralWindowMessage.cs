/*
 * Carries a dialog's text, its button layout as an int GeneralDialogType value, and the action to
 * run on confirm to GeneralDialogWindow.
 */
using System;
using LorreVia.UFlux;

namespace DistortionMission
{
    /// <summary>
    /// 对话框类型
    /// </summary>
    public enum GeneralDialogType
    {
        OneButton = 0,      // 确定
        TwoButton = 1,      // 确定、取消
        /// <summary>
        /// Implicitly 2.
        /// </summary>
        AdvTwoButton,       // 看广告、取消
    }

    /// <summary>
    /// 对话框消息：内容、类型、确定后的回调
    /// </summary>
    public class GeneralWindowMessage : UIMsgData
    {
        public string content;
        public int type;
        public Action onConfirm;

        public GeneralWindowMessage(string content, int type = (int)GeneralDialogType.OneButton, Action onConfirm = null)
        {
            this.content = content;
            this.type = type;
            this.onConfirm = onConfirm;
        }

        /// <summary>
        /// The bool overload chooses only TwoButton or OneButton; AdvTwoButton needs the int
        /// constructor.
        /// </summary>
        public GeneralWindowMessage(string content, bool isTwoButton, Action onConfirm) : this(content, isTwoButton ? (int)GeneralDialogType.TwoButton : (int)GeneralDialogType.OneButton, onConfirm)
        {
        }
    }
}
