using UnityEngine;

/// <summary>
/// Leaves an Effectexplosion copy at this object's position, unrotated and unparented, when the
/// object goes away.
/// </summary>
public class DestroyExplosion : MonoBehaviour
{
    public GameObject Effectexplosion;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnDestroy()
    {
        if (!gameObject.scene.isLoaded) return;   // the scene is being unloaded
        Instantiate(Effectexplosion, transform.position, Quaternion.identity);
    }

    void OnDisable()
    {
        if (gameObject.activeInHierarchy) return;   // destroyed, not switched off: OnDestroy shows it
        Instantiate(Effectexplosion, transform.position, Quaternion.identity);
    }
}
