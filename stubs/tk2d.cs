// Stand-in for 2D Toolkit (tk2d): sprites with blank placeholder art, a sprite collection that
// hands out ids by name, a button that sends its message when clicked, and a clip animator.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData
{
	public static readonly tk2dSpriteCollectionData placeholder = new tk2dSpriteCollectionData ();

	public readonly List<string> spriteNames = new List<string> ();

	// Every sprite is blank: a name not yet in the collection is added with the next id.
	public int GetSpriteIdByName (string name)
	{
		if (!spriteNames.Contains (name))
			spriteNames.Add (name);
		return spriteNames.IndexOf (name);
	}
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color (1, 1, 1, 1);
	public int SortingOrder;
	public tk2dSpriteCollectionData Collection = tk2dSpriteCollectionData.placeholder;
	private int spriteId = -1;

	public void SetSprite (int newSpriteId)
	{
		spriteId = newSpriteId;
	}

	// The sprite placed in the scene bears its object's name.
	public string CurrentSpriteName {
		get { return spriteId < 0 ? name : Collection.spriteNames [spriteId]; }
	}
}

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;

	void OnMouseUp ()
	{
		if (enabled && targetObject != null)
			targetObject.SendMessage (messageName);
	}
}

public class tk2dSpriteAnimationClip
{
	public float length;
	public bool loops;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip DefaultClip = new tk2dSpriteAnimationClip ();
	public System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public bool Playing;
	private float clipTime;

	public void Play ()
	{
		Playing = true;
		clipTime = 0;
	}

	public void Stop ()
	{
		Playing = false;
	}

	void Update ()
	{
		if (!Playing)
			return;
		clipTime += Time.deltaTime;
		if (!DefaultClip.loops && clipTime >= DefaultClip.length) {
			Playing = false;
			if (AnimationCompleted != null)
				AnimationCompleted (this, DefaultClip);
		}
	}
}
