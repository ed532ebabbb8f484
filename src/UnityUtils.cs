/*
 * Static helpers that run actions on a delay through IEnumeratorTool coroutines, with one slot for
 * UI and one for audio. Each slot keeps a coroutine id and a playing flag, and starting a timer
 * first stops the one recorded in that slot. The UI timer fires once after the delay; the audio
 * timer fires at once and then every interval until stopped.
 */
using System;
using System.Collections;
using UnityEngine;

namespace DistortionMission
{
    /// <summary>
    /// 功能：  unity中扩展功能
    /// </summary> 
    public class UnityUtils
    {
        /// <summary>
        /// UI定时器 的协程id
        /// </summary>
        private static int UICoroutineId;
        /// <summary>
        /// UI定时器 的播放状态
        /// </summary>
        private static bool isUICoroutinePlaying = false;
        /// <summary>
        /// 音频定时器 的协程id
        /// </summary>
        private static int AudioCoroutineId;
        /// <summary>
        /// 音频定时器 的播放状态
        /// </summary>
        private static bool isAudioCoroutinePlaying = false;


        #region 延时器

        /// <summary>
        /// UI延时器 注意:UI中不能同时使用 延时器和定时器
        /// </summary> 
        public static void UIInvokeUtil(Action invokeAction, float time)
        {
            // Because the pending timer is cancelled first, a second call within the delay
            // replaces the first action, which then never runs.
            if (isUICoroutinePlaying)
            {
                IEnumeratorTool.StopCoroutine(UICoroutineId);
                isUICoroutinePlaying = false;
            }
            UICoroutineId = IEnumeratorTool.StartCoroutine(UIInvokeIEnumerator(invokeAction, time));
        }
        /// <summary>
        /// UIInvokeUtil的协程，方法一次执行
        /// </summary> 
        private static IEnumerator UIInvokeIEnumerator(Action invokeAction, float time)
        {
            // The flag is set when the coroutine starts and stays set after the action runs, until
            // the next UIInvokeUtil call clears it.
            isUICoroutinePlaying = true;
            yield return new WaitForSeconds(time);
            invokeAction.Invoke();
        }


        /// <summary>
        /// 音频定时器 注意:UI中不能同时使用 延时器和定时器
        /// </summary> 
        public static void AudioInvokeUtil(Action invokeAction, float time)
        {
            if (isAudioCoroutinePlaying)
            {
                IEnumeratorTool.StopCoroutine(AudioCoroutineId);
                isAudioCoroutinePlaying = false;
            }
            AudioCoroutineId = IEnumeratorTool.StartCoroutine(AudioInvokeIEnumerator(invokeAction, time));
        }
        /// <summary>
        /// AudioInvokeUtil的协程,方法个循环执行
        /// </summary>
        /// <param name="invokeAction"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private static IEnumerator AudioInvokeIEnumerator(Action invokeAction, float time)
        {
            isAudioCoroutinePlaying = true;
            while (true)
            {
                // The action runs before the first wait, so a 2-second interval fires at 0, 2 and
                // 4 seconds, and so on.
                invokeAction.Invoke();
                yield return new WaitForSeconds(time);
            }
        }

        /// <summary>
        /// 关闭音频控制器
        /// </summary>
        public static void stopAudioInvoke()
        {
            // Ends the repeating audio timer if one is recorded; when none is recorded, the call
            // does nothing.
            if (isAudioCoroutinePlaying)
            {
                IEnumeratorTool.StopCoroutine(AudioCoroutineId);
                isAudioCoroutinePlaying = false;
            }
        }
        #endregion



    }
}
