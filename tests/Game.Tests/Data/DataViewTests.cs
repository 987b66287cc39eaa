/*
 * Checks that the data views reached through GoogleDataLinker, after an engine reset, find rows by
 * id and link related rows. It covers a shop product found by store id and by its own id, a star
 * joined to its mission, and a story's report lines in order.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
  public class DataViewTests
  {
    [Fact]
    public void ViewsFindRowsById()
    {
      // Engine.Reset is given a new random folder under the temp path on each run, so runs never
      // share that folder.
      Engine.Reset(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
      GoogleDataLinker data = GoogleDataLinker.Instance;

      Assert.Equal("FULL_GAME", data.IAPDataView.GetIAPData("com.solvovik.opus01.unlockcomplete").product_0);
      Assert.Equal(EnumIAPCategory.Store, data.IAPDataView.GetIAPDataById(ConstValue.IAP_STORE_OPUS2).category);
      // The list of product ids holds no empty id.
      Assert.DoesNotContain("", data.IAPDataView.GetIAPIDs());

      StarGoogleData earth = data.starGoogleDataView.GetData(ConstValue.EARTH_STARID);
      Assert.Equal(ConstValue.EARTH_MISSIONID, earth.missionId);
      Assert.Same(data.missionDataView.GetMissionData(ConstValue.EARTH_MISSIONID), earth.missionData);
      // This star's row exists but links no mission, so missionData is null; an unknown star id
      // gives null for the whole row.
      Assert.Null(data.starGoogleDataView.GetData(ConstValue.TUTORIAL_SCANFAIL_STARID).missionData);
      Assert.Null(data.starGoogleDataView.GetData("NoSuchStar"));

      var earthStory = data.storyReportDataView.GetDatas("Last_1");
      // GetDatas gathers the four rows of story Last_1 in this order. An unknown story gives an
      // empty list rather than null.
      Assert.Equal(new[] { "Last_1_01", "Last_1_02", "Last_1_03", "Last_1_04" }, earthStory.ConvertAll(r => r.locKey));
      Assert.Equal(EnumStoryReportType.ITEM, earthStory[2].type);
      Assert.Empty(data.storyReportDataView.GetDatas("NoSuchStory"));
    }
  }
}
