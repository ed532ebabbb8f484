/*
 * Loads every listed JSON config at Init into a name-keyed map, then serves raw configs, the
 * attribute table and translated text. Text lookup picks a language from the saved setting, falls
 * back to the device region, and returns the id itself when a text is missing.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LitJson;
using LorreVia.Mgr;
using LorreVia.ResourceMgr;
using UnityEngine;

namespace DistortionMission
{
    /// <summary>
    /// 配置文件manager：载入ConfigFilePath中的所有配置，提供配置与多语言文本
    /// </summary>
    public class JsonRelatedManager : ManagerBase<JsonRelatedManager, JsonRelatedAttribute>
    {
        /// <summary>
        /// 配置文件名（不含路径）到内容
        /// </summary>
        private readonly Dictionary<string, JsonData> configMap = new Dictionary<string, JsonData>();

        public JsonData basicConfig;

        /// <summary>
        /// 属性克制表：[攻击方类型][受击方类型]
        /// </summary>
        public List<List<float>> atrResTbl = new List<List<float>>();

        public override void Init()
        {
            foreach (var path in ConfigFilePath.configFilePathList)
            {
                // Keyed by file name only, e.g. a path ending in "/Basic_Config" is stored as
                // "Basic_Config"; when two paths share a file name, the later one is kept.
                configMap[Path.GetFileName(path)] = JsonMapper.ToObject(BResources.Load<TextAsset>(path).text);
            }
            // Basic_Config must be among the loaded paths, since the dictionary indexer throws
            // otherwise.
            basicConfig = configMap["Basic_Config"];
            JsonData table = basicConfig["atrResTbl"];
            for (int i = 0; i < table.Count; i++)
            {
                var row = new List<float>();
                for (int j = 0; j < table[i].Count; j++)
                {
                    // Parsed with the invariant culture, so "1.5" reads the same whatever the
                    // device's number format.
                    row.Add(float.Parse(table[i][j].ToString(), CultureInfo.InvariantCulture));
                }
                atrResTbl.Add(row);
            }
        }

        public JsonData getConfig(string fileName)
        {
            return configMap[fileName];
        }

        /// <summary>
        /// 剧情语言文件中的文本
        /// </summary>
        public string getAString(string id)
        {
            // Every "_Language" file except Basic_Language is searched; the first one enumerated
            // that has the id supplies the text.
            foreach (var config in configMap)
            {
                if (config.Key.EndsWith("_Language") && config.Key != "Basic_Language" && config.Value.ContainsKey(id))
                {
                    return getText(config.Value, id, getCurLanguageKey());
                }
            }
            // A missing id is logged and returned unchanged, so the id shows in the UI instead of
            // an exception being thrown.
            BDebug.LogError("无此文本：" + id);
            return id;
        }

        public string getAStringByBasicConfig(string id)
        {
            return getText(configMap["Basic_Language"], id, getCurLanguageKey());
        }

        public string getAStringByBasicConfigByRegionLan(string id)
        {
            return getText(configMap["Basic_Language"], id, getRegionLanguageKey());
        }

        private string getText(JsonData language, string id, string languageKey)
        {
            if (!language.ContainsKey(id))
            {
                BDebug.LogError("无此文本：" + id);
                return id;
            }
            return language[id][languageKey].ToString();
        }

        public List<string> getLanguageKeyList()
        {
            return getLanguageField("key");
        }

        public List<string> getLanguageNameList()
        {
            return getLanguageField("name");
        }

        public int getCurLanguageIndex()
        {
            // Returns -1 when the current key is not in the configured list.
            return getLanguageKeyList().IndexOf(getCurLanguageKey());
        }

        private List<string> getLanguageField(string field)
        {
            var list = new List<string>();
            JsonData languages = basicConfig["language"];
            for (int i = 0; i < languages.Count; i++)
            {
                list.Add(languages[i][field].ToString());
            }
            return list;
        }

        /// <summary>
        /// GameSetting的curLan，未设置时用地区的语言
        /// </summary>
        private string getCurLanguageKey()
        {
            string curLan = ValueManager.Inst.getValueDataField(ValueDataEnum.GameSetting).getValue("curLan").singleResult;
            // An unset or unknown curLan, e.g. an empty value, falls back to the region language.
            return getLanguageKeyList().Contains(curLan) ? curLan : getRegionLanguageKey();
        }

        /// <summary>
        /// 地区对应的语言，没有对应时用region为空的语言
        /// </summary>
        private string getRegionLanguageKey()
        {
            JsonData languages = basicConfig["language"];
            string key = null;
            for (int i = 0; i < languages.Count; i++)
            {
                string region = languages[i]["region"].ToString();
                // An exact region match returns at once. Otherwise the last entry with an empty
                // region is used, and null is returned when there is none.
                if (region == RegionInfo.CurrentRegion.Name)
                {
                    return languages[i]["key"].ToString();
                }
                if (region == "")
                {
                    key = languages[i]["key"].ToString();
                }
            }
            return key;
        }

        public List<string> getStoryPassList(int storyIndex)
        {
            // The JSON round-trip yields a new list, so callers can change it without touching
            // basicConfig.
            return JsonMapper.ToObject<List<string>>(basicConfig["story"][storyIndex]["pass"].ToJson());
        }

        public List<string> getStoryMonsterList(int storyIndex)
        {
            return JsonMapper.ToObject<List<string>>(basicConfig["story"][storyIndex]["monster"].ToJson());
        }

        public string getStoryName(string storyIndex)
        {
            // storyIndex is a decimal string; int.Parse throws on anything else.
            return getAStringByBasicConfig(basicConfig["story"][int.Parse(storyIndex)]["showName"].ToString());
        }

        public bool isNeedApkUpdate()
        {
            // Any difference counts, not just a newer config version: "1.2" against "1.3" is true
            // either way round.
            return basicConfig["apkVersion"].ToString() != Application.version;
        }
    }
}
