/*
 * Handles the rider on the bike. Awake hides the ragdoll bone root and records each bone's rest
 * pose. A crash detaches the rider, enables the bones and pushes them with a force; ReDrive or
 * reset disables the bones and restores the rider's parent, layer, position and pose.
 * dalneroFunc_setTexture records the local position that the restore uses.
 */
using UnityEngine;
using UnityEngine.Serialization;

// Player control
public class DalneroClass_PlayerControl_ : MonoBehaviour 
{	
	[FormerlySerializedAs("bonesRoot")]
	public Transform dalneroVib_bonesRoot;
	
	Transform playerTransform;
	
	Vector3 originLocalPos;
	Transform playerParent;
	
	[FormerlySerializedAs("playerMesh")]
	public Transform dalneroVib_MeshPlayer;
	
	SkinnedMeshRenderer playerSkinnedMesh;
	Vector3[] bonesOriginPos;
	Vector3[] bonesOriginAngle; 
	Transform[] bones;
	int len;
	private string[] playerTextureName = new string[]{"player_01", "player_02", "player_03", "player_04", "player_05" };
	void Awake () 
	{
		disableBonesRoot();
		
		playerTransform = transform;
		playerParent = transform.parent;
		
		playerSkinnedMesh = dalneroVib_MeshPlayer.GetComponent<SkinnedMeshRenderer>();
		bones = playerSkinnedMesh.bones;
		
		len = bones.Length;
		
		bonesOriginAngle = new Vector3[len];
		bonesOriginPos = new Vector3[len];
		
		// Keeps each bone's local rotation and position so resetParent can undo any ragdoll
		// motion.
		for(int i = 0; i < len; i ++)
		{
			bonesOriginAngle[i] = bones[i].localEulerAngles;
			bonesOriginPos[i] = bones[i].localPosition;
		}
	}
	
	// Crash a player is out of riker
	public void dalneroFunc_CrashStrike(Vector3 relativeVelocity)
	{
		dalneroFunc_seperateFromRiker();
		
		enableBonesRoot();
		// The push is the relative velocity scaled by 2000, so (0,0,3) becomes (0,0,6000).
		dalneroVib_bonesRoot.rigidbody.AddForce(relativeVelocity * 2000);
	}
	
	void disableBonesRoot()
	{
		dalneroVib_bonesRoot.gameObject.SetActiveRecursively(false);
	}
	
	void enableBonesRoot()
	{
		dalneroVib_bonesRoot.gameObject.SetActiveRecursively(true);
	}
	
	// Recover the player into riker
	public void dalneroFunc_ReDrive()
	{
		disableBonesRoot();
		resetParent();
	}
	
	public void reset()
	{ dalneroFunc_ReDrive();}
	
	void resetParent()
	{
		// This restores the parent saved in Awake. The local position comes from
		// dalneroFunc_setTexture, so it is zero until that has run.
		playerTransform.parent = playerParent;
		
		if(dalneroVib_MeshPlayer.gameObject.layer == LayerMask.NameToLayer("Default"))
		{
		    dalneroVib_MeshPlayer.gameObject.layer = LayerMask.NameToLayer("PlayerMoto");
		}
		
		playerTransform.localPosition = originLocalPos;
		playerTransform.localEulerAngles = Vector3.zero;
		
		for(int i = 0; i < len; i ++)
		{
			bones[i].localEulerAngles = bonesOriginAngle[i];
			bones[i].localPosition = bonesOriginPos[i];
		}
	}
	
	void dalneroFunc_seperateFromRiker()
	{
		// The mesh moves from PlayerMoto to Default only if it is on PlayerMoto; resetParent does
		// the reverse.
		if(dalneroVib_MeshPlayer.gameObject.layer == LayerMask.NameToLayer("PlayerMoto"))
		{
		    dalneroVib_MeshPlayer.gameObject.layer = LayerMask.NameToLayer("Default");
		}
		
		playerTransform.parent = null;
	}
	
	
	
	// set the player model texture
	public void dalneroFunc_setTexture(int id)
	{
		// On good devices the material is first loaded from Resources at materials/playerTex, and
		// the chosen texture is then set on it.
		if(DalneroClass_WholeData.IsGoodDevice)
		{
		    Material mat = Resources.Load("materials/playerTex") as Material;
		    dalneroVib_MeshPlayer.renderer.material = mat;
		}
		
		dalneroVib_MeshPlayer.renderer.material.mainTexture = DalneroClass_VersionManager.instance.AllTexRole_[id];
		
		originLocalPos = transform.localPosition;
	}
}
