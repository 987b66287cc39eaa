/*
 * Root behaviour that exposes a serialized list of SolarInfo entries.
 */
using UnityEngine;
using System.Collections.Generic;

using SolvoVik.Utilities;

public class SolarInfoController : TSRootBehaviour<SolarInfoController> 
{
    public List<SolarInfo> solarInfos;
}
