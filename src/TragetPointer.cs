using UnityEngine;
using UnityEngine.UI;

public class TragetPointer : MonoBehaviour
{

    [SerializeField] private GameObject TargetIcon;

    private float radx;
    private float rady;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    // Pins the icon to the world origin every frame, overriding any other placement.
    TargetIcon.transform.position = Vector3.zero;

    }
}
