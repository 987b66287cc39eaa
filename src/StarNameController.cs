/*
 * Shows a pooled text label above the star while isShow is set, fading it with distance, and
 * returns the label when hidden or freed.
 */
using SolvoVik.Utilities;
using UnityEngine;

public class StarNameController : TSBaseBehaviour
{
    public bool isShow;
    public string showName = "StarName";
    [HideInInspector]
    public GameObject starNameObj;
    private TextMesh textMesh;

    public void Init(bool setShow, string setName)
    {
        isShow = setShow;
        showName = setName;
    }

    public void ShowStarName(float sqrDis)
    {
        if (true == isShow)
        {
            // Text is set only when a label is first taken, so a later Init with a new name
            // changes the shown text only after FreeStarName.
            if (null == starNameObj)
            {
                starNameObj = GameDataController.Instance.starNamePool.GetPoolObject();
                starNameObj.transform.parent = cacheTrans;
                starNameObj.transform.localPosition = new Vector3(0.0f, 1.2f, 0.0f);
                textMesh = starNameObj.GetComponent<TextMesh>();
                textMesh.text = showName;
            }

            starNameObj.SetActive(true);

            Color prevColor = textMesh.color;
            // Example: sqrDis 25 with sqrStarNameDis 100 gives alpha 0.75. At or beyond
            // sqrStarNameDis the alpha is zero or below.
            prevColor.a = 1 - sqrDis / GameDataController.Instance.sqrStarNameDis;
            textMesh.color = prevColor;

            starNameObj.GetComponent<SortingGroup>().ForceResetRenderingOrder();
        }
        else
        {
            FreeStarName();
        }
    }

    public void FreeStarName()
    {
        if (null != starNameObj)
        {
            starNameObj.SetActive(false);
            // The label is deactivated and forgotten, so the next ShowStarName takes a fresh one
            // from the pool.
            starNameObj = null;
            textMesh = null;
        }
    }
}
