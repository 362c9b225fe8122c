/*
 * Each frame it keeps the camera at a fixed offset from the player body. It pulls the body's x-y
 * velocity toward the z axis and turns this object to the same angle. The collision callbacks only
 * toggle the colliding flag.
 */
using UnityEngine;

public class Testscropt : MonoBehaviour {
    // Use this for initialization
    public Camera Main;

    public Rigidbody Player;

    float θ;
    float grav = 9.8f;

    bool colliding;


	void Start () {
        colliding = false;
	}

    // Update is called once per frame
    void Update()
    {
        Main.transform.position = Player.transform.position - new Vector3(0, 3, 30);
        float x = Player.transform.position.x;
        float y = Player.transform.position.y;

        // Atan of y/x only spans -90 to 90 degrees, so the branches below flip the sign of the
        // pull for negative x. At the origin, θ keeps its last value.
        if (x != 0 || y != 0) θ = Mathf.Atan(y / x);
        transform.localEulerAngles = new Vector3(0, 0, θ * Mathf.Rad2Deg);


        // For x=3 and y=4, θ≈0.927, so the pull is (-9.8·0.6, -9.8·0.8) per second, pointing at
        // the origin. Points with y exactly 0 get no pull.
        if(x>0){        //{x,y}= {+,+}:第一象限（右上）
            if (y > 0)
                Player.velocity += new Vector3(-grav*Mathf.Cos(θ), -grav*Mathf.Sin(θ),0) * Time.deltaTime;
            //{x,y}= {+,-} : 第四象限（右下）
            else if (y < 0)
                Player.velocity += new Vector3(-grav*Mathf.Cos(θ), -grav*Mathf.Sin(θ),0) * Time.deltaTime;
           

                    }
      else  if (x < 0)
        {
            //{x,y}= {-,+} : 第二象限（左上）
            if(y > 0)
                Player.velocity += new Vector3(grav*Mathf.Cos(θ), grav*Mathf.Sin(θ),0) * Time.deltaTime;
            //{x,y}= {-,-}: 第三象限（左下）
            else if (y < 0)
                Player.velocity += new Vector3(grav*Mathf.Cos(θ), grav*Mathf.Sin(θ),0) * Time.deltaTime;
            

        }

       

        //Xが0の時の場合
        else
        {
            //y軸正方向
            if(y > 0)
                Player.velocity += new Vector3(0, -grav) * Time.deltaTime;
            //y軸逆方向
            else if (y < 0)
                Player.velocity += new Vector3(0, grav) * Time.deltaTime;
        }

    }

    private void OnCollisionStay(Collision collision)
    {
        colliding = true;
    }

    private void OnCollisionExit(Collision collision)
    {
        colliding = false;
    }

}
