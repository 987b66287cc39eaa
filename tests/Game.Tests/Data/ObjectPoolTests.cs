/*
 * Checks that the object pool hands out a new inactive object while an earlier one is active and
 * detached, and that it hands that earlier object out again once it is deactivated. The engine is
 * first reset onto a random temp folder.
 */
using System.IO;
using SolvoVik.Utilities.ObjectPools;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
  public class ObjectPoolTests
  {
    [Fact]
    public void ADeactivatedObjectIsHandedOutAgain()
    {
      Engine.Reset(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
      var pool = new GameObject("pool").AddComponent<ObjectPool>();
      pool.poolPrefab = Engine.BuildAsset(() => new GameObject("label"));

      GameObject first = pool.GetPoolObject();
      Assert.False(first.activeSelf);
      first.SetActive(true);
      first.transform.parent = null;
      GameObject second = pool.GetPoolObject();
      Assert.NotSame(first, second);

      first.SetActive(false);
      Assert.Same(first, pool.GetPoolObject());
    }
  }
}
