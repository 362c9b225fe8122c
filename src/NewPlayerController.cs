/*
 * Moves a player rigidbody in the X–Y plane from WASD input each frame, with tilt and a slow bob.
 * Update first records the last pressed direction per axis in FirstKey_x and FirstKey_y, then
 * clamps the position. While a key is held, it calls move_X or move_Y to add velocity and tilt_Y
 * or tilt_Z to rotate. When neither key of an axis is held, the direction is reset to 0 and Update
 * brakes that axis toward zero in stages. Last, it adds a sinusoidal vertical drift.
 */
using UnityEngine;

public class NewPlayerController : MonoBehaviour {

    public GameObject Player;	
    public Rigidbody Player_rig;

    /// <summary>
    /// Acceleration on X in units per second squared; it also scales braking, 12 * 4 = 48 per
    /// second when fast.
    /// </summary>
    private float vecX = 12.0f;
    private float vecY = 10.0f;
    /// <summary>
    /// Soft speed cap for both axes: past it, move_X and move_Y subtract 1 per second instead of
    /// adding.
    /// </summary>
    private float lim_speed = 8.0f;
    /// <summary>
    /// Half-width of the square the position is clamped to, keeping x and y within -5 to 5.
    /// </summary>
    private float lim_width = 5.0f;

    /// <summary>
    /// Turn rates in degrees per second used by tilt_Y, tilt_Z and the extra D-key turn in Update.
    /// </summary>
    private float radY;
    private float radZ;
    /// <summary>
    /// Angle in degrees past which tilt_Y and tilt_Z turn back by 1 degree per second.
    /// </summary>
    private float lim_rad = 30.0f;

    /// <summary>
    /// Seconds accumulated for the bobbing sine wave.
    /// </summary>
    private float θ;

    //Slowly down when 0 is entered.
    private int FirstKey_x;
    /// <summary>
    /// Direction on Y: 1 for W, -1 for S, 0 for none; 0 lets Update brake the Y velocity.
    /// </summary>
    public int FirstKey_y;

    /// <summary>
    /// Acceleration multipliers: 1 when already moving the pressed way, 3 when pushing against the
    /// current velocity, so reversals are quicker.
    /// </summary>
    private int deg_x = 1;
    private int deg_y = 1;

    void Start () {
	
	}

