using UnityEngine;

public class itemsEffect : MonoBehaviour
{
    public GameObject effect;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnDisable(){
        // OnDisable also runs while the scene unloads. isLoaded keeps the 12 effects from spawning
        // then.
        if (this.gameObject.tag == "energytank" && gameObject.scene.isLoaded){
            for(int i = 0; i < 12; i++){
                Instantiate(effect, transform.position, Quaternion.identity);
            }
        } else if (this.gameObject.tag == "bombtank"){
            
        }
        
    }
}
