/*
 * Keeps the first instance alive across scene loads and destroys any later duplicate during Awake.
 */
using UnityEngine;

public class UndesroyObj : MonoBehaviour
{
    public static UndesroyObj instance = null;

    void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(transform.gameObject);
            instance = this;
        }
        else
        {
            DestroyObject(gameObject);
        }
    }
}
