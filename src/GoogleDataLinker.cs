// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GoogleDataLinker : SolvoVik.Utilities.Singleton<GoogleDataLinker> {
  public IAPDataView IAPDataView;
  public MissionDataView missionDataView;
  public StarGoogleDataView starGoogleDataView;
  public StoryReportDataView storyReportDataView;
  public StringDataBaseView stringDataBaseView;
  public StringDataBaseView translateCHSView;
}
