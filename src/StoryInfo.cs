/*
 * Holds one record of story and battle values as string properties and exposes each of them by
 * name through getValue and setValue. Both accessors walk the same chain of case-sensitive string
 * comparisons and act on the first name that matches. A name that matches nothing yields an empty
 * result flagged numberString on read, and causes no change on write. The two list members,
 * permProps and permSkills, are written through a separate list overload of setValue and are
 * handed out as copies on read. Numbers and flags are kept as text, and nothing here parses or
 * checks them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DistortionMission;

namespace DistortionMission
{
    /// <summary>
    /// The attribute pairs this class with ValueDataEnum.StoryInfo and
    /// AssignMethodEnum.configFileAssign. Nothing inside the class reads it, so its effect lies
    /// with code that inspects the attribute; keep it on the class through renames and moves.
    /// </summary>
    [ValueData(ValueDataEnum.StoryInfo, AssignMethodEnum.configFileAssign, "")]
    public class StoryInfo : BasicValueData
    {





        /// <summary>
        /// STG starts as the text "0". Like every numeric-looking value here it is stored and
        /// returned as text, and nothing in this class parses it, so a non-numeric value set
        /// through setValue is kept exactly as given.
        /// </summary>
        public string STG { get; set; } = "0";

        /// <summary>
        /// GPQ has no initializer and is null on a fresh instance. getValue("GPQ") then returns a
        /// result with a null string and the pureString flag, which differs from the unknown-name
        /// result only in that flag.
        /// </summary>
        public string GPQ { get; set; }


        /// <summary>
        /// Starts as an empty list so the copy made in getValue works on a fresh instance. The list
        /// overload of setValue replaces this reference with the caller's own list rather than
        /// copying it, so later changes the caller makes to that list show up here.
        /// </summary>
        public List<string> permProps { get; set; } = new List<string>();

        /// <summary>
        /// First of ten numbered untEvt groups, each a trio of the ShowText member, the value
        /// itself and an isUntEvtNShow flag. ShowText and the value have no default and read back
        /// as null until set.
        /// </summary>
        public string untEvt1ShowText { get; set; }
        public string untEvt1 { get; set; }

        /// <summary>
        /// The flag is the text "false", not a bool. Writes store any string verbatim, so "False",
        /// "true" or null all pass through unchanged, and any comparison against it has to be done
        /// on text.
        /// </summary>
        public string isUntEvt1Show { get; set; } = "false";

        /// <summary>
        /// Groups 2 through 9 differ from group 1 only in the number in their names, and each has
        /// its own three branches in getValue and in the string setValue.
        /// </summary>
        public string untEvt2ShowText { get; set; }
        public string untEvt2 { get; set; }

        public string isUntEvt2Show { get; set; } = "false";

        public string untEvt3ShowText { get; set; }
        public string untEvt3 { get; set; }

        public string isUntEvt3Show { get; set; } = "false";

        public string untEvt4ShowText { get; set; }
        public string untEvt4 { get; set; }

        public string isUntEvt4Show { get; set; } = "false";

        public string untEvt5ShowText { get; set; }
        public string untEvt5 { get; set; }

        public string isUntEvt5Show { get; set; } = "false";

        public string untEvt6ShowText { get; set; }
        public string untEvt6 { get; set; }

        public string isUntEvt6Show { get; set; } = "false";

        public string untEvt7ShowText { get; set; }
        public string untEvt7 { get; set; }

        public string isUntEvt7Show { get; set; } = "false";

        public string untEvt8ShowText { get; set; }
        public string untEvt8 { get; set; }

        public string isUntEvt8Show { get; set; } = "false";

        public string untEvt9ShowText { get; set; }
        public string untEvt9 { get; set; }

        public string isUntEvt9Show { get; set; } = "false";

        /// <summary>
        /// Group 10 is the last untEvt group. The numbering exists only in the names, so an
        /// eleventh group needs a new property trio plus matching branches in getValue and the
        /// string setValue; without them it reads as unknown and its writes are ignored.
        /// </summary>
        public string untEvt10ShowText { get; set; }
        public string untEvt10 { get; set; }

        public string isUntEvt10Show { get; set; } = "false";

        /// <summary>
        /// The GloCtl groups repeat the untEvt shape: ten numbered trios with null text and value
        /// by default and a "false" text flag. Each member is reachable only by its exact name.
        /// </summary>
        public string GloCtl1ShowText { get; set; }
        public string GloCtl1 { get; set; }

        public string isGloCtl1Show { get; set; } = "false";

        public string GloCtl2ShowText { get; set; }
        public string GloCtl2 { get; set; }

        public string isGloCtl2Show { get; set; } = "false";

        public string GloCtl3ShowText { get; set; }
        public string GloCtl3 { get; set; }

        public string isGloCtl3Show { get; set; } = "false";

        public string GloCtl4ShowText { get; set; }
        public string GloCtl4 { get; set; }

        public string isGloCtl4Show { get; set; } = "false";

        public string GloCtl5ShowText { get; set; }
        public string GloCtl5 { get; set; }

        public string isGloCtl5Show { get; set; } = "false";

        public string GloCtl6ShowText { get; set; }
        public string GloCtl6 { get; set; }

        public string isGloCtl6Show { get; set; } = "false";

        public string GloCtl7ShowText { get; set; }
        public string GloCtl7 { get; set; }

        public string isGloCtl7Show { get; set; } = "false";

        public string GloCtl8ShowText { get; set; }
        public string GloCtl8 { get; set; }

        public string isGloCtl8Show { get; set; } = "false";

        public string GloCtl9ShowText { get; set; }
        public string GloCtl9 { get; set; }

        public string isGloCtl9Show { get; set; } = "false";

        /// <summary>
        /// Group 10 closes the GloCtl set. getValue checks these names just before permProps and
        /// permSkills, while the string setValue goes straight from isGloCtl10Show to OStoSta.
        /// </summary>
        public string GloCtl10ShowText { get; set; }
        public string GloCtl10 { get; set; }

        public string isGloCtl10Show { get; set; } = "false";

        /// <summary>
        /// Starts empty. Reading it through getValue and replacing it through the list setValue
        /// both log its element count before doing their work.
        /// </summary>
        public List<string> permSkills { get; set; } = new List<string>();

        /// <summary>
        /// Each O-prefixed member has an E-prefixed counterpart that is kept independently. No
        /// method here copies or links the two sides, so writing one name never changes its
        /// partner.
        /// </summary>
        public string OStoSta { get; set; } = "0";
        public string EStoSta { get; set; } = "0";
        /// <summary>
        /// OPrint is the only member whose default is negative, the text "-1". It is declared here
        /// but checked after OType in both accessors; that changes only how many comparisons a
        /// lookup takes, since each name can match at most one branch.
        /// </summary>
        public string OPrint { get; set; } = "-1";
        /// <summary>
        /// The three EftTmp values start at "0" and have no E-side counterpart.
        /// </summary>
        public string EftTmp1 { get; set; } = "0";
        public string EftTmp2 { get; set; } = "0";
        public string EftTmp3 { get; set; } = "0";
        /// <summary>
        /// Both hit values start at "2", unlike the "10" used by the stat values below.
        /// </summary>
        public string OHitCls { get; set; } = "2";
        public string EHitCls { get; set; } = "2";
        /// <summary>
        /// OName and EName default to fixed literal texts that differ between the sides. They come
        /// back with the same pureString flag as the numeric members, so the flag does not tell
        /// names from numbers.
        /// </summary>
        public string OName { get; set; } = "我方";
        public string OType { get; set; } = "2";
        /// <summary>
        /// The current O stat values all start at "10", so on a fresh instance each current value
        /// equals its upper-limit value. Nothing here keeps OStrHp at or below OStrHpUpLmt after
        /// writes; setting OStrHp to "15" is stored as is.
        /// </summary>
        public string OStrHpUpLmt{ get; set; } = "10";
        public string OSanHpUpLmt{ get; set; } = "10";
        public string OStrHp{ get; set; } = "10";
        public string OSanHp{ get; set; } = "10";
        public string OStrAtk{ get; set; } = "10";
        public string OStrDen{ get; set; } = "10";
        public string OSanAtk{ get; set; } = "10";
        public string OSanDen{ get; set; } = "10";
        /// <summary>
        /// The PreCal set mirrors the O stats one for one and adds OBatStaPreCal and OTypePreCal.
        /// All of them start at "10", including OTypePreCal, while OType starts at "2".
        /// </summary>
        public string OBatStaPreCal { get; set; } = "10";
        public string OTypePreCal { get; set; } = "10";
        public string OStrHpUpLmtPreCal { get; set; } = "10";
        public string OSanHpUpLmtPreCal { get; set; } = "10";
        public string OStrHpPreCal { get; set; } = "10";
        public string OSanHpPreCal { get; set; } = "10";
        public string OStrAtkPreCal { get; set; } = "10";
        public string OStrDenPreCal { get; set; } = "10";
        public string OSanAtkPreCal { get; set; } = "10";
        public string OSanDenPreCal { get; set; } = "10";

        /// <summary>
        /// On the O side every Var member, including the two VarCal members, starts at "0".
        /// </summary>
        public string OBatStaVar { get; set; } = "0";
        public string OTypeVar { get; set; } = "0";
        public string OStrHpUpLmtVar { get; set; } = "0";
        public string OSanHpUpLmtVar { get; set; } = "0";
        /// <summary>
        /// The two VarCal members sit between the upper-limit Var values and the per-stat Var
        /// values. They are read and written under their own names, separately from OStrHpVar and
        /// OSanHpVar.
        /// </summary>
        public string OStrHpVarCal { get; set; } = "0";
        public string OSanHpVarCal { get; set; } = "0";

        public string OStrHpVar { get; set; } = "0";
        public string OSanHpVar{ get; set; } = "0";
        public string OStrAtkVar{ get; set; } = "0";
        public string OStrDenVar{ get; set; } = "0";
        public string OSanAtkVar{ get; set; } = "0";
        public string OSanDenVar{ get; set; } = "0";
        /// <summary>
        /// OBatSta starts at "0". It is the last O member checked in both accessors, just before
        /// the E members.
        /// </summary>
        public string OBatSta { get; set; } = "0";


        /// <summary>
        /// The E block repeats the O layout name for name, with E in place of O. A name typed with
        /// the wrong prefix therefore addresses the other side rather than failing.
        /// </summary>
        public string EName { get; set; } = "敌方";
        public string EType { get; set; } = "2";
        public string EStrHpUpLmt { get; set; } = "10";
        public string ESanHpUpLmt { get; set; } = "10";
        /// <summary>
        /// The E current values start at "10", like their upper limits, matching the O side.
        /// </summary>
        public string EStrHp { get; set; } = "10";
        public string ESanHp { get; set; } = "10";
        public string EStrAtk { get; set; } = "10";
        public string EStrDen { get; set; } = "10";
        public string ESanAtk { get; set; } = "10";
        public string ESanDen { get; set; } = "10";
        /// <summary>
        /// On the E side some PreCal defaults differ from the O side: EBatStaPreCal starts at "0"
        /// and ETypePreCal at "2", where their O counterparts start at "10".
        /// </summary>
        public string EBatStaPreCal { get; set; } = "0";
        public string ETypePreCal { get; set; } = "2";
        public string EStrHpUpLmtPreCal { get; set; } = "10";
        public string ESanHpUpLmtPreCal { get; set; } = "10";
        public string EStrHpPreCal { get; set; } = "10";
        public string ESanHpPreCal { get; set; } = "10";
        public string EStrAtkPreCal { get; set; } = "10";
        public string EStrDenPreCal { get; set; } = "10";
        public string ESanAtkPreCal { get; set; } = "10";
        public string ESanDenPreCal { get; set; } = "10";
        public string EBatStaVar { get; set; } = "0";
        /// <summary>
        /// ETypeVar starts at "2", whereas OTypeVar and the other Var members start at "0".
        /// </summary>
        public string ETypeVar { get; set; } = "2";
        public string EStrHpUpLmtVar { get; set; } = "0";
        public string ESanHpUpLmtVar { get; set; } = "0";        
        public string EStrHpVarCal { get; set; } = "0";
        public string ESanHpVarCal { get; set; } = "0";
        public string EStrHpVar { get; set; } = "0";
        public string ESanHpVar { get; set; } = "0";
        public string EStrAtkVar { get; set; } = "0";
        public string EStrDenVar { get; set; } = "0";
        public string ESanAtkVar { get; set; } = "0";
        public string ESanDenVar { get; set; } = "0";
        public string EBatSta { get; set; } = "0";

        /// <summary>
        /// The Cle values carry neither side prefix, and all four start at "0". They are the last
        /// names checked by getValue and by the string setValue, so reading or writing them runs
        /// the whole chain of comparisons before a match.
        /// </summary>
        public string CleStrPro { get; set; } = "0";
        public string CleSanPro { get; set; } = "0";
        public string CleStrProVar { get; set; } = "0";
        public string CleSanProVar { get; set; } = "0";



        /// <summary>
        /// Property initializers run before this body, so every default above is already in place
        /// when construction finishes.
        /// </summary>
        public StoryInfo()
        {

        }
        public override void initValue()
        {

        }

        /// <summary>
        /// Walks a chain of ordinal, case-sensitive Equals checks and returns at the first match.
        /// Scalars come back in the first argument with null in the second and the pureString flag,
        /// while the two lists come back as copies in the second argument. For example, on a fresh
        /// instance getValue("OStrHp") yields ("10", null, pureString).
        /// </summary>
        public override ValueDataResult getValue(string propertyName)
        {
            // propertyName must not be null: calling Equals on a null reference throws
            // NullReferenceException at this first check, before any branch is tried.
            if (propertyName.Equals("STG"))
            {
                // The stored string goes straight into the result, so on a fresh instance this
                // carries the text "0".
                return new ValueDataResult(STG, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GPQ"))
            {
                return new ValueDataResult(GPQ, null, ValueDataResultTypeEnum.pureString);
            }


            // untEvt reads come in trios per group. A name such as "untEvt1" is matched exactly,
            // so "untEvt01" or "UntEvt1" falls through to the unknown-name result.
            if (propertyName.Equals("untEvt1ShowText"))
            {
                return new ValueDataResult(untEvt1ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt1"))
            {
                return new ValueDataResult(untEvt1, null, ValueDataResultTypeEnum.pureString);
            }

            // On a fresh instance the flag comes back as the text "false", tagged pureString like
            // the rest, so the caller receives text rather than a bool.
            if (propertyName.Equals("isUntEvt1Show"))
            {
                return new ValueDataResult(isUntEvt1Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt2ShowText"))
            {
                return new ValueDataResult(untEvt2ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt2"))
            {
                return new ValueDataResult(untEvt2, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isUntEvt2Show"))
            {
                return new ValueDataResult(isUntEvt2Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt3ShowText"))
            {
                return new ValueDataResult(untEvt3ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt3"))
            {
                return new ValueDataResult(untEvt3, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isUntEvt3Show"))
            {
                return new ValueDataResult(isUntEvt3Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt4ShowText"))
            {
                return new ValueDataResult(untEvt4ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt4"))
            {
                return new ValueDataResult(untEvt4, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isUntEvt4Show"))
            {
                return new ValueDataResult(isUntEvt4Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt5ShowText"))
            {
                return new ValueDataResult(untEvt5ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt5"))
            {
                return new ValueDataResult(untEvt5, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isUntEvt5Show"))
            {
                return new ValueDataResult(isUntEvt5Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt6ShowText"))
            {
                return new ValueDataResult(untEvt6ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt6"))
            {
                return new ValueDataResult(untEvt6, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isUntEvt6Show"))
            {
                return new ValueDataResult(isUntEvt6Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt7ShowText"))
            {
                return new ValueDataResult(untEvt7ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt7"))
            {
                return new ValueDataResult(untEvt7, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isUntEvt7Show"))
            {
                return new ValueDataResult(isUntEvt7Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt8ShowText"))
            {
                return new ValueDataResult(untEvt8ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt8"))
            {
                return new ValueDataResult(untEvt8, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isUntEvt8Show"))
            {
                return new ValueDataResult(isUntEvt8Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt9ShowText"))
            {
                return new ValueDataResult(untEvt9ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt9"))
            {
                return new ValueDataResult(untEvt9, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isUntEvt9Show"))
            {
                return new ValueDataResult(isUntEvt9Show, null, ValueDataResultTypeEnum.pureString);
            }

            // Names are compared in full, so "untEvt10" never matches the "untEvt1" branch even
            // though it begins with the same characters.
            if (propertyName.Equals("untEvt10ShowText"))
            {
                return new ValueDataResult(untEvt10ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("untEvt10"))
            {
                return new ValueDataResult(untEvt10, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isUntEvt10Show"))
            {
                return new ValueDataResult(isUntEvt10Show, null, ValueDataResultTypeEnum.pureString);
            }

            // GloCtl reads follow the same trio order as the untEvt reads. Nothing is shared
            // between the two sets, so GloCtl1 and untEvt1 are separate storage.
            if (propertyName.Equals("GloCtl1ShowText"))
            {
                return new ValueDataResult(GloCtl1ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl1"))
            {
                return new ValueDataResult(GloCtl1, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isGloCtl1Show"))
            {
                return new ValueDataResult(isGloCtl1Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl2ShowText"))
            {
                return new ValueDataResult(GloCtl2ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl2"))
            {
                return new ValueDataResult(GloCtl2, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isGloCtl2Show"))
            {
                return new ValueDataResult(isGloCtl2Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl3ShowText"))
            {
                return new ValueDataResult(GloCtl3ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl3"))
            {
                return new ValueDataResult(GloCtl3, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isGloCtl3Show"))
            {
                return new ValueDataResult(isGloCtl3Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl4ShowText"))
            {
                return new ValueDataResult(GloCtl4ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl4"))
            {
                return new ValueDataResult(GloCtl4, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isGloCtl4Show"))
            {
                return new ValueDataResult(isGloCtl4Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl5ShowText"))
            {
                return new ValueDataResult(GloCtl5ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl5"))
            {
                return new ValueDataResult(GloCtl5, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isGloCtl5Show"))
            {
                return new ValueDataResult(isGloCtl5Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl6ShowText"))
            {
                return new ValueDataResult(GloCtl6ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl6"))
            {
                return new ValueDataResult(GloCtl6, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isGloCtl6Show"))
            {
                return new ValueDataResult(isGloCtl6Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl7ShowText"))
            {
                return new ValueDataResult(GloCtl7ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl7"))
            {
                return new ValueDataResult(GloCtl7, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isGloCtl7Show"))
            {
                return new ValueDataResult(isGloCtl7Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl8ShowText"))
            {
                return new ValueDataResult(GloCtl8ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl8"))
            {
                return new ValueDataResult(GloCtl8, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isGloCtl8Show"))
            {
                return new ValueDataResult(isGloCtl8Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl9ShowText"))
            {
                return new ValueDataResult(GloCtl9ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl9"))
            {
                return new ValueDataResult(GloCtl9, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isGloCtl9Show"))
            {
                return new ValueDataResult(isGloCtl9Show, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl10ShowText"))
            {
                return new ValueDataResult(GloCtl10ShowText, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("GloCtl10"))
            {
                return new ValueDataResult(GloCtl10, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("isGloCtl10Show"))
            {
                return new ValueDataResult(isGloCtl10Show, null, ValueDataResultTypeEnum.pureString);
            }

            // Hands out a fresh copy of permProps in the second argument, so a caller that adds to
            // or clears the returned list leaves the stored one unchanged. If the list setValue
            // stored null, the List constructor throws ArgumentNullException here.
            if (propertyName.Equals("permProps"))
            {
                return new ValueDataResult(null, new List<string>(permProps), ValueDataResultTypeEnum.pureString);
            }

            // Reading permSkills logs first and then copies. With three stored entries the message
            // ends in 3, and the caller receives a new three-element list.
            if (propertyName.Equals("permSkills"))
            {
                // The message is built from permSkills.Count. A null permSkills therefore throws
                // NullReferenceException on this line, before the copy is attempted.
                BDebug.Log("stroyinfo getvalue    "+ permSkills.Count);
                return new ValueDataResult(null, new List<string>(permSkills), ValueDataResultTypeEnum.pureString);
            }

            // The O and E scalar reads begin here. Their order differs slightly from the
            // declaration order, which changes nothing in the result because each name can match
            // only one branch.
            if (propertyName.Equals("OStoSta"))
            {
                return new ValueDataResult(OStoSta, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStoSta"))
            {
                return new ValueDataResult(EStoSta, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EftTmp1"))
            {
                return new ValueDataResult(EftTmp1, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EftTmp2"))
            {
                return new ValueDataResult(EftTmp2, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EftTmp3"))
            {
                return new ValueDataResult(EftTmp3, null, ValueDataResultTypeEnum.pureString);
            }

            // Both hit values read back as "2" on a fresh instance.
            if (propertyName.Equals("OHitCls"))
            {
                return new ValueDataResult(OHitCls, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EHitCls"))
            {
                return new ValueDataResult(EHitCls, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OName"))
            {
                return new ValueDataResult(OName, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OType"))
            {
                return new ValueDataResult(OType, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OPrint"))
            {
                return new ValueDataResult(OPrint, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OStrHpUpLmt"))
            {
                return new ValueDataResult(OStrHpUpLmt, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OSanHpUpLmt"))
            {
                return new ValueDataResult(OSanHpUpLmt, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OStrHp"))
            {
                return new ValueDataResult(OStrHp, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OSanHp"))
            {
                return new ValueDataResult(OSanHp, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OStrAtk"))
            {
                return new ValueDataResult(OStrAtk, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OStrDen"))
            {
                return new ValueDataResult(OStrDen, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OSanAtk"))
            {
                return new ValueDataResult(OSanAtk, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OSanDen"))
            {
                return new ValueDataResult(OSanDen, null, ValueDataResultTypeEnum.pureString);
            }

            // PreCal reads on the O side return their own stored text without consulting the
            // matching base stat. OStrHpPreCal and OStrHp can therefore hold different values, for
            // example "10" and "4".
            if (propertyName.Equals("OBatStaPreCal"))
            {
                return new ValueDataResult(OBatStaPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OTypePreCal"))
            {
                return new ValueDataResult(OTypePreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OStrHpUpLmtPreCal"))
            {
                return new ValueDataResult(OStrHpUpLmtPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OSanHpUpLmtPreCal"))
            {
                return new ValueDataResult(OSanHpUpLmtPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OStrHpPreCal"))
            {
                return new ValueDataResult(OStrHpPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OSanHpPreCal"))
            {
                return new ValueDataResult(OSanHpPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OStrAtkPreCal"))
            {
                return new ValueDataResult(OStrAtkPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OStrDenPreCal"))
            {
                return new ValueDataResult(OStrDenPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OSanAtkPreCal"))
            {
                return new ValueDataResult(OSanAtkPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OSanDenPreCal"))
            {
                return new ValueDataResult(OSanDenPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            // The Var reads return stored text only. No Var value is added to or combined with its
            // base value inside this class, so any arithmetic between OStrHp and OStrHpVar happens
            // outside it, if at all.
            if (propertyName.Equals("OBatStaVar"))
            {
                return new ValueDataResult(OBatStaVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OTypeVar"))
            {
                return new ValueDataResult(OTypeVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OStrHpUpLmtVar"))
            {
                return new ValueDataResult(OStrHpUpLmtVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OSanHpUpLmtVar"))
            {
                return new ValueDataResult(OSanHpUpLmtVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OStrHpVarCal"))
            {
                return new ValueDataResult(OStrHpVarCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OSanHpVarCal"))
            {
                return new ValueDataResult(OSanHpVarCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OStrHpVar"))
            {
                return new ValueDataResult(OStrHpVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OSanHpVar"))
            {
                return new ValueDataResult(OSanHpVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OStrAtkVar"))
            {
                return new ValueDataResult(OStrAtkVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OStrDenVar"))
            {
                return new ValueDataResult(OStrDenVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OSanAtkVar"))
            {
                return new ValueDataResult(OSanAtkVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("OSanDenVar"))
            {
                return new ValueDataResult(OSanDenVar, null, ValueDataResultTypeEnum.pureString);
            }

            // OBatSta is the last O read. A lookup for any E or Cle name has compared against
            // every O name before reaching its own branch.
            if (propertyName.Equals("OBatSta"))
            {
                return new ValueDataResult(OBatSta, null, ValueDataResultTypeEnum.pureString);
            }





            // The E reads start here and mirror the O reads. EName returns its literal default
            // text on a fresh instance.
            if (propertyName.Equals("EName"))
            {
                return new ValueDataResult(EName, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EType"))
            {
                return new ValueDataResult(EType, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStrHpUpLmt"))
            {
                return new ValueDataResult(EStrHpUpLmt, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ESanHpUpLmt"))
            {
                return new ValueDataResult(ESanHpUpLmt, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStrHp"))
            {
                return new ValueDataResult(EStrHp, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ESanHp"))
            {
                return new ValueDataResult(ESanHp, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStrAtk"))
            {
                return new ValueDataResult(EStrAtk, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStrDen"))
            {
                return new ValueDataResult(EStrDen, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ESanAtk"))
            {
                return new ValueDataResult(ESanAtk, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ESanDen"))
            {
                return new ValueDataResult(ESanDen, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EBatStaPreCal"))
            {
                return new ValueDataResult(EBatStaPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ETypePreCal"))
            {
                return new ValueDataResult(ETypePreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStrHpUpLmtPreCal"))
            {
                return new ValueDataResult(EStrHpUpLmtPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ESanHpUpLmtPreCal"))
            {
                return new ValueDataResult(ESanHpUpLmtPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStrHpPreCal"))
            {
                return new ValueDataResult(EStrHpPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ESanHpPreCal"))
            {
                return new ValueDataResult(ESanHpPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStrAtkPreCal"))
            {
                return new ValueDataResult(EStrAtkPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStrDenPreCal"))
            {
                return new ValueDataResult(EStrDenPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ESanAtkPreCal"))
            {
                return new ValueDataResult(ESanAtkPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ESanDenPreCal"))
            {
                return new ValueDataResult(ESanDenPreCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EBatStaVar"))
            {
                return new ValueDataResult(EBatStaVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ETypeVar"))
            {
                return new ValueDataResult(ETypeVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStrHpUpLmtVar"))
            {
                return new ValueDataResult(EStrHpUpLmtVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ESanHpUpLmtVar"))
            {
                return new ValueDataResult(ESanHpUpLmtVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStrHpVarCal"))
            {
                return new ValueDataResult(EStrHpVarCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ESanHpVarCal"))
            {
                return new ValueDataResult(ESanHpVarCal, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStrHpVar"))
            {
                return new ValueDataResult(EStrHpVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ESanHpVar"))
            {
                return new ValueDataResult(ESanHpVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStrAtkVar"))
            {
                return new ValueDataResult(EStrAtkVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("EStrDenVar"))
            {
                return new ValueDataResult(EStrDenVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ESanAtkVar"))
            {
                return new ValueDataResult(ESanAtkVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("ESanDenVar"))
            {
                return new ValueDataResult(ESanDenVar, null, ValueDataResultTypeEnum.pureString);
            }

            // EBatSta closes the E reads and is the last side-prefixed name in the chain.
            if (propertyName.Equals("EBatSta"))
            {
                return new ValueDataResult(EBatSta, null, ValueDataResultTypeEnum.pureString);
            }



            // CleStrPro and CleSanPro return their own text, separate from the Var pair below, so
            // reading CleStrPro never reflects a value written to CleStrProVar.
            if (propertyName.Equals("CleStrPro"))
            {
                return new ValueDataResult(CleStrPro, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("CleSanPro"))
            {
                return new ValueDataResult(CleSanPro, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("CleStrProVar"))
            {
                return new ValueDataResult(CleStrProVar, null, ValueDataResultTypeEnum.pureString);
            }

            if (propertyName.Equals("CleSanProVar"))
            {
                return new ValueDataResult(CleSanProVar, null, ValueDataResultTypeEnum.pureString);
            }
            // Any name that matched nothing lands here, including names that differ only in case,
            // such as "ostrhp". The result carries no string and no list and is flagged
            // numberString, the only place that flag appears, so a caller can tell an unknown name
            // from a known member holding null only by this flag.
            return new ValueDataResult(null, null, ValueDataResultTypeEnum.numberString);
        }

        /// <summary>
        /// Uses the same exact-name chain as getValue, but assigns and returns at the first match.
        /// newValue is stored verbatim with no parsing, trimming or null check. A name with no
        /// branch falls through to the end and changes nothing, with no error or log, so a
        /// misspelled name is silently ignored.
        /// </summary>
        public override void setValue(string propertyName, string newValue)
        {
            // As in getValue, a null propertyName throws here at the first Equals, before anything
            // is assigned.
            if (propertyName.Equals("STG"))
            {
                // After setValue("STG", "3"), getValue("STG") returns ("3", null, pureString).
                STG = newValue;
                return;
            }

            if (propertyName.Equals("GPQ"))
            {
                GPQ = newValue;
                return;
            }


            // Each branch returns right after assigning, so exactly one member changes per call
            // even though the chain continues below.
            if (propertyName.Equals("untEvt1ShowText"))
            {
                untEvt1ShowText=newValue;
                return;
            }

            if (propertyName.Equals("untEvt1"))
            {
                untEvt1=newValue;
                return;
            }

            if (propertyName.Equals("isUntEvt1Show"))
            {
                // The flag is replaced by whatever text arrives. setValue("isUntEvt1Show", "true")
                // makes the next read return "true", and a null newValue makes it return null
                // rather than the "false" default.
                isUntEvt1Show=newValue;
                return;
            }
            if (propertyName.Equals("untEvt2ShowText"))
            {
                untEvt2ShowText=newValue;
                return;
            }

            if (propertyName.Equals("untEvt2"))
            {
                untEvt2=newValue;
                return;
            }

            if (propertyName.Equals("isUntEvt2Show"))
            {
                isUntEvt2Show=newValue;
                return;
            }
            if (propertyName.Equals("untEvt3ShowText"))
            {
                untEvt3ShowText=newValue;
                return;
            }

            if (propertyName.Equals("untEvt3"))
            {
                untEvt3=newValue;
                return;
            }

            if (propertyName.Equals("isUntEvt3Show"))
            {
                isUntEvt3Show=newValue;
                return;
            }
            if (propertyName.Equals("untEvt4ShowText"))
            {
                untEvt4ShowText=newValue;
                return;
            }

            if (propertyName.Equals("untEvt4"))
            {
                untEvt4=newValue;
                return;
            }

            if (propertyName.Equals("isUntEvt4Show"))
            {
                isUntEvt4Show=newValue;
                return;
            }
            if (propertyName.Equals("untEvt5ShowText"))
            {
                untEvt5ShowText=newValue;
                return;
            }

            if (propertyName.Equals("untEvt5"))
            {
                untEvt5=newValue;
                return;
            }

            if (propertyName.Equals("isUntEvt5Show"))
            {
                isUntEvt5Show=newValue;
                return;
            }
            if (propertyName.Equals("untEvt6ShowText"))
            {
                untEvt6ShowText=newValue;
                return;
            }

            if (propertyName.Equals("untEvt6"))
            {
                untEvt6=newValue;
                return;
            }

            if (propertyName.Equals("isUntEvt6Show"))
            {
                isUntEvt6Show=newValue;
                return;
            }
            if (propertyName.Equals("untEvt7ShowText"))
            {
                untEvt7ShowText=newValue;
                return;
            }

            if (propertyName.Equals("untEvt7"))
            {
                untEvt7=newValue;
                return;
            }

            if (propertyName.Equals("isUntEvt7Show"))
            {
                isUntEvt7Show=newValue;
                return;
            }
            if (propertyName.Equals("untEvt8ShowText"))
            {
                untEvt8ShowText=newValue;
                return;
            }

            if (propertyName.Equals("untEvt8"))
            {
                untEvt8=newValue;
                return;
            }

            if (propertyName.Equals("isUntEvt8Show"))
            {
                isUntEvt8Show=newValue;
                return;
            }
            if (propertyName.Equals("untEvt9ShowText"))
            {
                untEvt9ShowText=newValue;
                return;
            }

            if (propertyName.Equals("untEvt9"))
            {
                untEvt9=newValue;
                return;
            }

            if (propertyName.Equals("isUntEvt9Show"))
            {
                isUntEvt9Show=newValue;
                return;
            }
            if (propertyName.Equals("untEvt10ShowText"))
            {
                untEvt10ShowText=newValue;
                return;
            }

            if (propertyName.Equals("untEvt10"))
            {
                untEvt10=newValue;
                return;
            }

            if (propertyName.Equals("isUntEvt10Show"))
            {
                isUntEvt10Show=newValue;
                return;
            }
            // GloCtl writes follow group by group, in the same order as the reads.
            if (propertyName.Equals("GloCtl1ShowText"))
            {
                GloCtl1ShowText=newValue;
                return;
            }

            if (propertyName.Equals("GloCtl1"))
            {
                GloCtl1=newValue;
                return;
            }

            if (propertyName.Equals("isGloCtl1Show"))
            {
                isGloCtl1Show=newValue;
                return;
            }
            if (propertyName.Equals("GloCtl2ShowText"))
            {
                GloCtl2ShowText=newValue;
                return;
            }

            if (propertyName.Equals("GloCtl2"))
            {
                GloCtl2=newValue;
                return;
            }

            if (propertyName.Equals("isGloCtl2Show"))
            {
                isGloCtl2Show=newValue;
                return;
            }
            if (propertyName.Equals("GloCtl3ShowText"))
            {
                GloCtl3ShowText=newValue;
                return;
            }

            if (propertyName.Equals("GloCtl3"))
            {
                GloCtl3=newValue;
                return;
            }

            if (propertyName.Equals("isGloCtl3Show"))
            {
                isGloCtl3Show=newValue;
                return;
            }
            if (propertyName.Equals("GloCtl4ShowText"))
            {
                GloCtl4ShowText=newValue;
                return;
            }

            if (propertyName.Equals("GloCtl4"))
            {
                GloCtl4=newValue;
                return;
            }

            if (propertyName.Equals("isGloCtl4Show"))
            {
                isGloCtl4Show=newValue;
                return;
            }
            if (propertyName.Equals("GloCtl5ShowText"))
            {
                GloCtl5ShowText=newValue;
                return;
            }

            if (propertyName.Equals("GloCtl5"))
            {
                GloCtl5=newValue;
                return;
            }

            if (propertyName.Equals("isGloCtl5Show"))
            {
                isGloCtl5Show=newValue;
                return;
            }
            if (propertyName.Equals("GloCtl6ShowText"))
            {
                GloCtl6ShowText=newValue;
                return;
            }

            if (propertyName.Equals("GloCtl6"))
            {
                GloCtl6=newValue;
                return;
            }

            if (propertyName.Equals("isGloCtl6Show"))
            {
                isGloCtl6Show=newValue;
                return;
            }
            if (propertyName.Equals("GloCtl7ShowText"))
            {
                GloCtl7ShowText=newValue;
                return;
            }

            if (propertyName.Equals("GloCtl7"))
            {
                GloCtl7=newValue;
                return;
            }

            if (propertyName.Equals("isGloCtl7Show"))
            {
                isGloCtl7Show=newValue;
                return;
            }
            if (propertyName.Equals("GloCtl8ShowText"))
            {
                GloCtl8ShowText=newValue;
                return;
            }

            if (propertyName.Equals("GloCtl8"))
            {
                GloCtl8=newValue;
                return;
            }

            if (propertyName.Equals("isGloCtl8Show"))
            {
                isGloCtl8Show=newValue;
                return;
            }
            if (propertyName.Equals("GloCtl9ShowText"))
            {
                GloCtl9ShowText=newValue;
                return;
            }

            if (propertyName.Equals("GloCtl9"))
            {
                GloCtl9=newValue;
                return;
            }

            if (propertyName.Equals("isGloCtl9Show"))
            {
                isGloCtl9Show=newValue;
                return;
            }
            if (propertyName.Equals("GloCtl10ShowText"))
            {
                GloCtl10ShowText=newValue;
                return;
            }

            if (propertyName.Equals("GloCtl10"))
            {
                GloCtl10=newValue;
                return;
            }

            if (propertyName.Equals("isGloCtl10Show"))
            {
                isGloCtl10Show=newValue;
                return;
            }
            // After the last GloCtl flag the chain moves straight to OStoSta. Unlike getValue
            // there is no permProps or permSkills branch, so passing those names to this overload
            // reaches the end of the method and changes nothing.
            if (propertyName.Equals("OStoSta"))
            {
                OStoSta=newValue;
                return;
            }

            if (propertyName.Equals("EStoSta"))
            {
                EStoSta=newValue;
                return;
            }

            // The three EftTmp writes are independent: setting EftTmp1 leaves EftTmp2 and EftTmp3
            // at their current text.
            if (propertyName.Equals("EftTmp1"))
            {
                EftTmp1=newValue;
                return;
            }

            if (propertyName.Equals("EftTmp2"))
            {
                EftTmp2=newValue;
                return;
            }

            if (propertyName.Equals("EftTmp3"))
            {
                EftTmp3=newValue;
                return;
            }

            if (propertyName.Equals("OHitCls"))
            {
                OHitCls=newValue;
                return;
            }

            if (propertyName.Equals("EHitCls"))
            {
                EHitCls=newValue;
                return;
            }

            // OName takes any text, including null, and nothing checks its length or content.
            if (propertyName.Equals("OName"))
            {
                OName=newValue;
                return;
            }

            if (propertyName.Equals("OType"))
            {
                OType=newValue;
                return;
            }

            // Writing OPrint replaces the "-1" default with any text, for example "0", and no
            // range is enforced.
            if (propertyName.Equals("OPrint"))
            {
                OPrint=newValue;
                return;
            }

            // Upper-limit and current values are written independently. setValue("OStrHpUpLmt",
            // "8") leaves OStrHp at "10", so a current value above its limit can be stored.
            if (propertyName.Equals("OStrHpUpLmt"))
            {
                OStrHpUpLmt=newValue;
                return;
            }

            if (propertyName.Equals("OSanHpUpLmt"))
            {
                OSanHpUpLmt=newValue;
                return;
            }

            if (propertyName.Equals("OStrHp"))
            {
                OStrHp=newValue;
                return;
            }

            if (propertyName.Equals("OSanHp"))
            {
                OSanHp=newValue;
                return;
            }

            if (propertyName.Equals("OStrAtk"))
            {
                OStrAtk=newValue;
                return;
            }

            if (propertyName.Equals("OStrDen"))
            {
                OStrDen=newValue;
                return;
            }

            if (propertyName.Equals("OSanAtk"))
            {
                OSanAtk=newValue;
                return;
            }

            if (propertyName.Equals("OSanDen"))
            {
                OSanDen=newValue;
                return;
            }

            // PreCal writes touch only the named PreCal member; the base stats and Var values keep
            // their text.
            if (propertyName.Equals("OBatStaPreCal"))
            {
                OBatStaPreCal=newValue;
                return;
            }

            if (propertyName.Equals("OTypePreCal"))
            {
                OTypePreCal=newValue;
                return;
            }

            if (propertyName.Equals("OStrHpUpLmtPreCal"))
            {
                OStrHpUpLmtPreCal=newValue;
                return;
            }

            if (propertyName.Equals("OSanHpUpLmtPreCal"))
            {
                OSanHpUpLmtPreCal=newValue;
                return;
            }

            if (propertyName.Equals("OStrHpPreCal"))
            {
                OStrHpPreCal=newValue;
                return;
            }

            if (propertyName.Equals("OSanHpPreCal"))
            {
                OSanHpPreCal=newValue;
                return;
            }

            if (propertyName.Equals("OStrAtkPreCal"))
            {
                OStrAtkPreCal=newValue;
                return;
            }

            if (propertyName.Equals("OStrDenPreCal"))
            {
                OStrDenPreCal=newValue;
                return;
            }

            if (propertyName.Equals("OSanAtkPreCal"))
            {
                OSanAtkPreCal=newValue;
                return;
            }

            if (propertyName.Equals("OSanDenPreCal"))
            {
                OSanDenPreCal=newValue;
                return;
            }

            // Var writes likewise replace a single member. Writing "0" restores the default of any
            // O-side Var member.
            if (propertyName.Equals("OBatStaVar"))
            {
                OBatStaVar=newValue;
                return;
            }

            if (propertyName.Equals("OTypeVar"))
            {
                OTypeVar=newValue;
                return;
            }

            if (propertyName.Equals("OStrHpUpLmtVar"))
            {
                OStrHpUpLmtVar=newValue;
                return;
            }

            if (propertyName.Equals("OSanHpUpLmtVar"))
            {
                OSanHpUpLmtVar=newValue;
                return;
            }

            if (propertyName.Equals("OStrHpVarCal"))
            {
                OStrHpVarCal=newValue;
                return;
            }

            if (propertyName.Equals("OSanHpVarCal"))
            {
                OSanHpVarCal=newValue;
                return;
            }

            if (propertyName.Equals("OStrHpVar"))
            {
                OStrHpVar=newValue;
                return;
            }

            if (propertyName.Equals("OSanHpVar"))
            {
                OSanHpVar=newValue;
                return;
            }

            if (propertyName.Equals("OStrAtkVar"))
            {
                OStrAtkVar=newValue;
                return;
            }

            if (propertyName.Equals("OStrDenVar"))
            {
                OStrDenVar=newValue;
                return;
            }

            if (propertyName.Equals("OSanAtkVar"))
            {
                OSanAtkVar=newValue;
                return;
            }

            if (propertyName.Equals("OSanDenVar"))
            {
                OSanDenVar=newValue;
                return;
            }

            // OBatSta is the last O write before the E writes.
            if (propertyName.Equals("OBatSta"))
            {
                OBatSta=newValue;
                return;
            }

            // E writes repeat the O writes under E names. Writing EName replaces that side's
            // default text, and nothing ties it back to OName.
            if (propertyName.Equals("EName"))
            {
                EName=newValue;
                return;
            }

            if (propertyName.Equals("EType"))
            {
                EType=newValue;
                return;
            }

            if (propertyName.Equals("EStrHpUpLmt"))
            {
                EStrHpUpLmt=newValue;
                return;
            }

            if (propertyName.Equals("ESanHpUpLmt"))
            {
                ESanHpUpLmt=newValue;
                return;
            }

            if (propertyName.Equals("EStrHp"))
            {
                EStrHp=newValue;
                return;
            }

            if (propertyName.Equals("ESanHp"))
            {
                ESanHp=newValue;
                return;
            }

            if (propertyName.Equals("EStrAtk"))
            {
                EStrAtk=newValue;
                return;
            }

            if (propertyName.Equals("EStrDen"))
            {
                EStrDen=newValue;
                return;
            }

            if (propertyName.Equals("ESanAtk"))
            {
                ESanAtk=newValue;
                return;
            }

            if (propertyName.Equals("ESanDen"))
            {
                ESanDen=newValue;
                return;
            }

            // Writing "0" to EBatStaPreCal or "2" to ETypePreCal restores their defaults, which
            // differ from the "10" used on the O side.
            if (propertyName.Equals("EBatStaPreCal"))
            {
                EBatStaPreCal=newValue;
                return;
            }

            if (propertyName.Equals("ETypePreCal"))
            {
                ETypePreCal=newValue;
                return;
            }

            if (propertyName.Equals("EStrHpUpLmtPreCal"))
            {
                EStrHpUpLmtPreCal=newValue;
                return;
            }

            if (propertyName.Equals("ESanHpUpLmtPreCal"))
            {
                ESanHpUpLmtPreCal=newValue;
                return;
            }

            if (propertyName.Equals("EStrHpPreCal"))
            {
                EStrHpPreCal=newValue;
                return;
            }

            if (propertyName.Equals("ESanHpPreCal"))
            {
                ESanHpPreCal=newValue;
                return;
            }

            if (propertyName.Equals("EStrAtkPreCal"))
            {
                EStrAtkPreCal=newValue;
                return;
            }

            if (propertyName.Equals("EStrDenPreCal"))
            {
                EStrDenPreCal=newValue;
                return;
            }

            if (propertyName.Equals("ESanAtkPreCal"))
            {
                ESanAtkPreCal=newValue;
                return;
            }

            if (propertyName.Equals("ESanDenPreCal"))
            {
                ESanDenPreCal=newValue;
                return;
            }

            // Writing "2" to ETypeVar restores its default, while the other E Var members default
            // to "0".
            if (propertyName.Equals("EBatStaVar"))
            {
                EBatStaVar=newValue;
                return;
            }

            if (propertyName.Equals("ETypeVar"))
            {
                ETypeVar=newValue;
                return;
            }

            if (propertyName.Equals("EStrHpUpLmtVar"))
            {
                EStrHpUpLmtVar=newValue;
                return;
            }

            if (propertyName.Equals("ESanHpUpLmtVar"))
            {
                ESanHpUpLmtVar=newValue;
                return;
            }

            if (propertyName.Equals("EStrHpVarCal"))
            {
                EStrHpVarCal=newValue;
                return;
            }

            if (propertyName.Equals("ESanHpVarCal"))
            {
                ESanHpVarCal=newValue;
                return;
            }

            if (propertyName.Equals("EStrHpVar"))
            {
                EStrHpVar=newValue;
                return;
            }

            if (propertyName.Equals("ESanHpVar"))
            {
                ESanHpVar=newValue;
                return;
            }

            if (propertyName.Equals("EStrAtkVar"))
            {
                EStrAtkVar=newValue;
                return;
            }

            if (propertyName.Equals("EStrDenVar"))
            {
                EStrDenVar=newValue;
                return;
            }

            if (propertyName.Equals("ESanAtkVar"))
            {
                ESanAtkVar=newValue;
                return;
            }

            if (propertyName.Equals("ESanDenVar"))
            {
                ESanDenVar=newValue;
                return;
            }

            if (propertyName.Equals("EBatSta"))
            {
                EBatSta=newValue;
                return;
            }
            // The Cle writes come last, so each of them is reached only after every other name has
            // been compared.
            if (propertyName.Equals("CleStrPro"))
            {
                CleStrPro=newValue;
                return;
            }

            if (propertyName.Equals("CleSanPro"))
            {
                CleSanPro=newValue;
                return;
            }

            if (propertyName.Equals("CleStrProVar"))
            {
                CleStrProVar=newValue;
                return;
            }

            if (propertyName.Equals("CleSanProVar"))
            {
                CleSanProVar=newValue;
                return;
            }

        }

        /// <summary>
        /// Handles only the two list members and stores the caller's list reference as is, unlike
        /// getValue, which copies on the way out. A caller that keeps and later edits the list it
        /// passed in therefore edits this instance's list too. Any other name, including the scalar
        /// names, changes nothing.
        /// </summary>
        public override void setValue(string propertyName, List<string> newValue)
        {
            if (propertyName.Equals("permProps"))
            {
                // A null newValue is stored as is, and a later getValue("permProps") then throws
                // when it tries to copy it.
                permProps = newValue;
                return;
            }

            if (propertyName.Equals("permSkills"))
            {
                // The count is read before the assignment, so a null newValue throws
                // NullReferenceException here and permSkills keeps its previous list. A list of
                // two entries logs a message ending in 2.
                BDebug.Log("storyinfo  setvalue   "+newValue.Count);
                permSkills = newValue;
                return;
            }
        }




        /// <summary>
        /// Adds nothing to the base behaviour. None of the setValue overloads in this class calls
        /// it, so whatever the base does on commit happens only when a caller invokes it.
        /// </summary>
        public override void commitChange()
        {
            base.commitChange();
        }

        /// <summary>
        /// Likewise passes straight through to the base; this class keeps no fetched state of its
        /// own.
        /// </summary>
        public override void getFetched()
        {
            base.getFetched();
        }

        public override void setValue(int propertyIndex, string newValue)
        {

        }
    }







}