	void Update () {
        
        // Key-down sets the direction on the frame of the press, before the held-key blocks below
        // read it.
        if(Input.GetKeyDown(KeyCode.D) == true)
        {
            FirstKey_x = 1;
        }
        else if(Input.GetKeyDown(KeyCode.A) == true)
        {
            FirstKey_x = -1;
        }


        if(Input.GetKeyDown(KeyCode.W) == true)
        {
            FirstKey_y = 1;
        }
        else if(Input.GetKeyDown(KeyCode.S) == true)
        {
            FirstKey_y = -1;
        }


        // Clamping runs before this frame's velocity changes, so physics can carry the body past a
        // bound until the next Update clamps it back.
        Player.transform.position = new Vector3(Mathf.Clamp(Player.transform.position.x, -lim_width, lim_width), Mathf.Clamp(Player.transform.position.y, -lim_width, lim_width) , Mathf.Clamp(Player.transform.position.z, -10000f, 10000f));


        // Each axis has one block per key: it moves the body, or sets the direction to the other
        // key when only that one is held, or sets 0 when neither is. With both keys held, the body
        // is pushed twice in the direction stored last.
        if (Input.GetKey(KeyCode.D) == true)
        {
            if(Player_rig.velocity.x >= 0.0f)
            {
                deg_x = 1;
            }
            else
            {
                // Example: velocity.x is -4 with D held, so deg_x is 3, and at 0.02 s per frame
                // move_X adds 0.02 * 12 * 3 = 0.72 instead of 0.24.
                deg_x = 3;
            }
            
            move_X(deg_x);
            tilt_Y();
            // Only the D block adds this turn about Y on top of tilt_Y.
            Player.transform.localEulerAngles += new Vector3(0 , Time.deltaTime * radY, 0);
        }
        else if (Input.GetKey(KeyCode.A) == true)
        {
            FirstKey_x = -1;
        }
        else 
        {
            FirstKey_x = 0;
        }



        if (Input.GetKey(KeyCode.A) == true)
        {
            if(Player_rig.velocity.x <= 0.0f)
            {
                deg_x = 1;
            }
            else
            {
                deg_x = 3;
            }
            
            move_X(deg_x);
            tilt_Y();
        }
        else if (Input.GetKey(KeyCode.D) == true)
        {
            FirstKey_x = 1;
        }
        else 
        {
            FirstKey_x = 0;
        }
        
        // W and S follow the A and D pattern, using velocity.y to pick deg_y.
        if (Input.GetKey(KeyCode.W) == true)
        {
            if(Player_rig.velocity.y >= 0.0f)
            {
                deg_y = 1;
            }
            else
            {
                deg_y = 3;
            }
            
            move_Y(deg_y);
            tilt_Z();
        }
        else if (Input.GetKey(KeyCode.S) == true)
        {
            FirstKey_y = -1;
        }
        else 
        {
            FirstKey_y = 0;
        }
        
        if (Input.GetKey(KeyCode.S) == true)
        { 
            if(Player_rig.velocity.y <= 0.0f)
            {
                deg_y = 1;
            }
            else
            {
                deg_y = 3;
            }
            
            move_Y(deg_y);
            tilt_Z();
        }
        else if (Input.GetKey(KeyCode.W) == true)
        {
            FirstKey_y = 1;
        }
        else 
        {
            FirstKey_y = 0;
        }



        //Reduction of X-axis speed
        if(FirstKey_x == 0)
        {
            // Braking in three bands: above 2, lose 48 per second; above 0.3, lose 2 per second;
            // at 0.3 or below, snap to 0. Example: 5 at 0.02 s per frame becomes 4.04.
            if(Player_rig.velocity.x > 2.0f )
            {
                // The two-argument Vector3 has z 0, so only x changes.
                Player_rig.velocity -= new Vector3(Time.deltaTime * vecX * 4 , 0);
            }
            else if(Player_rig.velocity.x > 0.3f )
            {
                Player_rig.velocity -= new Vector3(Time.deltaTime * 2, 0, 0);
            }
            else if(Player_rig.velocity.x > 0.0f)
            {
                if(Player_rig.velocity.x <= 0.3f)
                {
                    Player_rig.velocity = new Vector3(0, Player_rig.velocity.y ,Player_rig.velocity.z);
                }
            }
            
            
            
            if(Player_rig.velocity.x < -2.0f)
            {
                Player_rig.velocity += new Vector3(Time.deltaTime * vecX * 4 , 0 , 0);
            }
            else if(Player_rig.velocity.x < -0.3f)
            {
                Player_rig.velocity += new Vector3(Time.deltaTime * 2 , 0 , 0);
            }
            else if(Player_rig.velocity.x < 0.0f)
            {
                
                if(Player_rig.velocity.x >= -0.3f)
                {
                    Player_rig.velocity = new Vector3(0, Player_rig.velocity.y ,Player_rig.velocity.z);
                }
                
            }
        }


        //Reduction of Y-axis speed
        if(FirstKey_y == 0)
        {
            // Same three bands as X, with the fast band at 10 * 5 = 50 per second.
            if(Player_rig.velocity.y > 2.0f )
            {
                Player_rig.velocity -= new Vector3(0 , Time.deltaTime * vecY * 5);
            }
            else if(Player_rig.velocity.y > 0.3f )
            {
                Player_rig.velocity -= new Vector3(0, Time.deltaTime * 2 , 0);
            }
            else if(Player_rig.velocity.y > 0.0f)
            {
                if(Player_rig.velocity.y <= 0.3f)
                {
                    Player_rig.velocity = new Vector3(Player_rig.velocity.x, 0 , Player_rig.velocity.z);
                }
            }
            
            
            
            if(Player_rig.velocity.y < -2.0f)
            {
                Player_rig.velocity += new Vector3( 0,Time.deltaTime * vecY * 5, 0);
            }
            else if(Player_rig.velocity.y < -0.3f)
            {
                Player_rig.velocity += new Vector3(0 , Time.deltaTime * 2, 0 );
            }
            else if(Player_rig.velocity.y < 0.0f)
            {
                
                if(Player_rig.velocity.y >= -0.3f)
                {
                    Player_rig.velocity = new Vector3(Player_rig.velocity.x,0 , Player_rig.velocity.z);
                }
                
            }
        }
        





         if(FirstKey_x == 0)
        {
            
        }




        //angle
            θ += Time.deltaTime ;
	        // Since θ grows by real seconds, the added height integrates to -0.125 * cos(0.8 θ):
	        // about 0.125 up and down around a base, with a period near 7.85 seconds.
	        Player.transform.position += new Vector3(0,  Time.deltaTime * 0.1f * Mathf.Sin(θ * 0.8f), 0);
    }




