/*
 * Plays named sounds whose settings come from BaseAudioAttribute metadata, creating one
 * AudioSource per name on first use and reusing it afterwards. Init must run first, because it
 * creates the source cache and loads the mixer that playAudio takes groups from. startStory cycles
 * through a list of names with a repeating callback, and stopStory stops each of those sounds,
 * cancels the callback and clears the list.
 */
using LorreVia.Mgr;
using UnityEngine;
using UnityEngine.Audio;

namespace DistortionMission
{
    using System.Collections.Generic;
    using LorreVia.ResourceMgr;

    public class AudioManager : ManagerBase<AudioManager, BaseAudioAttribute>
    {
        Dictionary<string, AudioSource> audioDic;

        public AudioMixer mixer;

        public override void Init()
        {
            audioDic = new Dictionary<string, AudioSource>();

            mixer = BResources.Load<AudioMixer>("Audio/AudioMixer");


        }

        /// <summary>
        /// Forwards to AudioMixer.SetFloat, so groupName must be the name of an exposed mixer
        /// parameter.
        /// </summary>
        public void setMixer(string groupName, float newValue)
        {
            mixer.SetFloat(groupName, newValue);
        }
        private int storyAudioIndex;
        private List<string>  audioList = new List<string>();

        private void initAudio(string audioName, AudioClip audioClip, bool isPlayLoop, float initVolume, AudioMixerGroup mixerGroup)
        {
            // The new object is parented under the UIRoot object, which must exist in the scene
            // when a sound is first played.
            GameObject go = new GameObject(audioName);
            Transform trans = GameObject.Find("UIRoot").transform;
            go.transform.SetParent(trans);
            var audioSource = go.AddComponent<AudioSource>();
            audioSource.clip = audioClip;
            audioSource.loop = isPlayLoop;
            audioSource.volume = initVolume;
            audioSource.outputAudioMixerGroup = mixerGroup;
            // Dictionary.Add throws on a duplicate name, and playAudio avoids that by calling this
            // only when the name is not cached yet.
            audioDic.Add(audioName, audioSource);
        }

        public void playAudio(string audioName)
        {
            // Each call resolves the attribute metadata first, and an unknown name logs an error
            // and returns before the cache is touched.
            ClassData classData = this.GetClassData(audioName);
            if (classData == null)
            {
                BDebug.LogError("无此音频：" + audioName);
                return;
            }
            if (audioDic.ContainsKey(audioName))
            {
                if (!audioDic[audioName].isPlaying)
                {
                    audioDic[audioName].Play();
                }

            }
            else
            {
                BaseAudioAttribute attribute = classData.Attribute as BaseAudioAttribute;
                AudioClip audioClip = BResources.Load<AudioClip>(attribute.audioClipAssetPath);
                // Takes the first group whose path matches the attribute's groupName, such as SFX
                // for SLIDE1.
                AudioMixerGroup group = this.mixer.FindMatchingGroups(attribute.groupName)[0];
                this.initAudio(attribute.audioName, audioClip, attribute.isPlayLoop, attribute.initVolume, group);
                // The cache is read under the requested name but filled under attribute.audioName,
                // so the two must match, as they do for SLIDE1.
                if (!audioDic[audioName].isPlaying)
                {
                    audioDic[audioName].Play();
                }
            }
        }
        public void stopAudio(string audioName)
        {
            ClassData classData = this.GetClassData(audioName);
            if (classData == null)
            {
                BDebug.LogError("无此音频：" + audioName);
            }
            if (audioDic.ContainsKey(audioName))
            {
                if (audioDic[audioName].isPlaying)
                {
                    audioDic[audioName].Stop();
                }

            }

        }

        public void startStory(List<string > audioList )
        {
            storyAudioIndex = 0;
            this.audioList = audioList;
            // Each callback run wraps the index back to 0 once it reaches the list length, plays
            // that entry and then advances. With names A and B it plays A, B, A, B. The callback
            // reads the list passed in here, not the field.
            UnityUtils.AudioInvokeUtil(() => {
                       if (storyAudioIndex>= audioList .Count)
                       {
                storyAudioIndex = 0;
                    }
                    playAudio(audioList[storyAudioIndex]);
                    storyAudioIndex++;

            }, 300f);
            
        }

        public void stopStory()
        {
            for (int i = 0; i < audioList .Count; i++)
            {
                stopAudio(audioList[i]);
            }       
             UnityUtils.stopAudioInvoke();
             audioList = new List<string>();

        }
        

    }

}
