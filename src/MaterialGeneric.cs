/*
 * Reacts to hits on an object according to its MaterialType. A ray hit can leave a decal, push the
 * rigidbody or wear down durability, while the amount-only overload only wears down durability.
 * When durability runs out, decDurability spawns a wreck, plays a sound and removes the object.
 * Objects tagged MainFrame also count down the shared CharacterMotor.mainframes total, and the
 * level restarts when that total reaches zero.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("EasyWeapons/Material Generic ")]
public class MaterialGeneric : MonoBehaviour
{
    public MaterialType type;
    public float durability;
    public float physicReactivity = 10.0f;

    public GameObject wreck;
    public GameObject decal;
    public GUIText hud1;
    public AudioClip myAudio;

    /// <summary>
    /// Decal creation runs before the type switch, so basic materials also get a decal.
    /// </summary>
    public virtual void applyDamage(float amount, RaycastHit hitInfo, bool createDecals)
    {
        GameObject tempDecal;
        if (decal)
        {
            if (createDecals)
            {
                tempDecal = (GameObject)Object.Instantiate(decal, hitInfo.point, decal.transform.rotation);
                tempDecal.SetActive(true);
                // Aligns the decal's forward axis with the surface normal, then the 0.01 local
                // forward shift lifts it off the surface.
                tempDecal.transform.rotation = Quaternion.FromToRotation(Vector3.forward, hitInfo.normal);
                tempDecal.transform.Translate(new Vector3(0, 0, 0.01f));
                tempDecal.transform.parent = gameObject.transform;
            }
        } else
        {
            Debug.Log("Decal object is missed! Check: " + gameObject.name);
        }
        switch (type)
        {
            case MaterialType.basic:
                {
                    return;
                }
            case MaterialType.destructable:
                {
                    decDurability(amount);
                    break;
                }
            case MaterialType.reactive:
                {
                    // Reflecting the unit normal about itself gives the reversed normal, so the
                    // force pushes into the surface, scaled by damage times physicReactivity; for
                    // example, amount 5 with reactivity 10 gives a force of magnitude 50.
                    if (gameObject.rigidbody)
                        gameObject.rigidbody.AddForceAtPosition(Vector3.Reflect(hitInfo.normal, hitInfo.normal) * amount * physicReactivity, hitInfo.point);
                    break;
                }
            case MaterialType.reactive_destructable:
                {
                    decDurability(amount);
                    if (gameObject.rigidbody)
                        gameObject.rigidbody.AddForceAtPosition(Vector3.Reflect(hitInfo.normal, hitInfo.normal) * amount * physicReactivity, hitInfo.point);

                    break;
                }
        }
    }

    /// <summary>
    /// Reactive materials do nothing here, because without hit data no force or decal can be
    /// applied.
    /// </summary>
    public virtual void applyDamage(float amount)
    {
        switch (type)
        {
            case MaterialType.basic:
                {
                    return;
                }
            case MaterialType.destructable:
            case MaterialType.reactive_destructable:
                {
                    decDurability(amount);
                    break;
                }

        }
    }
    public virtual void decDurability(float amount)
    {
        // The comparison is strict, so durability 10 hit for 10 is destroyed rather than left at
        // 0.
        if (durability > amount)
        {
            durability -= amount;
        }
        else
        {
            if (wreck)
            {
                GameObject tempWreck = (GameObject)Object.Instantiate(wreck, transform.position, transform.rotation);
                tempWreck.SetActive(true);
            }

            AudioSource.PlayClipAtPoint(myAudio, transform.position);

            if (transform.tag == "MainFrame")
            {
                CharacterMotor.mainframes -= 1;
                hud1.text = CharacterMotor.mainframes + " left to destroy";
                Destroy(gameObject);

                // Destroy is deferred to the end of the frame, so this check still runs, and
                // losing the last mainframe reloads the current scene.
                if (CharacterMotor.mainframes == 0)
                    Application.LoadLevel(Application.loadedLevel);

            }
            else
            {
                // Any object without the MainFrame tag removes its parent, which takes this object
                // and its siblings with it; with no parent, itself.
                Destroy(transform.parent ? transform.parent.gameObject : gameObject);
            }
        }

    }

	/// <summary>
	/// No upper bound is enforced.
	/// </summary>
	public virtual void incDurability(float amount){
		durability += amount;
	}

}
