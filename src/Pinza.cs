using UnityEngine;



/// <summary>
/// Claw. While the player is between the two bodies and not below them, the bodies are driven
/// toward each other. When the player drops below, both jaws snap back to their start positions and stop.
/// </summary>
public class Pinza : MonoBehaviour
{
	public GameObject sin;
    public GameObject des;
    public Rigidbody2D body;
    public Rigidbody2D bodysin;
    public float velocita = 4;
    GameObject player;
    private Vector2 startPosition;
    private Vector2 startPositionsin;

    void Start()
    {
     	player = GameObject.FindGameObjectWithTag("Gamer");
     	// Start positions are captured once here, in world space.
     	startPosition = body.transform.position;
     	startPositionsin = bodysin.transform.position;
    }
    void Update()
    {
    	if (player.transform.position.x > bodysin.transform.position.x
    		&& player.transform.position.x < body.transform.position.x
    		&& (player.transform.position.y == body.transform.position.y || player.transform.position.y >= body.transform.position.y))
        		{
        		body.velocity = new Vector2(-velocita, body.velocity.y );
    			// Both jaws take body's vertical velocity.
    			bodysin.velocity = new Vector2(velocita, body.velocity.y);
        		}
    	else if (player.transform.position.y < body.transform.position.y)
    			{
    				sin.gameObject.transform.position = startPositionsin;
    				des.gameObject.transform.position = startPosition;
    				body.velocity = new Vector2(0, body.velocity.y);
    				bodysin.velocity = new Vector2(0, bodysin.velocity.y);
    			}
    }
}
