using UnityEngine;

public class TutoPlaneMove : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}

	void OnEnable()
	{
	}
	void OnDisable()
	{
	}

	// Update is called once per frame
	void Update()
	{
        // Moves toward -z at 60 units per second; destroyed once z reaches 10.
        transform.position += new Vector3(0, 0, -50 - 10) * Time.deltaTime;
        if (transform.position.z <= 10)
        {

            dis();

        }
	}
	void dis()
	{
		Destroy(gameObject);
	}
}
