using UnityEngine;

/// <summary>
/// Gives the menu rider's body the rider material, as the race rider gets it.
/// </summary>
public class DalneroClass_ChangePlayerMalInMenu : MonoBehaviour
{
    public void init()
    {
        if (DalneroClass_WholeData.IsGoodDevice)
        {
            renderer.material = Resources.Load("materials/playerTex") as Material;
        }
    }
}
