/*
 * Reads the keyboard each frame to build a movement vector and to drive the Animator bools "still"
 * and "moving", then moves the Rigidbody by that vector in the physics step. Update chooses the
 * current speed, stores the vector in move, and FixedUpdate reads it back. Presses of A, W, D and
 * S set their own flag and start the moving animation, with A and D also mirroring the model. Key
 * releases go through endwalk.
 */
using UnityEngine;
using UnityEngine.UI;

public class Character_Movement : MonoBehaviour
{
    public float speed;
    /// <summary>
    /// Overwritten every frame with speed or rspeed, so a value set in the Inspector has no effect.
    /// </summary>
    public float cspeed;
    public float rspeed;
    private Rigidbody rb;
    private Vector3 move;

    // Start is called before the first frame update
    void Start()
    {
        // Needs a Rigidbody on the same GameObject; without one rb stays null and FixedUpdate
        // throws.
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.LeftShift))
        {
            cspeed = rspeed;
        }
        else
        {
            cspeed = speed;
        }
        // Normalizing keeps diagonals from being faster: with axes (1, 0, 1) and speed 5, the
        // length is 5 rather than about 7.07. With no input, the vector stays zero.
        move = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")).normalized * cspeed;
        // Because of the else-if chain, only the first key in the order A, W, D, S pressed this
        // frame is handled.
        if(Input.GetKeyDown(KeyCode.A))
        {
            walkingPressed1 = true;
            characteranim_controller.SetBool("still", false);
            characteranim_controller.SetBool("moving", walkingPressed1);
            // The sign of the x scale sets facing: A gives 3 and D gives -3, and y and z are reset
            // to 14 and 3.
            gameObject.transform.localScale = new Vector3(3f, 14f, 3f);
                if(Input.GetKeyUp(KeyCode.A))
                {
                    walkingPressed1 = false;
                    characteranim_controller.SetBool("still", true);
                }
        }
        else if(Input.GetKeyDown(KeyCode.W))
        {
            walkingPressed2 = true;
            characteranim_controller.SetBool("still", false);
            characteranim_controller.SetBool("moving", walkingPressed2);
       
                if(Input.GetKeyUp(KeyCode.W))
                {
                    walkingPressed2 = false;
                    characteranim_controller.SetBool("still", true);
                }
        }
        else if(Input.GetKeyDown(KeyCode.D))
        {
            walkingPressed3 = true;
            characteranim_controller.SetBool("still", false);
            characteranim_controller.SetBool("moving", walkingPressed3);
            gameObject.transform.localScale = new Vector3(-3f, 14f, 3f);
                if(Input.GetKeyUp(KeyCode.D))
                {
                    walkingPressed3 = false;
                    characteranim_controller.SetBool("still", true);
                }
        }
         else if(Input.GetKeyDown(KeyCode.S))
        {
            walkingPressed4 = true;
            characteranim_controller.SetBool("still", false);
            characteranim_controller.SetBool("moving", walkingPressed4);
                if(Input.GetKeyUp(KeyCode.S))
                {
                    walkingPressed4 = false;
                    characteranim_controller.SetBool("still", true);
                }
        }
        // Releasing any of the four keys calls endwalk, which, once none of them is held, clears all four flags.
        if(Input.GetKeyUp(KeyCode.W))
            {
                endwalk();
            }
        if(Input.GetKeyUp(KeyCode.A))
            {
                endwalk();
            }
        if(Input.GetKeyUp(KeyCode.S))
            {
                endwalk();
            }
        if(Input.GetKeyUp(KeyCode.D))
            {
                endwalk();
            }
        
    }
    
    private void FixedUpdate() 
    {
        // Inside FixedUpdate, Time.deltaTime gives the fixed step, so move is in units per second.
        rb.MovePosition(rb.position + move * Time.deltaTime);
    }
    
    public Animator characteranim_controller;
        public bool walkingPressed1;
        public bool walkingPressed2;
        public bool walkingPressed3;
        public bool walkingPressed4;
        
        void endwalk()
        {
            // Releasing W while D is still held returns here, so the moving animation keeps
            // playing.
            if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D))
            {
                return;
            }
            characteranim_controller.SetBool("still", true);
            walkingPressed1 = false;
            walkingPressed2 = false;
            walkingPressed3 = false;
            walkingPressed4 = false;
            characteranim_controller.SetBool("moving", false);
        }
}
