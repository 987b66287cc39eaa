// SCAFFOLD (generated from shared/gaps.md; replace with real code)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.ObjectPools {
  public class ObjectPool : UnityEngine.MonoBehaviour {
    public GameObject GetPoolObject() { throw new System.NotImplementedException(); }
  }
}
