/*
 * Drives a story as a chain of events and decisions read from its two JSON configs.
 * initAndChangeStory loads them and enters the start event, and getCurDecisionIdList filters the
 * current event's decisions by condition. chooseDecision runs a chosen decision's effects, queues
 * extra descriptions, moves on and refreshes the story window. gotoEvent turns queued texts plus
 * the event's own text into willShowTitle and willShowDesc, and spfEvtId with isInDecision lets an
 * effect redirect the jump.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using LorreVia.Mgr;
using LorreVia.UFlux;

namespace DistortionMission
{
    /// <summary>
    /// 事件manager：剧情的事件、决策与效果。事件和决策读自配置&lt;剧情名&gt;_Event与&lt;剧情名&gt;_Decision
    /// </summary>
    public class EventManager : ManagerBase<EventManager, EventEffectAttribute>
    {
        /// <summary>
        /// One effect instance per effect id, created on first use and reused afterwards, so an
        /// effect object keeps whatever state it holds across calls.
        /// </summary>
        private readonly Dictionary<int, IEventEffect> effectMap = new Dictionary<int, IEventEffect>();

        /// <summary>
        /// 当前城市
        /// </summary>
        public int curCity;
        public string curStory;
        public string curEventId;
        public string willShowTitle = "";
        public string willShowDesc = "";
        /// <summary>
        /// Texts queued by decisions; gotoEvent puts them before the next event's own description
        /// and then empties the list.
        /// </summary>
        private readonly List<string> willShowDynDescList = new List<string>();

        /// <summary>
        /// initAndChangeStory replaces all eighteen of these pre- and post-attack lists with new
        /// empty lists, so nothing carries over between stories.
        /// </summary>
        public List<string> preAtkConRod1 = new List<string>();
        public List<string> preAtkConRod2 = new List<string>();
        public List<string> preAtkConRod3 = new List<string>();
        public List<List<string>> preAtkEftRod1 = new List<List<string>>();
        public List<List<string>> preAtkEftRod2 = new List<List<string>>();
        public List<List<string>> preAtkEftRod3 = new List<List<string>>();
        public List<List<string>> preAtkDycRod1 = new List<List<string>>();
        public List<List<string>> preAtkDycRod2 = new List<List<string>>();
        public List<List<string>> preAtkDycRod3 = new List<List<string>>();
        public List<string> postAtkConRod1 = new List<string>();
        public List<string> postAtkConRod2 = new List<string>();
        public List<string> postAtkConRod3 = new List<string>();
        public List<List<string>> postAtkEftRod1 = new List<List<string>>();
        public List<List<string>> postAtkEftRod2 = new List<List<string>>();
        public List<List<string>> postAtkEftRod3 = new List<List<string>>();
        public List<List<string>> postAtkDycRod1 = new List<List<string>>();
        public List<List<string>> postAtkDycRod2 = new List<List<string>>();
        public List<List<string>> postAtkDycRod3 = new List<List<string>>();

        /// <summary>
        /// 通关结束事件，"-1"为没有
        /// </summary>
        public string cleEndEvtId = "-1";

        private JsonData eventConfig;
        private JsonData decisionConfig;
        /// <summary>
        /// 决策执行中指定的跳转事件
        /// </summary>
        private string spfEvtId;
        /// <summary>
        /// True only while chooseDecision runs effects; gotoSpfEvtWithOutCurEvt checks it to choose
        /// between recording spfEvtId and jumping at once.
        /// </summary>
        private bool isInDecision;

        public IEventEffect getEffect(int effectId)
        {
            if (!effectMap.TryGetValue(effectId, out var effect))
            {
                effect = (IEventEffect)System.Activator.CreateInstance(this.GetClassData(effectId).Type);
                effectMap.Add(effectId, effect);
            }
            return effect;
        }

        /// <summary>
        /// 载入剧情并进入开始事件
        /// </summary>
        public void initAndChangeStory(string storyName)
        {
            curStory = storyName;
            // Configs are looked up by name, e.g. story "Story1" reads "Story1_Event" and
            // "Story1_Decision"; a missing name throws from the dictionary lookup in getConfig.
            eventConfig = JsonRelatedManager.Inst.getConfig(storyName + "_Event");
            decisionConfig = JsonRelatedManager.Inst.getConfig(storyName + "_Decision");
            cleEndEvtId = eventConfig["cleEndEvt"].ToString();
            preAtkConRod1 = new List<string>(); preAtkConRod2 = new List<string>(); preAtkConRod3 = new List<string>();
            preAtkEftRod1 = new List<List<string>>(); preAtkEftRod2 = new List<List<string>>(); preAtkEftRod3 = new List<List<string>>();
            preAtkDycRod1 = new List<List<string>>(); preAtkDycRod2 = new List<List<string>>(); preAtkDycRod3 = new List<List<string>>();
            postAtkConRod1 = new List<string>(); postAtkConRod2 = new List<string>(); postAtkConRod3 = new List<string>();
            postAtkEftRod1 = new List<List<string>>(); postAtkEftRod2 = new List<List<string>>(); postAtkEftRod3 = new List<List<string>>();
            postAtkDycRod1 = new List<List<string>>(); postAtkDycRod2 = new List<List<string>>(); postAtkDycRod3 = new List<List<string>>();
            willShowDynDescList.Clear();
            gotoEvent(eventConfig["start"].ToString());
        }

        public void addWillShowDynDesc(string descId)
        {
            willShowDynDescList.Add(JsonRelatedManager.Inst.getAString(descId));
        }

        /// <summary>
        /// 当前事件中可显示的决策：include成立且exclude不成立
        /// </summary>
        public List<string> getCurDecisionIdList()
        {
            var idList = new List<string>();
            JsonData decisions = eventConfig["event"][curEventId]["decision"];
            for (int i = 0; i < decisions.Count; i++)
            {
                DecisionEntity decision = getDecision(decisions[i].ToString());
                // Example: include true with exclude "" shows the decision, while include true
                // with exclude true hides it. Exclude is evaluated only when it is non-empty.
                if (StringToLogic.getConResult(decision.include) && (string.IsNullOrEmpty(decision.exclude) || !StringToLogic.getConResult(decision.exclude)))
                {
                    idList.Add(decisions[i].ToString());
                }
            }
            return idList;
        }

        public DecisionEntity getDecision(string decisionId)
        {
            // Round-trips the JSON so LitJson maps it onto a new DecisionEntity on each call;
            // edits to the returned object don't change the config.
            return JsonMapper.ToObject<DecisionEntity>(decisionConfig[decisionId].ToJson());
        }

        /// <summary>
        /// 选择决策：执行条件成立的效果和描述，再去第一个条件成立的事件，刷新剧情窗口
        /// </summary>
        public void chooseDecision(string decisionId)
        {
            DecisionEntity decision = getDecision(decisionId);
            spfEvtId = null;
            isInDecision = true;
            // effectCon, effect and addDyc are parallel by index: when condition i holds, effect
            // list i runs and description ids i, skipping empty ones, are queued.
            for (int i = 0; i < decision.effectCon.Count; i++)
            {
                if (StringToLogic.getConResult(decision.effectCon[i]))
                {
                    StringToOperation.executeEffectStringList(decision.effect[i]);
                    foreach (var descId in decision.addDyc[i].Where(d => d != ""))
                    {
                        addWillShowDynDesc(descId);
                    }
                }
            }
            isInDecision = false;
            // A jump recorded during the effects wins. Otherwise the first goCon that holds picks
            // from its goEvt entry, and later conditions are not checked.
            string nextEventId = spfEvtId;
            for (int i = 0; nextEventId == null && i < decision.goCon.Count; i++)
            {
                if (StringToLogic.getConResult(decision.goCon[i]))
                {
                    nextEventId = pickEvent(decision.goEvt[i]);
                }
            }
            // With no jump the current event stays and the queued texts wait for the next
            // gotoEvent, but the window is still refreshed.
            if (nextEventId != null)
            {
                gotoEvent(nextEventId);
            }
            UIManager.Inst.SendMessage(WindowEnum.StoryWindow, new EventMessage(true));
        }

        /// <summary>
        /// 跳到指定事件，不再走当前决策的跳转
        /// </summary>
        public void gotoSpfEvtWithOutCurEvt(string evtId)
        {
            // During effects this only records the target, so chooseDecision applies it after all
            // effects have run and skips its own goCon jumps.
            if (isInDecision)
            {
                spfEvtId = evtId;
            }
            else
            {
                gotoEvent(evtId);
            }
        }

        /// <summary>
        /// 事件写作"id:权重"，多个时按权重随机
        /// </summary>
        private string pickEvent(List<string> goEvt)
        {
            // Example: ["12:3", "15"] gives ids ["12", "15"] and weights ["3", "1"], because an
            // entry without a colon counts as weight 1. A single entry returns its id without a
            // random draw.
            var idList = goEvt.Select(e => e.Split(':')[0]).ToList();
            var weightList = goEvt.Select(e => e.Contains(":") ? e.Split(':')[1] : "1").ToList();
            return idList.Count == 1 ? idList[0] : RandomTools.getRandomEventIdByWeight(idList, weightList);
        }

        private void gotoEvent(string evtId)
        {
            curEventId = evtId;
            JsonData evt = eventConfig["event"][evtId];
            willShowTitle = JsonRelatedManager.Inst.getAString(evt["title"].ToString());
            // The event description goes after the queued texts, e.g. queued "A" and event text
            // "B" give "A\nB"; the queue is then emptied.
            willShowDynDescList.Add(JsonRelatedManager.Inst.getAString(evt["desc"].ToString()));
            willShowDesc = string.Join("\n", willShowDynDescList);
            willShowDynDescList.Clear();
        }
    }
}
