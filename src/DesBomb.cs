using UnityEngine;

public class DesBomb : MonoBehaviour
{
    void Start()
    {
        
        
    }

    void OnEnable()
    {
        // Each enable schedules this object's removal half a second later.
        Invoke("Des",0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void Des()
    {
        Destroy(gameObject);
    }
}
