/*
 * Plain data holder for a decision: a map name, include and exclude strings, condition lists,
 * effect and description lists, go-conditions with their events, and is-lists; it has no
 * behaviour.
 */
using System.Collections.Generic;

namespace DistortionMission
{
    public class DecisionEntity
    {
        public string mapName { get; set; }
        public string include { get; set; }
        public string exclude { get; set; }

        public List<string> effectCon { get; set; }
        public List<List<string>> effect { get; set; }
        public List<List<string>> addDyc { get; set; }
        public List<string> goCon { get; set; }
        public List<List<string>> goEvt { get; set; }


        public List<string> isTtile { get; set; }
        public List<string> isDesc { get; set; }
        public List<string> isEffect { get; set; }
        public List<string> isDecision { get; set; }
        public List<string> isAddDyc { get; set; }
    }
}
