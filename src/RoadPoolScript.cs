/*
 * Scrolls three road segments downward every frame to form an endless road, and passes speed and
 * surface changes to a patch and a fuel object. Frames are skipped while GameGlobalVar.b_PauseGame
 * is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RoadPoolScript : MonoBehaviour
{
    public Vector3 endPos;
    public float moveSpeed;
    public Material patchMat;

    public PatchScript patchScirpt;
    public FuelScript fuelScirpt;
    public List<GameObject> roadsActiveInScene = new List<GameObject>();

    public Transform road1, road2, road3;
    public Texture2D[] roadTypeTextures = new Texture2D[4];
    void Awake()
    {
        
    }

    /// <summary>
    /// A segment that falls below endPos.y jumps 25 units above its predecessor in the cycle 3, 1,
    /// 2. The checks run in order, so road2 sees road1's new position. For example, road1 dropping
    /// under endPos.y with road3 at 30 moves road1 to 55.
    /// </summary>
    void LateUpdate()
    {
        if (GameGlobalVar.b_PauseGame)
            return;
        road1.Translate(0, -moveSpeed * Time.smoothDeltaTime, 0, Space.Self);
        road2.Translate(0, -moveSpeed * Time.smoothDeltaTime, 0, Space.Self);
        road3.Translate(0, -moveSpeed * Time.smoothDeltaTime, 0, Space.Self);
        if (road1.localPosition.y < endPos.y)
        {
            road1.localPosition = (road3.localPosition + new Vector3(0, 25, 0));
        }
        if (road2.localPosition.y < endPos.y)
        {
            road2.localPosition = (road1.localPosition + new Vector3(0, 25, 0));
        }
        if (road3.localPosition.y < endPos.y)
        {
            road3.localPosition = (road2.localPosition + new Vector3(0, 25, 0));
        }
    }

    public void ChangeRoadSpeed(float mvSpeed)
    {
        moveSpeed = mvSpeed;
        patchScirpt.moveSpeed = moveSpeed;
        // Fuel moves at two thirds of road speed; for example, 9 gives 9 - 3 = 6.
        fuelScirpt.moveSpeed = (moveSpeed - moveSpeed / 3);
    }

    public void ChangeRoadType(TerrainType ter)
    {
        patchScirpt.StartMoving();
        patchScirpt.moveSpeed = moveSpeed;
        // The enum value indexes roadTypeTextures, so it must lie within that array.
        patchMat.mainTexture = roadTypeTextures[(int)ter];
    }

    public void CreateFuel()
    {
        fuelScirpt.StartMoving();
        fuelScirpt.moveSpeed = (moveSpeed - moveSpeed / 3);
    }

    public void Reset()
    {
        patchScirpt.Reset();
        fuelScirpt.Reset();
    }
}
