using UnityEngine;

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
        var clone = Instantiate(Effectexplosion, transform.position, Quaternion.identity);
    }

    void OnDisable()
    {
        var clone = Instantiate(Effectexplosion, transform.position, Quaternion.identity);
    }
}
