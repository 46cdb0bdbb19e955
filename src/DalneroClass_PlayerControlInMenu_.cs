/*
 * Applies the player's chosen skin to the menu preview model. init prepares the material
 * controller, then loads the texture for the current colour index, and other code shows or hides
 * the preview through the static instance.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class DalneroClass_PlayerControlInMenu_ : MonoBehaviour 
{
	public static DalneroClass_PlayerControlInMenu_ instance;
	
	[FormerlySerializedAs("playerBody")]
	public GameObject dalneroVib_playerBodyObj;
	
	private string[] playerTextureName = new string[]{"player_01", "player_02", "player_03", "player_04", "player_05" };
	
	[FormerlySerializedAs("currentID")]
	[HideInInspector]
	public int CurID;
	
	[FormerlySerializedAs("materialCtrl")]
	public DalneroClass_ChangePlayerMalInMenu dalneroVib_materialCtrlCS;
	
	void Awake()
	{
		instance = this;
	}
	
	/* change the texture, used in car setting */
	public void dalneroFunc_changeTexture(int textureID)
	{
		// The texture is swapped only when the ID changes, so because CurID starts at 0, a first
		// request for 0 leaves the material as is. After a swap, garbage collection and unloading
		// of unused assets run.
		if(CurID != textureID )
		{
		  CurID = textureID;
		  
		  dalneroVib_playerBodyObj.renderer.material.mainTexture = DalneroClass_VersionManager.instance.AllTexRole_[textureID];
		  
			System.GC.Collect();
			Resources.UnloadUnusedAssets();
		}
	}
	
	public void hide()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void init()
	{
		dalneroVib_materialCtrlCS.init();

		dalneroFunc_changeTexture(DalneroClass_WholeData.CurColourIndex);
	}
	
	void OnDestroy()
	{ instance = null;}
	
	public void dalneroFunc_showContr()
	{
		gameObject.SetActiveRecursively(true);
	}
}
