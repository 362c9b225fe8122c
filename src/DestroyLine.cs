using UnityEngine;
using UnityEngine.UI;

public class DestroyLine : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Drops 40 units per frame, not per second, so speed follows frame rate.
        transform.position-= new Vector3( 0 ,40f , 0 );
        if (transform.position.y<0)
        {
            Destroy(GetComponent<Image>());
        }
    }
}
