using UnityEngine;

public class TestEnemy : MonoBehaviour {
    private float RoundTime;
    private float Stride;
    private float rad;
	// Use this for initialization
	void Start () {
        RoundTime = 8f;
        Stride = 0.2f;

    }

	// Update is called once per frame
	void Update () {
        // One full circle per RoundTime seconds: 2π/8 ≈ 0.785 rad each second.
        rad += (2 * Mathf.PI) / (RoundTime) * Time.deltaTime;
        if (rad > 2 * Mathf.PI)
        {
            rad = 0;

        }

        transform.position += new Vector3(Stride * Mathf.Cos(rad), Stride * Mathf.Sin(rad), 0);//円周上を移動

    }
}
