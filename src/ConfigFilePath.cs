/*
 * Holds the resource paths of the configuration tables, as one shared static list. Base tables are
 * paired with matching language tables, and two scene groups each have Language, Event and
 * Decision tables.
 */
using LorreVia;
using LorreVia.Configure;
using System.Collections.Generic;
namespace DistortionMission
{
  public static class ConfigFilePath
  {
    /// <summary>
    /// The entries are relative paths with no file extension. The list is a public, mutable static
    /// field, so any code can change its contents at run time.
    /// </summary>
    public static List<string> configFilePathList = new List<string>()
                                                {
                                                    "ConfigFile/Basic_Config",
                                                    "ConfigFile/Basic_Language",
                                                    "ConfigFile/Monster",
                                                    "ConfigFile/MonsterLan",
                                                    "ConfigFile/Props_0",
                                                    "ConfigFile/PropsLan_0",
                                                    "ConfigFile/Skills_0",
                                                    "ConfigFile/SkillsLan_0",
                                                    "ConfigFile/Score_0",
                                                    "ConfigFile/ScoreLan_0",
                                                    "ConfigFile/SpringHospital_Language",
                                                    "ConfigFile/SpringHospital_Event",
                                                    "ConfigFile/SpringHospital_Decision",
                                                    "ConfigFile/WaterManor_Language",
                                                    "ConfigFile/WaterManor_Event",
                                                    "ConfigFile/WaterManor_Decision",
                                                };
  }
}