    //Pressing A and D  force applied
    private void move_X(int deg_speed)
    {
        // While speed is at or below lim_speed, adds vecX * deg_speed per second in the stored
        // direction; above it, eases back by 1 per second instead of clamping. The check precedes
        // the add, so one frame can overshoot the cap. Nothing happens when the direction is 0.
        if (FirstKey_x > 0)
        {
            if(lim_speed >= Player_rig.velocity.x)
            {
                Player_rig.velocity += new Vector3(Time.deltaTime * vecX * FirstKey_x * deg_speed, 0);
                
            }
            else
            {
                Player_rig.velocity += new Vector3(-Time.deltaTime * FirstKey_x, 0, 0);
            }
        }

        else if (FirstKey_x < 0)
        {
            if(-lim_speed <= Player_rig.velocity.x)
            {
                Player_rig.velocity += new Vector3(Time.deltaTime * vecX * FirstKey_x * deg_speed, 0);
            }
            else
            {
                 Player_rig.velocity += new Vector3(-Time.deltaTime * FirstKey_x, 0, 0);
            } 
        }
        else 
        {
        }
    }

    //Pressing W  and S  force applied
    private void move_Y(int deg_speed)
    {
        // Same as move_X on Y, using vecY and FirstKey_y.
        if (FirstKey_y > 0)
        {
            if(lim_speed >= Player_rig.velocity.y)
            {
                Player_rig.velocity += new Vector3(0 , Time.deltaTime * vecY * FirstKey_y * deg_speed);
                
            }
            else
            {
                Player_rig.velocity += new Vector3( 0 ,-Time.deltaTime * FirstKey_y);
            }
        }

        else if (FirstKey_y < 0)
        {
            if(-lim_speed <= Player_rig.velocity.y)
            {
                Player_rig.velocity += new Vector3( 0,Time.deltaTime * vecY * FirstKey_y * deg_speed);
            }
            else
            {
                 Player_rig.velocity += new Vector3(0 , -Time.deltaTime * FirstKey_y);
            } 
        }
        else 
        {
        }
    }


    //Angle applied to player when pressing A and D
    private void tilt_Y()
    {
        // While the local Y angle is within lim_rad, turns about Y at radY degrees per second in
        // the stored direction; otherwise turns back at 1 degree per second.
        if (FirstKey_x > 0)
        {
            if(lim_rad >= Player.transform.localEulerAngles.y)
            {
                Player.transform.localEulerAngles += new Vector3(0 ,Time.deltaTime * radY * FirstKey_x, 0);
                
            }
            else
            {
                Player.transform.localEulerAngles += new Vector3(0 ,-Time.deltaTime * FirstKey_x, 0);
            }
        }

        else if (FirstKey_x < 0)
        {
            if(-lim_rad <= Player.transform.localEulerAngles.y)
            {
                Player.transform.localEulerAngles += new Vector3(0 , Time.deltaTime * radY * FirstKey_x, 0);
            }
            else
            {
                 Player.transform.localEulerAngles += new Vector3(0 , -Time.deltaTime * FirstKey_x, 0);
            } 
        }
        else 
        {
        }
    }



    //Angle applied to player when pressing W and S
    private void tilt_Z()
    {
        // Same as tilt_Y on Z, using radZ and FirstKey_y.
        if (FirstKey_y > 0)
        {
            if(lim_rad >= Player.transform.localEulerAngles.z)
            {
                Player.transform.localEulerAngles += new Vector3(0 , 0 ,Time.deltaTime * radZ * FirstKey_y);
                
            }
            else
            {
                Player.transform.localEulerAngles += new Vector3(0 ,0 , -Time.deltaTime * FirstKey_y);
            }
        }

        else if (FirstKey_y < 0)
        {
            if(-lim_rad <= Player.transform.localEulerAngles.z)
            {
                Player.transform.localEulerAngles += new Vector3(0 , 0 , Time.deltaTime * radZ * FirstKey_y);
            }
            else
            {
                 Player.transform.localEulerAngles += new Vector3(0 , 0 , -Time.deltaTime * FirstKey_y);
            } 
        }
        else 
        {
        }
    }
}
