/*
 * Plays clip when music is on, then destroys its object 0.7 seconds later through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class TexEffects : MonoBehaviour
{
    public AudioClip clip;

    void DestroyThis()
    {
        if (UIManager.playMusic && clip != null)
        {
            NGUITools.PlaySound(clip);
        }
        StartCoroutine(DestroyGameObject()); 
    }
    IEnumerator DestroyGameObject()
    {
        yield return new WaitForSeconds(0.7f);
        Destroy(gameObject);
    }
}
