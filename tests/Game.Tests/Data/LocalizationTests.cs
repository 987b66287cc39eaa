using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using SolvoVik.Utilities.Localization;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
  public class LocalizationTests
  {
    /// <summary>
    /// Each test calls this first, so it starts from a reset engine with its own new temp folder.
    /// </summary>
    static void NewRun()
    {
      Engine.Reset(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
    }

    [Fact]
    public void TextComesFromTheCurrentLanguageAndFollowsItsChange()
    {
      NewRun();
      // Setting nowLanguage is enough to switch: the next lookup of the same key gives that
      // language's text.
      LocalizationManager.Instance.nowLanguage = EnumLanguage.EN;
      Assert.Equal("Buy", LocalizationManager.Instance.GetLocalizationString("UIShop_Buy"));

      LocalizationManager.Instance.nowLanguage = EnumLanguage.JP;
      Assert.Equal("購入", LocalizationManager.Instance.GetLocalizationString("UIShop_Buy"));
      Assert.Equal("リサ", LocalizationManager.Instance.GetLocalizationString("Avatar_Lisa"));

      LocalizationManager.Instance.nowLanguage = EnumLanguage.CHT;
      Assert.Equal("購買", LocalizationManager.Instance.GetLocalizationString("UIShop_Buy"));
    }

    [Fact]
    public void PreGetSystemLanguageShowsTheSystemLanguage()
    {
      NewRun();
      string lang = Environment.GetEnvironmentVariable("LANG");
      // LANG is process-wide, so its old value is saved and put back in finally; otherwise later
      // tests would still see the Korean locale.
      try {
        Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
        LanguageManager.Instance.PreGetSystemLanguage();
        Assert.Equal(EnumLanguage.KR, LocalizationManager.Instance.nowLanguage);
        Assert.Equal("구매", LocalizationManager.Instance.GetLocalizationString("UIShop_Buy"));
      }
      finally {
        Environment.SetEnvironmentVariable("LANG", lang);
      }
    }

    /// <summary>The localization keys that src/ writes out: literal keys passed to the lookups, the
    /// settings' *LocalKey fields, the survey's default keys, the keys ConstValue holds, and the
    /// strings sheet's own "Fontcache".</summary>
    static IEnumerable<string> KeysTheCodeNames()
    {
      string dir = AppContext.BaseDirectory;
      while (!File.Exists(Path.Combine(dir, "Game.sln"))) dir = Path.GetDirectoryName(dir);
      // Each pattern captures the key in group 1. It takes a literal passed to
      // GetLocalizationString, SetLocalText or (as first argument) ShowConfirm, a literal just
      // before .ToLocalText(, or a literal assigned to a name ending in LocalKey, to locKey, or to
      // Default…Key. GetLocalizationString( "UIShop_Buy" ) yields UIShop_Buy; keys built at run
      // time are not found.
      var patterns = new[] {
        @"GetLocalizationString\(\s*""(\w+)""\s*\)",
        @"SetLocalText\(\s*""(\w+)""\s*\)",
        @"""(\w+)""\.ToLocalText\(",
        @"ShowConfirm\(\s*""(\w+)""",
        @"\b(?:\w*LocalKey|locKey|Default\w*Key)\s*=\s*""(\w+)""",
      };
      foreach (string file in Directory.GetFiles(Path.Combine(dir, "src"), "*.cs", SearchOption.AllDirectories))
      {
        string code = File.ReadAllText(file);
        foreach (string pattern in patterns)
        {
          foreach (Match match in Regex.Matches(code, pattern)) yield return match.Groups[1].Value;
        }
      }
      foreach (FieldInfo field in typeof(ConstValue).GetFields(BindingFlags.Public | BindingFlags.Static))
      {
        string value = field.GetValue(null) as string;
        // A field counts as a key when its name contains LOCKEY, starts with IAP_THANKFOR or is
        // SYSTEM_STAR_NAME. Values ending in "_" are prefixes, such as those KeysTheSheetsName
        // joins to sheet values, so they are skipped here.
        bool isKey = field.Name.Contains("LOCKEY") || field.Name.StartsWith("IAP_THANKFOR") || field.Name == "SYSTEM_STAR_NAME";
        if (isKey && !value.EndsWith("_")) yield return value;
      }
    }

    /// <summary>The keys the data sheets name: story texts and speakers, the shop items' texts, the
    /// found stars' names, and the missions' and planets' keys by prefix.</summary>
    static IEnumerable<string> KeysTheSheetsName()
    {
      GoogleDataLinker data = GoogleDataLinker.Instance;
      foreach (StoryReportData row in data.storyReportDataView.datas)
      {
        yield return row.locKey;
        // A speaker's key is LOCKEY_AVATAR followed by the row's dialoguer.
        yield return ConstValue.LOCKEY_AVATAR + row.dialoguer;
      }
      foreach (IAPData item in data.IAPDataView.datas)
      {
        foreach (string key in new[] { item.title, item.description, item.shortDescription, item.conditionDescription, item.directBuy_Content })
        {
          // An empty cell means the item has no such text, so it is skipped rather than checked as
          // a key.
          if (key != string.Empty) yield return key;
        }
        // Entries are split on '#' with empty ones dropped, and each key is the part after the
        // first '@'. For example, "a@K1#b@K2#" yields K1 and K2. An entry with no '@' throws
        // IndexOutOfRangeException.
        foreach (string entry in item.includeItemDescription.Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries)) yield return entry.Split('@')[1];
      }
      foreach (StarGoogleData star in data.starGoogleDataView.datas)
      {
        // Name keys are checked only for found stars. Any star with planetGood above zero also
        // needs LOCKEY_PLANETDESCRIPTION followed by its star id.
        if (star.starType == EnumStarType.FoundSolar || star.starType == EnumStarType.FoundLisa)
        {
          yield return star.starName;
          yield return star.systemName;
        }
        if (star.planetGood > 0) yield return ConstValue.LOCKEY_PLANETDESCRIPTION + star.starId;
      }
      foreach (MissionData mission in data.missionDataView.datas)
      {
        yield return ConstValue.LOCKEY_MISSIONHEADER + mission.missionId;
        yield return ConstValue.LOCKEY_MISSIONDESCRIPTION + mission.missionId;
      }
    }

    static void AssertEveryLanguageHas(IEnumerable<string> keys)
    {
      // Each table is one language column. Its "LocKey" entry holds the language's name, compared
      // with EnumLanguage names, and every other entry maps a key to its text. A table without
      // "LocKey" makes the indexer throw.
      List<Dictionary<string, string>> tables = GoogleDataLinker.Instance.stringDataBaseView.datas;
      // Gaps are gathered across all languages before the single Assert.Empty, so one failure
      // lists every missing column and every absent or empty key, as in "JP: UIShop_Buy".
      var missing = new List<string>();
      foreach (EnumLanguage language in Enum.GetValues(typeof(EnumLanguage)))
      {
        Dictionary<string, string> table = tables.FirstOrDefault(t => t["LocKey"] == language.ToString());
        if (table == null)
        {
          missing.Add(language + ": no column");
          continue;
        }
        foreach (string key in keys.Distinct())
        {
          string text;
          if (!table.TryGetValue(key, out text) || text == string.Empty) missing.Add(language + ": " + key);
        }
      }
      Assert.Empty(missing);
    }

    [Fact]
    public void EveryKeyTheCodeNamesIsInEveryLanguage()
    {
      NewRun();
      // ToList runs the file scan once, since AssertEveryLanguageHas goes through its keys again
      // for each language.
      List<string> keys = KeysTheCodeNames().ToList();
      // These make sure the scan found src/ and its patterns still match, so an empty key list
      // cannot pass unnoticed.
      Assert.Contains("UIMode_Title", keys);
      Assert.Contains("UIShop_Buy", keys);
      Assert.Contains(ConstValue.LOCKEY_EXITMAIN, keys);
      AssertEveryLanguageHas(keys);
    }

    [Fact]
    public void EveryKeyTheSheetsNameIsInEveryLanguage()
    {
      NewRun();
      // The data views come from GoogleDataLinker.Instance, loaded after the reset NewRun makes.
      AssertEveryLanguageHas(KeysTheSheetsName().ToList());
    }
  }
}
